namespace Autodesk.CVE.Data.Civil
{
    using System;
    using System.IO;
    using System.Text;
    using Ignytion.Math.Core;

    /// <summary>
    /// Sub Entity for an Alignment
    /// </summary>
    public class CivAlignmentSubEntity
    {
        #region Properties

        /// <summary>
        /// Type of this sub-entity
        /// </summary>
        public virtual CivAlignmentSubEntityType SubEntityType
        {
            // The base type reports Undefined; a derived sub-entity overrides this to give its own
            // type.
            get { return CivAlignmentSubEntityType.Undefined; }
        }

        /// <summary>
        /// Did this sub-entity not extract correctly?
        /// </summary>
        public bool ExtractionFailed { get; set; }

        /// <summary>
        /// Unique Id of this curvegroup that this subentity is a part of.
        /// This is especially helpful when working with Reversed Curve Pairs, as when
        /// ReverseCurvePairs are created - the C3D engineering will create new CurveGroups.
        /// </summary>
        public string CurveGroupIndex { get; set; }

        /// <summary>
        /// Unique id of this subentity - inside of the curve group.
        /// </summary>
        public string CurveGroupSubEntityIndex { get; set; }

        /// <summary>
        /// Start Station of this sub-entity 
        /// </summary>
        public double StartStation { get; set; }

        /// <summary>
        /// End Station of this sub-entity 
        /// </summary>
        public double EndStation { get; set; }

        /// <summary>
        /// Length of this subentity.
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// Start Point of this sub-entity 
        /// </summary>
        public Vec2D StartPoint { get; set; }

        /// <summary>
        /// End Point of this sub-entity
        /// </summary>
        public Vec2D EndPoint { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CivAlignmentSubEntity()
        {
            this.Initialize();
        }

        /// <summary>
        /// Advanced Constructor. Supplies all Field/Props at once.
        /// </summary>
        /// <param name="cgIndex">CurveGroupIndex</param>
        /// <param name="cgseIndex">CurveGroupSubEntityIndex</param>
        /// <param name="startStation">StartStation</param>
        /// <param name="endStation">EndStation</param>
        /// <param name="length">Length</param>
        /// <param name="startPoint">StartPoint</param>
        /// <param name="endPoint">EndPoint</param>
        public CivAlignmentSubEntity(string cgIndex, 
            string cgseIndex, 
            double startStation, 
            double endStation, 
            double length, 
            Vec2D startPoint, 
            Vec2D endPoint)
        { 
            // Initialize is not called here, so the points are kept exactly as passed, null
            // included, and ExtractionFailed stays false.
            CurveGroupIndex = cgIndex;
            CurveGroupSubEntityIndex = cgseIndex;
            StartStation = startStation;
            EndStation = endStation;
            // Length is stored as given and not worked out from the two stations.
            Length = length;
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Initialize this object.
        /// </summary>
        private void Initialize()
        {
            // Gives the default constructor non-null points so AsText can format them; the two
            // index strings stay null.
            this.StartPoint = new Vec2D();
            this.EndPoint = new Vec2D();
        }


        #endregion
        #region Methods
        /// <summary>
        /// Read object on client.
        /// </summary>
        public virtual void Read(BinaryReader br)
        {
            // Fields are read in exactly the order Write emits them; changing one method without
            // the other shifts every later value in the stream.
            this.ExtractionFailed = br.ReadBoolean();
            this.StartStation = br.ReadDouble();
            this.EndStation = br.ReadDouble();
            this.Length = br.ReadDouble();
            this.StartPoint = IoHelper.ReadVec2D(br);
            this.EndPoint = IoHelper.ReadVec2D(br);
            this.CurveGroupIndex = IoHelper.ReadString(br);
            this.CurveGroupSubEntityIndex = IoHelper.ReadString(br);
        }

        /// <summary>
        /// Write object on extractor.
        /// </summary>
        public virtual void Write(BinaryWriter bw)
        {
            // ExtractionFailed goes first and every field is still written when it is true, so a
            // failed record takes the same fields as a good one and Read stays aligned.
            bw.Write(this.ExtractionFailed);
            bw.Write(this.StartStation);
            bw.Write(this.EndStation);
            bw.Write(this.Length);
            IoHelper.Write(bw, this.StartPoint);
            IoHelper.Write(bw, this.EndPoint);
            IoHelper.Write(bw, this.CurveGroupIndex);
            IoHelper.Write(bw, this.CurveGroupSubEntityIndex); 
        }

        /// <summary>
        /// Output information about this subentity in text format.
        /// </summary>
        public virtual string AsText()
        {
            // A failed sub-entity prints only this one line, with none of its stored values.
            if (this.ExtractionFailed)
            {
                return "   ***** EXTRACTION FAILED ON THIS SUBENTITY *****\n";
            }

            // Lines end with "\n" on every platform, and numbers use the current culture's format.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("   SubEntityType            : {0}\n", this.SubEntityType);
            sb.AppendFormat("   CurveGroupIndex          : {0}\n", this.CurveGroupIndex);
            sb.AppendFormat("   CurveGroupSubEntityIndex : {0}\n", this.CurveGroupSubEntityIndex);
            sb.AppendFormat("   Start/End Station        : {0} / {1}\n", this.StartStation, this.EndStation);
            sb.AppendFormat("   Length                   : {0}\n", this.Length);
            // Both points must be non-null here, since ToString is called on them directly.
            sb.AppendFormat("   StartPoint               : {0}\n", this.StartPoint.ToString());
            sb.AppendFormat("   EndPoint                 : {0}\n", this.EndPoint.ToString());
            return sb.ToString();
        }

        #endregion
    }
}

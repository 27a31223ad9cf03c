/*
 * Stores a single arc element of an alignment and moves it to and from a binary stream. Read and
 * Write first handle the base class fields and then this class's fields in one fixed order:
 * fourteen doubles with three booleans mixed in, then four Vec2D values and three strings. Because
 * of that shared layout, a change to either method needs the same change in the other. Initialize
 * gives a new arc defined point values and the Undefined constraint. AsText turns the same data
 * into labelled lines for display.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntityArc : CivAlignmentEntity
    {
        /// <summary>
        /// Each instance of this class returns the same fixed value here, whatever its field values
        /// are.
        /// </summary>
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.Arc; }
        }
        #region Construction
        public CivAlignmentEntityArc()
        {
            Initialize();
        }
        /// <summary>
        /// Gives the four Vec2D properties new values and sets Constraint2 to Undefined, so an arc
        /// written before any Read writes these defaults. CurveGroupIndex and
        /// CurveGroupSubEntityIndex are not set here.
        /// </summary>
        private void Initialize()
        {
            CenterPoint = new Ignytion.Math.Core.Vec2D();
            PassThroughPoint1 = new Ignytion.Math.Core.Vec2D();
            PassThroughPoint2 = new Ignytion.Math.Core.Vec2D();
            PassThroughPoint3 = new Ignytion.Math.Core.Vec2D();
            Constraint2 = CivAlignmentEntityArcConstraintType.Undefined;
        }
        #endregion

        #region Properties  
        /// <summary>
        /// Written to the stream as its member name rather than its number (see the end of Write
        /// and Read).
        /// </summary>
        public CivAlignmentEntityArcConstraintType Constraint2 { get; set; }
        
        // Flags and Internal Members
        public string CurveGroupIndex { get; set; }
        public string CurveGroupSubEntityIndex { get; set; }
        public bool ClockWise { get; set; }
        public bool GreaterThan180 { get; set; }
        public bool ReverseCurve { get; set; }

        // Alignment Design Standards 
        public double ChordDirection { get; set; }
        public double ChordLength { get; set; }
        public double DeflectedAngle { get; set; }
        public double Delta { get; set; }
        public double MidOrdinate { get; set; }
        public double MinimumRadius { get; set; }
        public double Radius { get; set; }
        public double ExternalSecant { get; set; }
        public double ExternalTangent { get; set; }
        public double PIStation { get; set; }

        // Alignment Directions and Center
        public double StartDirection { get; set; }
        public double EndDirection { get; set; }
        public double DirectionAtPoint1 { get; set; }
        public double DirectionAtPoint2 { get; set; }
        public Ignytion.Math.Core.Vec2D CenterPoint { get; set; }


        public Ignytion.Math.Core.Vec2D PassThroughPoint1 { get; set; }
        public Ignytion.Math.Core.Vec2D PassThroughPoint2 { get; set; }
        public Ignytion.Math.Core.Vec2D PassThroughPoint3 { get; set; }

        #endregion

        #region Methods Operator
        /// <summary>
        /// Must take fields in exactly the order Write gives them. Worked example: after the base
        /// data come 115 bytes of fixed-size values (14 doubles at 8 bytes each plus 3 booleans at
        /// 1 byte each), then the Vec2D values and strings through IoHelper. Moving one line in
        /// only one of the two methods shifts every later field.
        /// </summary>
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            // Read the members
            this.PIStation = br.ReadDouble();
            this.ClockWise = br.ReadBoolean();
            this.GreaterThan180 = br.ReadBoolean();
            this.ReverseCurve = br.ReadBoolean();
            this.ChordDirection = br.ReadDouble();
            this.ChordLength = br.ReadDouble();
            this.DeflectedAngle = br.ReadDouble();
            this.Delta = br.ReadDouble();
            this.MidOrdinate = br.ReadDouble();
            this.MinimumRadius = br.ReadDouble();
            this.Radius = br.ReadDouble();
            this.ExternalSecant = br.ReadDouble();
            this.ExternalTangent = br.ReadDouble();
            this.StartDirection = br.ReadDouble();
            this.EndDirection = br.ReadDouble();
            this.DirectionAtPoint1 = br.ReadDouble();
            this.DirectionAtPoint2 = br.ReadDouble();

            // Each Vec2D read here replaces the object that Initialize assigned.
            this.CenterPoint = IoHelper.ReadVec2D(br);
            this.PassThroughPoint1 = IoHelper.ReadVec2D(br);
            this.PassThroughPoint2 = IoHelper.ReadVec2D(br);
            this.PassThroughPoint3 = IoHelper.ReadVec2D(br);

            this.CurveGroupIndex = IoHelper.ReadString(br);
            this.CurveGroupSubEntityIndex = IoHelper.ReadString(br);
            // Enum.Parse throws if the stored text is neither a name nor a number of
            // CivAlignmentEntityArcConstraintType. The earlier properties of this arc have already
            // been overwritten by then.
            this.Constraint2 = (CivAlignmentEntityArcConstraintType)System.Enum.Parse(typeof(CivAlignmentEntityArcConstraintType), IoHelper.ReadString(br));
        }
        /// <summary>
        /// Writes in the same order that Read expects. PIStation comes first in the stream, even
        /// though AsText prints it fourth.
        /// </summary>
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            bw.Write(this.PIStation);
            bw.Write(this.ClockWise);
            bw.Write(this.GreaterThan180);
            bw.Write(this.ReverseCurve);
            bw.Write(this.ChordDirection);
            bw.Write(this.ChordLength);
            bw.Write(this.DeflectedAngle);
            bw.Write(this.Delta);
            bw.Write(this.MidOrdinate);
            bw.Write(this.MinimumRadius);
            bw.Write(this.Radius);
            bw.Write(this.ExternalSecant);
            bw.Write(this.ExternalTangent);
            bw.Write(this.StartDirection);
            bw.Write(this.EndDirection);
            bw.Write(this.DirectionAtPoint1);
            bw.Write(this.DirectionAtPoint2);
            IoHelper.Write(bw, this.CenterPoint);
            IoHelper.Write(bw, this.PassThroughPoint1);
            IoHelper.Write(bw, this.PassThroughPoint2);
            IoHelper.Write(bw, this.PassThroughPoint3);
            IoHelper.Write(bw, this.CurveGroupIndex);
            IoHelper.Write(bw, this.CurveGroupSubEntityIndex);
            // ToString gives the member name, for example Undefined for a new arc, and Read turns
            // that name back into the value. Renaming an enum member therefore breaks reading of
            // streams written before the rename.
            IoHelper.Write(bw, this.Constraint2.ToString());
        }

        #endregion

        #region Methods Accessor
        /// <summary>
        /// Puts the base text first, then one labelled line per property in display order rather
        /// than stream order, then the sub-entity text from the base. Each line ends with a bare
        /// \n. Curve group indexes still unset after Initialize print as empty text.
        /// </summary>
        public override string AsText()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(base.AsText());
            sb.AppendFormat("Constraint2              : {0}\n", Constraint2);
            sb.AppendFormat("CurveGroupIndex          : {0}\n", CurveGroupIndex);
            sb.AppendFormat("CurveGroupSubEntityIndex : {0}\n", CurveGroupSubEntityIndex);
            sb.AppendFormat("PIStation                : {0}\n", PIStation);
            sb.AppendFormat("ClockWise                : {0}\n", ClockWise);
            sb.AppendFormat("GreaterThan180           : {0}\n", GreaterThan180);
            sb.AppendFormat("ReverseCurve             : {0}\n", ReverseCurve);
            sb.AppendFormat("DeflectedAngle           : {0}\n", DeflectedAngle);
            sb.AppendFormat("Delta                    : {0}\n", Delta);
            sb.AppendFormat("MidOrdinate              : {0}\n", MidOrdinate);
            sb.AppendFormat("ChordDirection / Length  : {0} / {1}\n", ChordDirection, ChordLength);
            sb.AppendFormat("Radius/MinimumRadius     : {0} / {1}\n", Radius, MinimumRadius);
            sb.AppendFormat("ExternalSecant/Tangent   : {0} / {1}\n", ExternalSecant, ExternalTangent);
            sb.AppendFormat("CenterPoint              : {0}\n", CenterPoint);
            sb.AppendFormat("StartDirection           : {0}\n", StartDirection);
            sb.AppendFormat("EndDirection             : {0}\n", EndDirection);
            sb.AppendFormat("DirectionAtPoint1/2      : {0} / {1}\n", DirectionAtPoint1, DirectionAtPoint2);
            sb.AppendFormat("PassThroughPoint1        : {0}\n", PassThroughPoint1);
            sb.AppendFormat("PassThroughPoint2        : {0}\n", PassThroughPoint2);
            sb.AppendFormat("PassThroughPoint3        : {0}\n", PassThroughPoint3);
            sb.Append(base.SubEntitiesAsText());
            return sb.ToString();
        }
        #endregion
        
    }
}

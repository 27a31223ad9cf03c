/*
 * Stores a straight alignment element: a direction, a mid point, two pass-through points, two
 * curve group index strings and a Constraint2 value. Read and Write put these after the base class
 * data in the same fixed order, so a change in one must be matched in the other. AsText prints
 * them in a different order.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntityLine : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.Line; }
        }

        #region Construction
        public CivAlignmentEntityLine()
        {
            Initialize();
        }
        /// <summary>
        /// Gives the three Vec2D properties new values and sets Constraint2 to Undefined. The curve
        /// group strings are left unset.
        /// </summary>
        private void Initialize()
        {
            MidPoint = new Ignytion.Math.Core.Vec2D();
            PassThroughPoint1 = new Ignytion.Math.Core.Vec2D();
            PassThroughPoint2 = new Ignytion.Math.Core.Vec2D();
            Constraint2 = CivAlignmentEntityLineConstraintType.Undefined;
        }
        #endregion

        #region Properties    
        public CivAlignmentEntityLineConstraintType Constraint2 { get; set; }
        public string CurveGroupIndex { get; set; }
        public string CurveGroupSubEntityIndex { get; set; }
        public double Direction { get; set; }
        public Ignytion.Math.Core.Vec2D MidPoint { get; set; }
        public Ignytion.Math.Core.Vec2D PassThroughPoint1 { get; set; }
        public Ignytion.Math.Core.Vec2D PassThroughPoint2 { get; set; }
        #endregion 

        #region Method Operator
        /// <summary>
        /// Layout after the base data: one 8-byte double for Direction, then three Vec2D values and
        /// three strings through IoHelper. The last of those strings is the constraint name.
        /// </summary>
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            this.Direction = br.ReadDouble();
            // Each Vec2D read replaces the object assigned in Initialize.
            this.MidPoint = IoHelper.ReadVec2D(br);
            this.PassThroughPoint1 = IoHelper.ReadVec2D(br);
            this.PassThroughPoint2 = IoHelper.ReadVec2D(br);
            this.CurveGroupIndex = IoHelper.ReadString(br);
            this.CurveGroupSubEntityIndex = IoHelper.ReadString(br);
            // Enum.Parse throws on text that is not a CivAlignmentEntityLineConstraintType member.
            // Every other field of the line has already been overwritten by then.
            this.Constraint2 = (CivAlignmentEntityLineConstraintType)System.Enum.Parse(typeof(CivAlignmentEntityLineConstraintType), IoHelper.ReadString(br));
        }
        /// <summary>
        /// Writes in exactly Read's order. Direction comes first in the stream, although AsText
        /// prints Constraint2 before it.
        /// </summary>
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            bw.Write(this.Direction);
            IoHelper.Write(bw, this.MidPoint);
            IoHelper.Write(bw, this.PassThroughPoint1);
            IoHelper.Write(bw, this.PassThroughPoint2);
            IoHelper.Write(bw, this.CurveGroupIndex);
            IoHelper.Write(bw, this.CurveGroupSubEntityIndex);
            // ToString writes the member name, so Read depends on enum member names staying the
            // same.
            IoHelper.Write(bw, this.Constraint2.ToString());
        }

        #endregion

        #region Methods Accessor
        /// <summary>
        /// Prints the base text, then labelled lines ending in \n, then the base sub-entity text.
        /// Curve group indexes still unset after Initialize print as empty text.
        /// </summary>
        public override string AsText()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(base.AsText());
            sb.AppendFormat("Constraint2              : {0}\n", Constraint2);
            sb.AppendFormat("Direction                : {0}\n", Direction);
            sb.AppendFormat("CurveGroupIndex          : {0}\n", CurveGroupIndex);
            sb.AppendFormat("CurveGroupSubEntityIndex : {0}\n", CurveGroupSubEntityIndex);
            sb.AppendFormat("MidPoint                 : {0}\n", MidPoint);
            sb.AppendFormat("PassThroughPoint1        : {0}\n", PassThroughPoint1);
            sb.AppendFormat("PassThroughPoint2        : {0}\n", PassThroughPoint2);
            sb.Append(base.SubEntitiesAsText());
            return sb.ToString();
        }
        #endregion
        
    }
}

/*
 * Holds an alignment entity made of two arc sub-entities and a Constraint2 value, and serialises
 * it after the base class data. The stream order is base data, Arc1, Arc2, then the constraint
 * name. Read and Write must keep that order in step.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntityCRC : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.CurveReverseCurve; }
        }

        #region Construction
        public CivAlignmentEntityCRC()
        {
            Initialize();
        }
        private void Initialize()
        {
            Constraint2 = CivAlignmentEntityCRCConstraintType.Undefined;
        }
        #endregion

        #region Members
        /// <summary>
        /// The arcs are created once with the object. Read fills them in place, so references taken
        /// from Arc1 and Arc2 stay valid.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc1 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntityArc _arc2 = new CivAlignmentSubEntityArc();
        #endregion

        #region Properties
        public CivAlignmentEntityCRCConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc1 { get { return _arc1; } }
        public CivAlignmentSubEntityArc Arc2 { get { return _arc2; } }
        #endregion

        #region Methods Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            this._arc1.Read(br);
            this._arc2.Read(br);
            // Enum.Parse throws on text that is not a CivAlignmentEntityCRCConstraintType member.
            // Both arcs are read before this point.
            this.Constraint2 = (CivAlignmentEntityCRCConstraintType)System.Enum.Parse(typeof(CivAlignmentEntityCRCConstraintType), IoHelper.ReadString(br));
        }
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            this._arc1.Write(bw);
            this._arc2.Write(bw);
            IoHelper.Write(bw, this.Constraint2.ToString());
        }
        #endregion

        #region Methods Accessor
        /// <summary>
        /// Prints the base text, the constraint and the base sub-entity text. The two arcs get no
        /// lines of their own here.
        /// </summary>
        public override string AsText()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(base.AsText());
            sb.AppendFormat("Constraint2              : {0}\n", Constraint2);
            sb.Append(base.SubEntitiesAsText());
            return sb.ToString();
        }
        #endregion
    }
}

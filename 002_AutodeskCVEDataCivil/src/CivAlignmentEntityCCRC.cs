/*
 * Holds an alignment entity built from three arc sub-entities plus a Constraint2 value, and moves
 * it to and from a binary stream after the base class data. Read and Write both handle the base
 * data, then Arc1, Arc2, Arc3, then the constraint name, so the two methods must change together.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntityCCRC : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.CurveCurveReverseCurve; }
        }

        #region Construction
        public CivAlignmentEntityCCRC()
        {
            Initialize();
        }
        private void Initialize()
        {
            Constraint2 = CivAlignmentEntityCCRCConstraintType.Undefined;
        }
        #endregion

        #region Members
        /// <summary>
        /// The arcs are readonly and are created with the object. Read fills these same instances
        /// instead of replacing them, so references taken earlier from Arc1 to Arc3 stay valid
        /// after a Read.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc1 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntityArc _arc2 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntityArc _arc3 = new CivAlignmentSubEntityArc();
        #endregion

        #region Properties
        public CivAlignmentEntityCCRCConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc1 { get { return _arc1; } }
        public CivAlignmentSubEntityArc Arc2 { get { return _arc2; } }
        public CivAlignmentSubEntityArc Arc3 { get { return _arc3; } }
        #endregion

        #region Method Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            _arc1.Read(br);
            _arc2.Read(br);
            _arc3.Read(br);
            // Throws if the stored text is not a member of CivAlignmentEntityCCRCConstraintType.
            // All three arcs have already been read by that point.
            this.Constraint2 = (CivAlignmentEntityCCRCConstraintType)System.Enum.Parse(typeof(CivAlignmentEntityCCRCConstraintType), IoHelper.ReadString(br));
        }
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            _arc1.Write(bw);
            _arc2.Write(bw);
            _arc3.Write(bw);
            IoHelper.Write(bw, this.Constraint2.ToString());
        }
        #endregion

        #region Methods Accessor
        /// <summary>
        /// Prints only Constraint2 between the base text and the base sub-entity text. The arc
        /// fields are not formatted by this method.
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

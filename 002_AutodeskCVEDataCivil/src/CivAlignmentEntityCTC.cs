/*
 * Holds an alignment entity made of two arcs and a line sub-entity named Tangent, plus a
 * Constraint2 value. In the stream, both arcs come first, then the tangent, then the constraint
 * name, after the base data. Read and Write must keep that order in step.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntityCTC : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.CurveLineCurve; }
        }

        #region Construction
        public CivAlignmentEntityCTC()
        {
            Initialize();
        }
        private void Initialize()
        {
            // A new entity writes Undefined as its constraint name until something else sets
            // Constraint2.
            Constraint2 = CivAlignmentEntityCTCConstraintType.Undefined;
        }
        #endregion

        #region Members

        /// <summary>
        /// These are created with the object and filled in place by Read, so references taken from
        /// Arc1, Arc2 and Tangent stay valid.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc1 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntityArc _arc2 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntityLine _tangent = new CivAlignmentSubEntityLine();
        #endregion 

        #region Properties
        public CivAlignmentEntityCTCConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc1 { get { return _arc1; } }
        public CivAlignmentSubEntityArc Arc2 { get { return _arc2; } }
        public CivAlignmentSubEntityLine Tangent { get { return _tangent; } }
        #endregion 

        #region Methods Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            this._arc1.Read(br);
            this._arc2.Read(br);
            // The tangent is read after both arcs, matching Write, even though its property is
            // listed after the arcs.
            this._tangent.Read(br);
            // Throws if the stored text is not a CivAlignmentEntityCTCConstraintType member. All
            // three sub-entities are read by then.
            this.Constraint2 = (CivAlignmentEntityCTCConstraintType)System.Enum.Parse(typeof(CivAlignmentEntityCTCConstraintType), IoHelper.ReadString(br));
        }
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            this._arc1.Write(bw);
            this._arc2.Write(bw);
            this._tangent.Write(bw);
            IoHelper.Write(bw, this.Constraint2.ToString());
        }
        #endregion

        #region Methods Accessor
        /// <summary>
        /// Prints only the constraint between the base text and the sub-entity text.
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

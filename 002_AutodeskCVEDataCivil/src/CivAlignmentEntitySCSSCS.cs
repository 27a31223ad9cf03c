/*
 * Holds an alignment entity made of two arcs and four spirals, plus a Constraint2 value. It
 * serialises them after the base class data in groups by type: both arcs, then Spiral1 to Spiral4,
 * then the constraint name. This order is not the order the type name lists the parts in. Read and
 * Write must stay identical in order, since any mismatch shifts every later field.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntitySCSSCS : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralCurveSpiralSpiralCurveSpiral; }
        }

        #region Construction
        public CivAlignmentEntitySCSSCS()
        {
            Initialize();
        }
        private void Initialize()
        {
            // A new entity writes Undefined as its constraint until Constraint2 is changed.
            Constraint2 = CivAlignmentEntitySCSSCSConstraintType.Undefined;
        }
        #endregion

        #region Members
        /// <summary>
        /// All six sub-entities are created with the object and are never replaced. Read fills them
        /// in place, so references taken from the Arc and Spiral properties stay valid.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc1 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntityArc _arc2 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntitySpiral _spiral1 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral2 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral3 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral4 = new CivAlignmentSubEntitySpiral();
        #endregion

        #region Properties
        public CivAlignmentEntitySCSSCSConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc1 { get { return _arc1; } }
        public CivAlignmentSubEntityArc Arc2 { get { return _arc2; } }
        public CivAlignmentSubEntitySpiral Spiral1 { get { return _spiral1; } }
        public CivAlignmentSubEntitySpiral Spiral2 { get { return _spiral2; } }
        public CivAlignmentSubEntitySpiral Spiral3 { get { return _spiral3; } }
        public CivAlignmentSubEntitySpiral Spiral4 { get { return _spiral4; } }
        #endregion

        #region Methods Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            // Reads six sub-entities in the same order Write emits them: two arcs, then four
            // spirals.
            this._arc1.Read(br);
            this._arc2.Read(br);
            this._spiral1.Read(br);
            this._spiral2.Read(br);
            this._spiral3.Read(br);
            this._spiral4.Read(br);
            // Enum.Parse throws if the stored text is not a CivAlignmentEntitySCSSCSConstraintType
            // member. All six sub-entities have already been overwritten by that point.
            this.Constraint2 = (CivAlignmentEntitySCSSCSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySCSSCSConstraintType), IoHelper.ReadString(br));
        }
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            this._arc1.Write(bw);
            this._arc2.Write(bw);
            this._spiral1.Write(bw);
            this._spiral2.Write(bw);
            this._spiral3.Write(bw);
            this._spiral4.Write(bw);
            // Writes the constraint as its member name. Renaming an enum member therefore breaks
            // reading of streams written earlier.
            IoHelper.Write(bw, this.Constraint2.ToString());
        }
        #endregion

        #region Methods Accessor
        /// <summary>
        /// Prints only Constraint2 between the base text and the base sub-entity text. The six
        /// sub-entities are not formatted by this method.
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

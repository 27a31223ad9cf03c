/*
 * Holds an alignment entity made of two arcs and three spirals, plus a Constraint2 value. After
 * the base data, the stream groups its parts by type: both arcs first, then the three spirals in
 * number order, then the constraint name. This order is not the order the type name lists the
 * parts in. Read and Write must both follow it exactly.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntitySCSCS : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralCurveSpiralCurveSpiral; }
        }

        #region Construction
        public CivAlignmentEntitySCSCS()
        {
            Initialize();
        }
        private void Initialize()
        {
            // A new entity writes Undefined as its constraint name until Constraint2 is set.
            Constraint2 = CivAlignmentEntitySCSCSConstraintType.Undefined;
        }
        #endregion

        #region Members
        /// <summary>
        /// The five sub-entities are readonly and are created with the object. Read fills them in
        /// place, so references taken earlier from Arc1, Arc2 and Spiral1 to Spiral3 stay valid.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc1 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntityArc _arc2 = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntitySpiral _spiral1 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral2 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral3 = new CivAlignmentSubEntitySpiral();
        #endregion

        #region Properties
        public CivAlignmentEntitySCSCSConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc1 { get { return _arc1; } }
        public CivAlignmentSubEntityArc Arc2 { get { return _arc2; } }
        public CivAlignmentSubEntitySpiral Spiral1 { get { return _spiral1; } }
        public CivAlignmentSubEntitySpiral Spiral2 { get { return _spiral2; } }
        public CivAlignmentSubEntitySpiral Spiral3 { get { return _spiral3; } }
        #endregion

        #region Methods Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            // Stream order is arc1, arc2, spiral1, spiral2, spiral3. Write produces the same
            // order, so any change here must be mirrored there.
            this._arc1.Read(br);
            this._arc2.Read(br);
            this._spiral1.Read(br);
            this._spiral2.Read(br);
            this._spiral3.Read(br);
            // Throws if the stored text is not a CivAlignmentEntitySCSCSConstraintType member. All
            // five sub-entities have been read by then.
            this.Constraint2 = (CivAlignmentEntitySCSCSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySCSCSConstraintType), IoHelper.ReadString(br));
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
            IoHelper.Write(bw, this.Constraint2.ToString());
        }

        #endregion

        #region Methods Accessor
        /// <summary>
        /// Prints the base text, Constraint2 and the base sub-entity text. The five sub-entities
        /// are not formatted by this method.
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

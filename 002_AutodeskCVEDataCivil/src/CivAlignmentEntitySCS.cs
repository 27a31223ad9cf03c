/*
 * Holds an alignment entity made of an arc and two spirals, plus a Constraint2 value. After the
 * base data, the stream holds the arc first, then SpiralIn, then SpiralOut, then the constraint
 * name. Read and Write depend on this shared order.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntitySCS : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralCurveSpiral; }
        }

        #region Construction
        public CivAlignmentEntitySCS()
        {
            Initialize();
        }
        private void Initialize()
        {
            // A new entity writes Undefined as its constraint name until Constraint2 is set.
            Constraint2 = CivAlignmentEntitySCSConstraintType.Undefined;
        }
        #endregion

        #region Members
        /// <summary>
        /// Readonly sub-entities that Read fills in place, so outside references to Arc, SpiralIn
        /// and SpiralOut stay valid across a Read.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntitySpiral _spiralIn = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiralOut = new CivAlignmentSubEntitySpiral();
        #endregion

        #region Properties
        public CivAlignmentEntitySCSConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc { get { return _arc; } }
        public CivAlignmentSubEntitySpiral SpiralIn { get { return _spiralIn; } }
        public CivAlignmentSubEntitySpiral SpiralOut { get { return _spiralOut; } }
        #endregion

        #region Methods Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            // The arc is read before either spiral, matching Write. Swapping any two of these
            // lines in only one method would misread every later field.
            this._arc.Read(br);
            this._spiralIn.Read(br);
            this._spiralOut.Read(br);
            // Enum.Parse throws on an unknown name, after all three sub-entities have been
            // overwritten.
            this.Constraint2 = (CivAlignmentEntitySCSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySCSConstraintType), IoHelper.ReadString(br));
        }
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            this._arc.Write(bw);
            this._spiralIn.Write(bw);
            this._spiralOut.Write(bw);
            IoHelper.Write(bw, this.Constraint2.ToString());
        }
        #endregion

        #region Methods Accessor
        /// <summary>
        /// Prints only the constraint between the base text and the base sub-entity text.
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

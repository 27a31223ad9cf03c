/*
 * Holds an alignment entity made of one arc and two spirals, plus a Constraint2 value. After the
 * base data, the stream holds the arc, the incoming spiral, the outgoing spiral and then the
 * constraint name. Read and Write depend on that shared order.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntityCSS : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.CurveSpiralSpiral; }
        }

        #region Construction
        public CivAlignmentEntityCSS()
        {
            Initialize();
        }
        private void Initialize()
        {
            // Constraint2 is typed as CivAlignmentEntitySSCSSConstraintType, so Read parses stored
            // names against that enum.
            Constraint2 = CivAlignmentEntitySSCSSConstraintType.Undefined;
        }
        #endregion

        #region Members
        /// <summary>
        /// These are readonly and are created with the object. Read fills the existing instances,
        /// so references taken earlier from Arc, SpiralIn and SpiralOut stay valid.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntitySpiral _spiralIn = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiralOut = new CivAlignmentSubEntitySpiral();

        #endregion
        #region Properties
        public CivAlignmentEntitySSCSSConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc { get { return _arc; } }
        public CivAlignmentSubEntitySpiral SpiralIn { get { return _spiralIn; } }
        public CivAlignmentSubEntitySpiral SpiralOut { get { return _spiralOut; } }
        #endregion

        #region Methods Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            this._arc.Read(br);
            this._spiralIn.Read(br);
            this._spiralOut.Read(br);
            // Enum.Parse throws on an unknown name, but only after the arc and both spirals have
            // been overwritten.
            this.Constraint2 = (CivAlignmentEntitySSCSSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySSCSSConstraintType), IoHelper.ReadString(br));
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
        /// Prints the base text, Constraint2 and the base sub-entity text. The sub-entity fields of
        /// this class are not printed here.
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

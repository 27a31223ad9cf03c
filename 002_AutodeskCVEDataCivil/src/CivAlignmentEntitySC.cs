/*
 * Holds an alignment entity made of one arc and an incoming spiral, plus a Constraint2 value.
 * After the base data, the stream holds the arc, then the spiral, then the constraint name. Read
 * and Write must keep this order identical.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntitySC : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralCurve; }
        }

        #region Construction
        public CivAlignmentEntitySC()
        {
            Initialize();
        }
        private void Initialize()
        {
            // Constraint2 uses CivAlignmentEntitySCSConstraintType, the same enum type as the CS
            // and SCS entities, so stored names are parsed against that enum.
            Constraint2 = CivAlignmentEntitySCSConstraintType.Undefined;
        }
        #endregion

        #region Members
        /// <summary>
        /// These are created with the object and filled in place by Read, so references taken
        /// earlier from Arc and SpiralIn stay valid.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntitySpiral _spiralIn = new CivAlignmentSubEntitySpiral();
        #endregion

        #region Properties
        public CivAlignmentEntitySCSConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc { get { return _arc; } }
        public CivAlignmentSubEntitySpiral SpiralIn { get { return _spiralIn; } }
        #endregion 

        #region Methods Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            this._arc.Read(br);
            this._spiralIn.Read(br);
            // Throws on a name that is not in the enum, after the arc and spiral have already been
            // read.
            this.Constraint2 = (CivAlignmentEntitySCSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySCSConstraintType), IoHelper.ReadString(br));
        }
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            this._arc.Write(bw);
            this._spiralIn.Write(bw);
            IoHelper.Write(bw, this.Constraint2.ToString());
        }
        #endregion

        #region Methods Accessor
        /// <summary>
        /// Only Constraint2 is printed between the base text and the base sub-entity text.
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

/*
 * Holds an alignment entity made of one arc followed by an outgoing spiral, plus a Constraint2
 * value. Read and Write handle the base data, then the arc, then the spiral, then the constraint
 * name. A change to that order must be made in both methods.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntityCS : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.CurveSpiral; }
        }

        #region Construction
        public CivAlignmentEntityCS()
        {
            Initialize();
        }
        private void Initialize()
        {
            // Constraint2 uses CivAlignmentEntitySCSConstraintType, the same enum type as the SC
            // and SCS entities. Read parses the stored name against that enum.
            Constraint2 = CivAlignmentEntitySCSConstraintType.Undefined;
        }
        #endregion

        #region Members
        /// <summary>
        /// These sub-entities are created with the object and are never replaced. Read fills them
        /// in place.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntitySpiral _spiralOut = new CivAlignmentSubEntitySpiral();
        #endregion

        #region Properties
        public CivAlignmentEntitySCSConstraintType Constraint2 { get; set; }
        public CivAlignmentSubEntityArc Arc { get { return _arc; } }
        public CivAlignmentSubEntitySpiral SpiralOut { get { return _spiralOut; } }
        #endregion

        #region Methods Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);

            this._arc.Read(br);
            this._spiralOut.Read(br);
            // Throws if the stored name is not a member of CivAlignmentEntitySCSConstraintType,
            // after the arc and spiral have been read.
            this.Constraint2 = (CivAlignmentEntitySCSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySCSConstraintType), IoHelper.ReadString(br));
        }
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);

            this._arc.Write(bw);
            this._spiralOut.Write(bw);
            IoHelper.Write(bw, this.Constraint2.ToString());
        }
        #endregion

        #region Methods Accessor
        /// <summary>
        /// Only Constraint2 is printed between the base text and the sub-entity text. The arc and
        /// spiral are not formatted here.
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

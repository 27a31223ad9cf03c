/*
 * Holds an alignment entity whose only data of its own is a Constraint2 value. It writes that
 * value as a name string after the base class data and reads it back in the same order. Everything
 * else comes from the base class.
 */
namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentEntityMultipleSegments : CivAlignmentEntity
    {
        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.MultipleSegments; }
        }

        #region Construction
        public CivAlignmentEntityMultipleSegments()
        {
            Initialize();
        }
        private void Initialize()
        {
            // A new entity reports and writes Undefined as its constraint.
            Constraint2 = CivAlignmentEntityMultipleSegmentsConstraintType.Undefined;
        }
        #endregion

        #region Properties
        public CivAlignmentEntityMultipleSegmentsConstraintType Constraint2 { get; set; }
        #endregion

        #region Method Operator
        public override void Read( System.IO.BinaryReader br )
        {
            // Copy a memento of object 
            base.Read(br);
            // Enum.Parse throws if the stored text is not a
            // CivAlignmentEntityMultipleSegmentsConstraintType member.
            this.Constraint2 = (CivAlignmentEntityMultipleSegmentsConstraintType)System.Enum.Parse(typeof(CivAlignmentEntityMultipleSegmentsConstraintType), IoHelper.ReadString(br));
        }
        public override void Write( System.IO.BinaryWriter bw )
        {
            // Write a memento of object
            base.Write(bw);
            // The member name is written, not its number, so renaming an enum member breaks
            // reading of older streams.
            IoHelper.Write(bw, this.Constraint2.ToString());
        }
        #endregion
        
        #region Methods Accessor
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

/*
 * Holds an alignment entity of a line part with an incoming and an outgoing spiral and copies it
 * to and from a binary stream. After the base fields the stream holds the tangent, the incoming
 * spiral, the outgoing spiral, then Constraint2 as an enum name. Read and Write must keep this
 * order identical. AsText prints the constraint and defers the parts to the base listing.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System.IO;

    public class CivAlignmentEntitySTS : CivAlignmentEntity
    {
        #region Fields
        /// <summary>
        /// The three parts are readonly and created with the entity, so Read fills them in place
        /// and they are never null.
        /// </summary>
        private readonly CivAlignmentSubEntityLine _tangent = new CivAlignmentSubEntityLine();
        private readonly CivAlignmentSubEntitySpiral _spiralIn = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiralOut = new CivAlignmentSubEntitySpiral();

        #endregion

        #region Properties

        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralLineSpiral; }
        }

        public CivAlignmentEntitySTSConstraintType Constraint2 { get; set; }

        public CivAlignmentSubEntityLine Tangent
        {
            get { return _tangent; }
        }

        public CivAlignmentSubEntitySpiral SpiralIn
        {
            get { return _spiralIn; }
        }

        public CivAlignmentSubEntitySpiral SpiralOut
        {
            get { return _spiralOut; }
        }
        #endregion

        public CivAlignmentEntitySTS()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Undefined stays until Read or a caller assigns a constraint.
            Constraint2 = CivAlignmentEntitySTSConstraintType.Undefined;
        }

        public override void Read(BinaryReader br)
        {
            base.Read(br);

            // Tangent first, then in, then out; Write uses the same sequence, and a mismatch
            // shifts every value that follows.
            _tangent.Read(br);
            _spiralIn.Read(br);
            _spiralOut.Read(br);
            // A name that is not an enum member makes Enum.Parse throw ArgumentException.
            Constraint2 = (CivAlignmentEntitySTSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySTSConstraintType), IoHelper.ReadString(br));
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            _tangent.Write(bw);
            _spiralIn.Write(bw);
            _spiralOut.Write(bw);
            IoHelper.Write(bw, Constraint2.ToString());
        }

        public override string AsText()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(base.AsText());
            sb.AppendFormat("Constraint2              : {0}\n", Constraint2);
            sb.Append(base.SubEntitiesAsText());
            return sb.ToString();
        }
    }
}

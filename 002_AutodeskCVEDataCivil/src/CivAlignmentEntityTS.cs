/*
 * Holds an alignment entity of a line part followed by an outgoing spiral and copies it to and
 * from a binary stream. The layout after the base fields is the tangent, then the spiral, then
 * Constraint2 as an enum name. Read and Write must match exactly.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System.IO;

    public class CivAlignmentEntityTS : CivAlignmentEntity
    {
        #region Fields
        /// <summary>
        /// Readonly, so Read fills these instances in place and references from Tangent and
        /// SpiralOut stay valid.
        /// </summary>
        private readonly CivAlignmentSubEntityLine _tangent = new CivAlignmentSubEntityLine();
        private readonly CivAlignmentSubEntitySpiral _spiralOut = new CivAlignmentSubEntitySpiral();

        #endregion

        #region Properties

        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.LineSpiral; }
        }

        /// <summary>
        /// Uses the same constraint enum type as the ST and STS entities.
        /// </summary>
        public CivAlignmentEntitySTSConstraintType Constraint2 { get; set; }

        public CivAlignmentSubEntityLine Tangent
        {
            get { return _tangent; }
        }

        public CivAlignmentSubEntitySpiral SpiralOut
        {
            get { return _spiralOut; }
        }
        #endregion

        public CivAlignmentEntityTS()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Undefined remains until Read or a caller sets the constraint.
            Constraint2 = CivAlignmentEntitySTSConstraintType.Undefined;
        }

        public override void Read(BinaryReader br)
        {
            base.Read(br);

            // The tangent comes before the spiral, mirroring Write's order.
            _tangent.Read(br);
            _spiralOut.Read(br);
            // Enum.Parse throws ArgumentException when the stored name is not a member.
            Constraint2 = (CivAlignmentEntitySTSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySTSConstraintType), IoHelper.ReadString(br));
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            _tangent.Write(bw);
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

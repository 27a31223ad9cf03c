/*
 * Holds an alignment entity of a line part followed by an incoming spiral and copies it to and
 * from a binary stream. The layout after the base fields is the tangent, then the spiral, then
 * Constraint2 as an enum name, and Read and Write must match step for step.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System.IO;

    public class CivAlignmentEntityST : CivAlignmentEntity
    {
        #region Fields
        /// <summary>
        /// Readonly, so Read fills these instances in place and references from the properties stay
        /// valid.
        /// </summary>
        private readonly CivAlignmentSubEntityLine _tangent = new CivAlignmentSubEntityLine();
        private readonly CivAlignmentSubEntitySpiral _spiralIn = new CivAlignmentSubEntitySpiral();

        #endregion

        #region Properties

        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralLine; }
        }

        /// <summary>
        /// Uses the same constraint enum type as the STS and TS entities and the SS entity's first
        /// constraint.
        /// </summary>
        public CivAlignmentEntitySTSConstraintType Constraint2 { get; set; }

        public CivAlignmentSubEntityLine Tangent
        {
            get { return _tangent; }
        }

        public CivAlignmentSubEntitySpiral SpiralIn
        {
            get { return _spiralIn; }
        }
        #endregion

        public CivAlignmentEntityST()
        {
            Initialize();
        }

        private void Initialize()
        {
            Constraint2 = CivAlignmentEntitySTSConstraintType.Undefined;
        }

        public override void Read(BinaryReader br)
        {
            base.Read(br);

            // The tangent precedes the spiral because Write emits them in that order.
            _tangent.Read(br);
            _spiralIn.Read(br);
            // An unknown enum name in the stream makes Enum.Parse throw ArgumentException.
            Constraint2 = (CivAlignmentEntitySTSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySTSConstraintType), IoHelper.ReadString(br));
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            _tangent.Write(bw);
            _spiralIn.Write(bw);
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

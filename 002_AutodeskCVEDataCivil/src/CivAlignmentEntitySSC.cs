/*
 * Holds an alignment entity made of one arc and two spiral sub-entities and copies it to and from
 * a binary stream. The layout after the base fields is arc, first spiral, second spiral, then
 * Constraint2 as an enum name, and Read and Write must keep that order identical. Constraint2 uses
 * the same enum type as the five-part spiral-curve entity.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System.IO;

    public class CivAlignmentEntitySSC : CivAlignmentEntity
    {
        #region Fields
        /// <summary>
        /// The sub-entity fields are readonly, so Read updates these instances in place and
        /// references handed out by the properties stay valid.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntitySpiral _spiral1 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral2 = new CivAlignmentSubEntitySpiral();

        #endregion

        #region Properties

        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralSpiralCurve; }
        }

        public CivAlignmentEntitySSCSSConstraintType Constraint2 { get; set; }

        public CivAlignmentSubEntityArc Arc
        {
            get { return _arc; }
        }

        public CivAlignmentSubEntitySpiral Spiral1
        {
            get { return _spiral1; }
        }

        public CivAlignmentSubEntitySpiral Spiral2
        {
            get { return _spiral2; }
        }
        #endregion

        public CivAlignmentEntitySSC()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Undefined remains the value until Read or a caller replaces it.
            Constraint2 = CivAlignmentEntitySSCSSConstraintType.Undefined;
        }

        public override void Read(BinaryReader br)
        {
            base.Read(br);

            // The arc comes before both spirals in the stream, mirroring Write; swapping any two
            // calls would misread every later value.
            _arc.Read(br);
            _spiral1.Read(br);
            _spiral2.Read(br);
            // Parsed from its name, so a string that names no enum member throws
            // ArgumentException.
            Constraint2 = (CivAlignmentEntitySSCSSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySSCSSConstraintType), IoHelper.ReadString(br));
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            _arc.Write(bw);
            _spiral1.Write(bw);
            _spiral2.Write(bw);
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

/*
 * Holds an alignment entity made of one arc and four spiral sub-entities and copies it to and from
 * a binary stream. After the base fields the stream holds the arc, spirals one to four in numeric
 * order, then Constraint2 as an enum name. Read and Write must keep exactly this sequence. AsText
 * shows only the base text and Constraint2 directly and leaves the sub-entity details to the base
 * listing.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System.IO;

    public class CivAlignmentEntitySSCSS : CivAlignmentEntity
    {
        #region Fields
        /// <summary>
        /// All five parts are readonly and created with the entity, so they are never null and Read
        /// fills them in place.
        /// </summary>
        private readonly CivAlignmentSubEntityArc _arc = new CivAlignmentSubEntityArc();
        private readonly CivAlignmentSubEntitySpiral _spiral1 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral2 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral3 = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiral4 = new CivAlignmentSubEntitySpiral();

        #endregion

        #region Properties

        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralSpiralCurveSpiralSpiral; }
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

        public CivAlignmentSubEntitySpiral Spiral3
        {
            get { return _spiral3; }
        }

        public CivAlignmentSubEntitySpiral Spiral4
        {
            get { return _spiral4; }
        }
        #endregion

        public CivAlignmentEntitySSCSS()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Undefined is kept until Read or a caller sets the constraint.
            Constraint2 = CivAlignmentEntitySSCSSConstraintType.Undefined;
        }

        public override void Read(BinaryReader br)
        {
            base.Read(br);

            // The arc is read first, ahead of all four spirals, matching Write; the order here
            // must stay identical to Write.
            _arc.Read(br);
            _spiral1.Read(br);
            _spiral2.Read(br);
            _spiral3.Read(br);
            _spiral4.Read(br);
            // Stored by enum name; Enum.Parse throws ArgumentException for any name that is not a
            // member.
            Constraint2 = (CivAlignmentEntitySSCSSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySSCSSConstraintType), IoHelper.ReadString(br));
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            _arc.Write(bw);
            _spiral1.Write(bw);
            _spiral2.Write(bw);
            _spiral3.Write(bw);
            _spiral4.Write(bw);
            IoHelper.Write(bw, Constraint2.ToString());
        }

        public override string AsText()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(base.AsText());
            // Only the constraint is printed here; the arc and spirals appear through the base's
            // sub-entity text.
            sb.AppendFormat("Constraint2              : {0}\n", Constraint2);
            sb.Append(base.SubEntitiesAsText());
            return sb.ToString();
        }
    }
}

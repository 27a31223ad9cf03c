/*
 * Holds an alignment entity built from two spiral sub-entities and copies it to and from a binary
 * stream. Read and Write share one fixed layout: the base entity fields, then the incoming spiral,
 * then the outgoing spiral, then the two constraint values as enum names. The two methods must
 * therefore change together. AsText prints the base text, both constraints and the base's
 * sub-entity listing.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System.IO;

    public class CivAlignmentEntitySS : CivAlignmentEntity
    {
        #region Fields
        /// <summary>
        /// Readonly, so Read fills this same instance instead of replacing it, and a reference
        /// taken from SpiralIn or SpiralOut stays current after a read.
        /// </summary>
        private readonly CivAlignmentSubEntitySpiral _spiralIn = new CivAlignmentSubEntitySpiral();
        private readonly CivAlignmentSubEntitySpiral _spiralOut = new CivAlignmentSubEntitySpiral();

        #endregion

        #region Properties

        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.SpiralSpiral; }
        }

        public CivAlignmentEntitySTSConstraintType Constraint2STS { get; set; }
        public CivAlignmentEntitySCSConstraintType Constraint2SCS { get; set; }

        public CivAlignmentSubEntitySpiral SpiralIn
        {
            get { return _spiralIn; }
        }

        public CivAlignmentSubEntitySpiral SpiralOut
        {
            get { return _spiralOut; }
        }
        #endregion

        public CivAlignmentEntitySS()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Undefined is what a new entity reports until Read or a caller sets the constraints.
            Constraint2STS = CivAlignmentEntitySTSConstraintType.Undefined;
            Constraint2SCS = CivAlignmentEntitySCSConstraintType.Undefined;
        }

        public override void Read(BinaryReader br)
        {
            base.Read(br);

            // The spirals are read before the constraints because Write emits them in that order;
            // the stream has no field markers to resync on.
            _spiralIn.Read(br);
            _spiralOut.Read(br);
            // Each constraint is stored as its enum name. Enum.Parse matches it case-sensitively
            // and throws ArgumentException for a string that names no member, so renaming a member
            // makes already written data unreadable.
            Constraint2STS = (CivAlignmentEntitySTSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySTSConstraintType), IoHelper.ReadString(br));
            Constraint2SCS = (CivAlignmentEntitySCSConstraintType)System.Enum.Parse(typeof(CivAlignmentEntitySCSConstraintType), IoHelper.ReadString(br));
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            _spiralIn.Write(bw);
            _spiralOut.Write(bw);
            IoHelper.Write(bw, Constraint2STS.ToString());
            IoHelper.Write(bw, Constraint2SCS.ToString());
        }

        public override string AsText()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(base.AsText());
            sb.AppendFormat("Constraint2STS           : {0}\n", Constraint2STS);
            sb.AppendFormat("Constraint2SCS           : {0}\n", Constraint2SCS);
            sb.Append(base.SubEntitiesAsText());
            return sb.ToString();
        }
    }
}

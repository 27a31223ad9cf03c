/*
 * Describes one sampled point along an alignment and its profile: station, 3D coordinate, bearing,
 * grade, the horizontal and vertical radii, whether the point starts or ends a sub-entity, and
 * which entity types it falls on. A new sample starts with both entity types Undefined.
 * GetDeepCopy duplicates a sample. Write and Read store the fields in one fixed binary order, so
 * the two methods must stay in step. AsText gives a readable multi-line dump of the same values.
 */
using Ignytion.Math.Core;
using System.Text;
using System.IO;

namespace Autodesk.CVE.Data.Civil
{
    public class CivAlignmentStationSample
    {
        public Vec3D Coordinate { get; set; }

        public double Station { get; set; }

        public double Bearing { get; set; }

        public double Grade { get; set; }

        public double AlignmentRadius { get; set; }

        public double ProfileRadius { get; set; }

        public bool IsAlignmentSubEntityStartOrEnd { get; set; }

        public bool IsProfileEntityStartOrEnd { get; set; }

        public CivAlignmentSubEntityType AlignmentSubEntityType { get; set; }

        public CivProfileEntityType ProfileEntityType { get; set; }

        
        public CivAlignmentStationSample()
        {
            // Sets both entity types to Undefined, so a sample that is never read or assigned
            // still reports a known type.
            Initialize();
        }

        private void Initialize()
        {
            AlignmentSubEntityType = CivAlignmentSubEntityType.Undefined;
            ProfileEntityType = CivProfileEntityType.Undefined;
        }

        public CivAlignmentStationSample GetDeepCopy()
        {
            // The Vec3D is rebuilt from X, Y and Z so the copy gets its own coordinate object;
            // every other member is a value type and is copied directly.
            return new CivAlignmentStationSample
            {
                Station = this.Station,
                Coordinate = new Vec3D(Coordinate.X, Coordinate.Y, Coordinate.Z),
                Bearing = this.Bearing,
                Grade = this.Grade,
                AlignmentRadius = this.AlignmentRadius,
                ProfileRadius = this.ProfileRadius,
                IsAlignmentSubEntityStartOrEnd = this.IsAlignmentSubEntityStartOrEnd,
                IsProfileEntityStartOrEnd = this.IsProfileEntityStartOrEnd,
                AlignmentSubEntityType = this.AlignmentSubEntityType,
                ProfileEntityType = this.ProfileEntityType
            };
        }
        #region IEntityDataUtil

        public void Read(BinaryReader br)
        {
            // The order here differs from declaration order: five doubles, two booleans, the
            // coordinate, then both enum names. It must match Write exactly, or later fields are
            // read from the wrong bytes.
            Station = br.ReadDouble();
            Bearing = br.ReadDouble();
            Grade = br.ReadDouble();
            AlignmentRadius = br.ReadDouble();
            ProfileRadius = br.ReadDouble();
            IsAlignmentSubEntityStartOrEnd = br.ReadBoolean();
            IsProfileEntityStartOrEnd = br.ReadBoolean();
            Coordinate = IoHelper.ReadVec3D(br);
            // Enum values are stored as their names, not as numbers. Enum.Parse is case-sensitive
            // and throws for a name the enum does not define.
            AlignmentSubEntityType = (CivAlignmentSubEntityType)System.Enum.Parse(typeof(CivAlignmentSubEntityType), IoHelper.ReadString(br));
            ProfileEntityType = (CivProfileEntityType)System.Enum.Parse(typeof(CivProfileEntityType), IoHelper.ReadString(br));

        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(Station);
            bw.Write(Bearing);
            bw.Write(Grade);
            bw.Write(AlignmentRadius);
            bw.Write(ProfileRadius);
            bw.Write(IsAlignmentSubEntityStartOrEnd);
            bw.Write(IsProfileEntityStartOrEnd);
            IoHelper.Write(bw, Coordinate);
            // ToString writes the enum member name, such as "Undefined", which Read turns back
            // into the enum with Enum.Parse.
            IoHelper.Write(bw, AlignmentSubEntityType.ToString());
            IoHelper.Write(bw, ProfileEntityType.ToString());
        }

        #endregion

        #region Core.IAsText

        public string AsText()
        {
            StringBuilder sb = new StringBuilder();

            // The lines end in "\n" rather than Environment.NewLine, so the output does not change
            // from one platform to another.
            sb.AppendFormat("Station/Coordinate : {0} / {1}\n", Station, Coordinate);
            sb.AppendFormat("AlgSE/ProfE Type   : {0} / {1}\n", AlignmentSubEntityType, ProfileEntityType);
            sb.AppendFormat("Bearing/Grade      : {0} / {1}\n", Bearing, Grade);
            sb.AppendFormat("Radius Alignm/Prof : {0} / {1}\n", AlignmentRadius, ProfileRadius);
            sb.AppendFormat("Alg StartOrEnd     : {0}\n", IsAlignmentSubEntityStartOrEnd);
            sb.AppendFormat("Prof StartOrEnd    : {0}\n", IsProfileEntityStartOrEnd);

            return sb.ToString();
        }

        #endregion
    }
}

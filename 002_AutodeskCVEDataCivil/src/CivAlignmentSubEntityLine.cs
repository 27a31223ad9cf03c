/*
 * Holds the straight part of a composite alignment entity and copies its direction and three
 * points to and from a binary stream. Read and Write each call the base first and must keep the
 * same field order. AsText adds indented lines that nest under the owning entity's text.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System.IO;
    using Ignytion.Math.Core;

    /// <summary>
    /// Straight part of a composite entity. After the base fields, the stream holds Direction and
    /// then three points in the order MidPoint, PassThroughPoint1, PassThroughPoint2.
    /// </summary>
    public class CivAlignmentSubEntityLine : CivAlignmentSubEntity
    {
        #region Properties

        public override CivAlignmentSubEntityType SubEntityType
        {
            get { return CivAlignmentSubEntityType.Line; }
        }

        /// <summary>
        /// Written by BinaryWriter as eight bytes, so the first point starts eight bytes after the
        /// base fields.
        /// </summary>
        public double Direction { get; set; }
        public Vec2D MidPoint { get; set; }
        public Vec2D PassThroughPoint1 { get; set; }
        public Vec2D PassThroughPoint2 { get; set; }
        #endregion

        public CivAlignmentSubEntityLine()
        {
            Initialize();
        }

        private void Initialize()
        {
            // The points start at default Vec2D until Read or a caller sets them.
            MidPoint = default(Vec2D);
            PassThroughPoint1 = default(Vec2D);
            PassThroughPoint2 = default(Vec2D);
        }

        public override void Read(BinaryReader br)
        {
            // The base fields come first in the stream because Write calls base.Write first.
            base.Read(br);

            Direction = br.ReadDouble();
            // Points are read through IoHelper and pair with IoHelper.Write in Write.
            MidPoint = IoHelper.ReadVec2D(br);
            PassThroughPoint1 = IoHelper.ReadVec2D(br);
            PassThroughPoint2 = IoHelper.ReadVec2D(br);
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            // The order here must stay identical to Read; a swap would assign each point's bytes
            // to the wrong property.
            bw.Write(Direction);
            IoHelper.Write(bw, MidPoint);
            IoHelper.Write(bw, PassThroughPoint1);
            IoHelper.Write(bw, PassThroughPoint2);
        }

        public override string AsText()
        {
            var sb = new System.Text.StringBuilder();

            // The three-space indent matches the arc sub-entity's text, so all sub-entity lines
            // align under their entity.
            sb.Append(base.AsText());
            sb.AppendFormat("   MidPoint                 : {0}\n", MidPoint);
            sb.AppendFormat("   PassThroughPoint1        : {0}\n", PassThroughPoint1);
            sb.AppendFormat("   PassThroughPoint2        : {0}\n", PassThroughPoint2);

            return sb.ToString();
        }
    }
}

/*
 * Holds the arc part of a composite alignment entity and copies its values to and from a binary
 * stream. After the base fields the stream holds one double, three bools, thirteen more doubles,
 * then four points. Read and Write must list these in the same order. AsText prints every
 * property, indented so the lines nest under the owning entity's text.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System.IO;
    using Ignytion.Math.Core;

    public class CivAlignmentSubEntityArc : CivAlignmentSubEntity
    {
        #region Properties

        public override CivAlignmentSubEntityType SubEntityType
        {
            get { return CivAlignmentSubEntityType.Arc; }
        }

        /// <summary>
        /// The declaration order of these properties is not the stream order; the stream order is
        /// fixed by Read and Write.
        /// </summary>
        public Vec2D CenterPoint { get; set; }
        public Vec2D PassThroughPoint1 { get; set; }
        public Vec2D PassThroughPoint2 { get; set; }
        public Vec2D PIPoint { get; set; }
        public double PIStation { get; set; }
        public bool ClockWise { get; set; }
        public bool GreaterThan180 { get; set; }
        public bool ReverseCurve { get; set; }
        public double ChordDirection { get; set; }
        public double ChordLength { get; set; }
        public double DeflectedAngle { get; set; }
        public double Delta { get; set; }
        public double MidOrdinate { get; set; }
        public double MinimumRadius { get; set; }
        public double Radius { get; set; }
        public double ExternalSecant { get; set; }
        public double ExternalTangent { get; set; }
        public double DirectionAtPoint1 { get; set; }
        public double DirectionAtPoint2 { get; set; }
        public double StartDirection { get; set; }
        public double EndDirection { get; set; }

        #endregion

        public CivAlignmentSubEntityArc()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Only the points need explicit defaults; the doubles and bools already start at zero
            // and false.
            CenterPoint = default(Vec2D);
            PassThroughPoint1 = default(Vec2D);
            PassThroughPoint2 = default(Vec2D);
            PIPoint = default(Vec2D);
        }

        public override void Read(BinaryReader br)
        {
            // Base fields are read first because Write writes them first.
            base.Read(br);

            // The fixed-size block here is PIStation as eight bytes, three one-byte bools, then
            // thirteen eight-byte doubles. That makes 8 + 3 + 13 × 8 = 115 bytes after the base
            // fields before the first point.
            PIStation = br.ReadDouble();
            ClockWise = br.ReadBoolean();
            GreaterThan180 = br.ReadBoolean();
            ReverseCurve = br.ReadBoolean();
            ChordDirection = br.ReadDouble();
            ChordLength = br.ReadDouble();
            DeflectedAngle = br.ReadDouble();
            Delta = br.ReadDouble();
            MidOrdinate = br.ReadDouble();
            MinimumRadius = br.ReadDouble();
            Radius = br.ReadDouble();
            ExternalSecant = br.ReadDouble();
            ExternalTangent = br.ReadDouble();
            DirectionAtPoint1 = br.ReadDouble();
            DirectionAtPoint2 = br.ReadDouble();
            StartDirection = br.ReadDouble();
            EndDirection = br.ReadDouble();
            // The points are read as center, PI, then the two pass-through points. This differs
            // from their declaration order and must match Write.
            CenterPoint = IoHelper.ReadVec2D(br);
            PIPoint = IoHelper.ReadVec2D(br);
            PassThroughPoint1 = IoHelper.ReadVec2D(br);
            PassThroughPoint2 = IoHelper.ReadVec2D(br);
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            // Mirrors Read value for value; changing either method alone shifts every later field
            // and corrupts the rest of the stream.
            bw.Write(PIStation);
            bw.Write(ClockWise);
            bw.Write(GreaterThan180);
            bw.Write(ReverseCurve);
            bw.Write(ChordDirection);
            bw.Write(ChordLength);
            bw.Write(DeflectedAngle);
            bw.Write(Delta);
            bw.Write(MidOrdinate);
            bw.Write(MinimumRadius);
            bw.Write(Radius);
            bw.Write(ExternalSecant);
            bw.Write(ExternalTangent);
            bw.Write(DirectionAtPoint1);
            bw.Write(DirectionAtPoint2);
            bw.Write(StartDirection);
            bw.Write(EndDirection);
            // Points are written through IoHelper so they pair with IoHelper.ReadVec2D in Read.
            IoHelper.Write(bw, CenterPoint);
            IoHelper.Write(bw, PIPoint);
            IoHelper.Write(bw, PassThroughPoint1);
            IoHelper.Write(bw, PassThroughPoint2);
        }

        public override string AsText()
        {
            var sb = new System.Text.StringBuilder();

            // The three-space indent on each line nests this text under the entity lines printed
            // by the owning entity.
            sb.Append(base.AsText());
            sb.AppendFormat("   PIStation                : {0}\n", PIStation);
            sb.AppendFormat("   ClockWise                : {0}\n", ClockWise);
            sb.AppendFormat("   GreaterThan180           : {0}\n", GreaterThan180);
            sb.AppendFormat("   ReverseCurve             : {0}\n", ReverseCurve);
            sb.AppendFormat("   DeflectedAngle           : {0}\n", DeflectedAngle);
            sb.AppendFormat("   Delta                    : {0}\n", Delta);
            sb.AppendFormat("   MidOrdinate              : {0}\n", MidOrdinate);
            // Related values share a line, as in "ChordDirection / Length : d / l", so the text
            // order is not the stream order.
            sb.AppendFormat("   ChordDirection / Length  : {0} / {1}\n", ChordDirection, ChordLength);
            sb.AppendFormat("   Radius/MinimumRadius     : {0} / {1}\n", Radius, MinimumRadius);
            sb.AppendFormat("   ExternalSecant/Tangent   : {0} / {1}\n", ExternalSecant, ExternalTangent);
            sb.AppendFormat("   Start/End Direction      : {0} / {1}\n", StartDirection, EndDirection);
            // ToString is called explicitly on the points here; AppendFormat would produce the
            // same text without it.
            sb.AppendFormat("   CenterPoint              : {0}\n", CenterPoint.ToString());
            sb.AppendFormat("   PIPoint                  : {0}\n", PIPoint.ToString());
            sb.AppendFormat("   DirectionAtPoint1/2      : {0} / {1}\n", DirectionAtPoint1, DirectionAtPoint2);
            sb.AppendFormat("   PassThroughPoint1        : {0}\n", PassThroughPoint1.ToString());
            sb.AppendFormat("   PassThroughPoint2        : {0}\n", PassThroughPoint2.ToString());

            return sb.ToString();
        }
    }
}

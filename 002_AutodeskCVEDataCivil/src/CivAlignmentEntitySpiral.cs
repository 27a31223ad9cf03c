/*
 * Holds a standalone spiral alignment entity whose values are all flat properties, with no
 * sub-entity objects of its own, and copies them to and from a binary stream. After the base
 * fields the stream holds one bool, fifteen doubles, two points, two strings and five enum names,
 * in exactly the order Read and Write list them. AsText prints most of these values, grouping
 * related ones on shared lines.
 */
namespace Autodesk.CVE.Data.Civil
{
    using System;
    using System.IO;
    using Ignytion.Math.Core;

    public class CivAlignmentEntitySpiral : CivAlignmentEntity
    {
        #region Properties

        public override CivAlignmentEntityType EntityType
        {
            get { return CivAlignmentEntityType.Spiral; }
        }

        public CivAlignmentEntitySpiralConstraintType Constraint2 { get; set; }
        public CivAlignmentEntitySCSConstraintType Constraint2SCS { get; set; }
        /// <summary>
        /// Initialize does not set these strings, so they are null on a new entity until Read or a
        /// caller assigns them.
        /// </summary>
        public string CurveGroupIndex { get; set; }
        public string CurveGroupSubEntityIndex { get; set; }
        public double AValue { get; set; }
        public double KValue { get; set; }
        public double PValue { get; set; }
        public bool Compound { get; set; }
        public double ShortTangent { get; set; }
        public double LongTangent { get; set; }
        public double RadiusIn { get; set; }
        public double RadiusOut { get; set; }
        public double StartDirection { get; set; }
        public double EndDirection { get; set; }
        public double TotalX { get; set; }
        public double TotalY { get; set; }
        public double Delta { get; set; }
        public double MinimumTransitionLength { get; set; }
        public double SPIAngle { get; set; }
        public double SPIStation { get; set; }
        public Vec2D RadialPoint { get; set; }
        public Vec2D SPIPoint { get; set; }
        public CivAlignmentSubEntitySpiralCurveType CurveType { get; set; }
        public CivAlignmentSubEntitySpiralDirectionType Direction { get; set; }
        public CivAlignmentSubEntitySpiralType SpiralDefinition { get; set; }

        #endregion

        public CivAlignmentEntitySpiral()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Initialize gives every point and enum property a defined starting value, with the
            // points at default Vec2D and all five enums Undefined.
            RadialPoint = default(Vec2D);
            SPIPoint = default(Vec2D);
            CurveType = CivAlignmentSubEntitySpiralCurveType.Undefined;
            Direction = CivAlignmentSubEntitySpiralDirectionType.Undefined;
            SpiralDefinition = CivAlignmentSubEntitySpiralType.Undefined;
            Constraint2 = CivAlignmentEntitySpiralConstraintType.Undefined;
            Constraint2SCS = CivAlignmentEntitySCSConstraintType.Undefined;
        }

        public override void Read(BinaryReader br)
        {
            base.Read(br);

            // This fixed-size block is one byte for the bool followed by fifteen doubles of eight
            // bytes each. That gives 1 + 15 × 8 = 121 bytes after the base fields before the first
            // point. Any reordering here must be mirrored in Write.
            Compound = br.ReadBoolean();
            AValue = br.ReadDouble();
            KValue = br.ReadDouble();
            PValue = br.ReadDouble();
            ShortTangent = br.ReadDouble();
            LongTangent = br.ReadDouble();
            RadiusIn = br.ReadDouble();
            RadiusOut = br.ReadDouble();
            StartDirection = br.ReadDouble();
            EndDirection = br.ReadDouble();
            TotalX = br.ReadDouble();
            TotalY = br.ReadDouble();
            Delta = br.ReadDouble();
            MinimumTransitionLength = br.ReadDouble();
            SPIAngle = br.ReadDouble();
            SPIStation = br.ReadDouble();
            // Points go through IoHelper, so their byte form is whatever IoHelper.ReadVec2D and
            // IoHelper.Write agree on.
            RadialPoint = IoHelper.ReadVec2D(br);
            SPIPoint = IoHelper.ReadVec2D(br);
            // The two index strings come after the points and before the enum names.
            CurveGroupIndex = IoHelper.ReadString(br);
            CurveGroupSubEntityIndex = IoHelper.ReadString(br);
            // Five enum names follow, in the order CurveType, Direction, SpiralDefinition,
            // Constraint2, Constraint2SCS. Each is matched case-sensitively, and a name that is
            // not a member throws ArgumentException and ends the read partway.
            CurveType = (CivAlignmentSubEntitySpiralCurveType)Enum.Parse(typeof(CivAlignmentSubEntitySpiralCurveType), IoHelper.ReadString(br));
            Direction = (CivAlignmentSubEntitySpiralDirectionType)Enum.Parse(typeof(CivAlignmentSubEntitySpiralDirectionType), IoHelper.ReadString(br));
            SpiralDefinition = (CivAlignmentSubEntitySpiralType)Enum.Parse(typeof(CivAlignmentSubEntitySpiralType), IoHelper.ReadString(br));
            Constraint2 = (CivAlignmentEntitySpiralConstraintType)Enum.Parse(typeof(CivAlignmentEntitySpiralConstraintType), IoHelper.ReadString(br));
            Constraint2SCS = (CivAlignmentEntitySCSConstraintType)Enum.Parse(typeof(CivAlignmentEntitySCSConstraintType), IoHelper.ReadString(br));
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            // Write emits values in the same order Read consumes them; BinaryWriter writes a bool
            // as one byte and a double as eight.
            bw.Write(Compound);
            bw.Write(AValue);
            bw.Write(KValue);
            bw.Write(PValue);
            bw.Write(ShortTangent);
            bw.Write(LongTangent);
            bw.Write(RadiusIn);
            bw.Write(RadiusOut);
            bw.Write(StartDirection);
            bw.Write(EndDirection);
            bw.Write(TotalX);
            bw.Write(TotalY);
            bw.Write(Delta);
            bw.Write(MinimumTransitionLength);
            bw.Write(SPIAngle);
            bw.Write(SPIStation);
            IoHelper.Write(bw, RadialPoint);
            IoHelper.Write(bw, SPIPoint);
            IoHelper.Write(bw, CurveGroupIndex);
            IoHelper.Write(bw, CurveGroupSubEntityIndex);
            // Enums are written as names, not numbers, which is why Read parses strings back.
            IoHelper.Write(bw, CurveType.ToString());
            IoHelper.Write(bw, Direction.ToString());
            IoHelper.Write(bw, SpiralDefinition.ToString());
            IoHelper.Write(bw, Constraint2.ToString());
            IoHelper.Write(bw, Constraint2SCS.ToString());
        }

        public override string AsText()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(base.AsText());
            // The text order is for display only and differs from the stream order, so editing it
            // never affects Read or Write.
            sb.AppendFormat("Constraint2              : {0}\n", Constraint2);
            sb.AppendFormat("Constraint2SCS           : {0}\n", Constraint2SCS);
            sb.AppendFormat("CurveType                : {0}\n", CurveType);
            sb.AppendFormat("Direction                : {0}\n", Direction);
            sb.AppendFormat("SpiralDefinition         : {0}\n", SpiralDefinition);
            sb.AppendFormat("RadialPoint              : {0}\n", RadialPoint);
            sb.AppendFormat("SPIPoint                 : {0}\n", SPIPoint);
            sb.AppendFormat("Compound                 : {0}\n", Compound);
            sb.AppendFormat("A/K/P                    : {0} / {1} / {2}\n", AValue, KValue, PValue);
            sb.AppendFormat("Short/Long Tangent       : {0} / {1}\n", ShortTangent, LongTangent);
            sb.AppendFormat("Radius In/Out            : {0} / {1}\n", RadiusIn, RadiusOut);
            sb.AppendFormat("Start/End Direction      : {0} / {1}\n", StartDirection, EndDirection);
            sb.AppendFormat("Total X/Y                : {0} / {1}\n", TotalX, TotalY);
            // SPIStation is printed before SPIAngle here, although the stream stores SPIAngle
            // first.
            sb.AppendFormat("SPI Station/Angle        : {0} / {1}\n", SPIStation, SPIAngle);
            sb.AppendFormat("Delta                    : {0}\n", Delta);
            sb.AppendFormat("MinimumTransitionLength  : {0}\n", MinimumTransitionLength);
            sb.Append(base.SubEntitiesAsText());
            return sb.ToString();
        }
    }
}

/*
 * Converts enum values from the Civil.DatabaseServices side, plus a few enums named without that
 * prefix, into the matching Civ-prefixed enums, using a set of extension methods that all share
 * the name Civilize. The compiler picks the overload from the static enum type of the receiver, so
 * a caller writes value.Civilize() and gets back the matching Civ type. Each conversion matches
 * members by name in a switch, so the numeric values of the two enums never need to agree. Any
 * value without a case drops to a fallback, most often Unknown and in a few methods None, while
 * two constraint conversions use a single if and have no Unknown result. The methods keep no state
 * and never call one another, so callers can use them in any order and from any thread.
 */
using Autodesk.CVE.Data.Civil;

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// C# only allows extension methods in a static, non-generic, non-nested class, which is why
    /// the class has this shape. Every member is a pure mapping with no fields. Adding an overload
    /// only needs a receiver enum type that no existing Civilize method already takes, because two
    /// overloads with the same receiver type would clash.
    /// </summary>
    public static class CivilEnumExtensions
    {
        /// <summary>
        /// Maps the four named bounding shapes one to one by name. Any other value, including one
        /// cast from an integer that none of these members carries, returns None instead of
        /// Unknown, so callers testing for an unmapped shape must compare against None.
        /// </summary>
        public static CivBoundingShapeType Civilize(this Civil.DatabaseServices.BoundingShapeType obj)
        {
            // A switch on an enum compares constant values. C# rejects duplicate case labels, so
            // the source members listed here must have distinct values for this to compile.
            switch (obj)
            {
                case Civil.DatabaseServices.BoundingShapeType.AllowOpenLoops:
                    return CivBoundingShapeType.AllowOpenLoops;
                case Civil.DatabaseServices.BoundingShapeType.StrictLoopOnly:
                    return CivBoundingShapeType.StrictLoopOnly;
                case Civil.DatabaseServices.BoundingShapeType.Rectangle:
                    return CivBoundingShapeType.Rectangle;
                case Civil.DatabaseServices.BoundingShapeType.Circle:
                    return CivBoundingShapeType.Circle;
            }

            // This fallback is the only path that yields None here, because no case returns None.
            // For example, (BoundingShapeType)999 matches no case when no listed member has that
            // value, and ends up here.
            return CivBoundingShapeType.None;
        }


        /// <summary>
        /// Maps the part cross-section types by name. None is both an explicit case and the
        /// fallback, so a None result does not tell the caller whether the input really was None or
        /// was simply not matched.
        /// </summary>
        public static CivPartType Civilize(this Civil.DatabaseServices.PartType obj)
        {
            switch (obj)
            {
                // This explicit None case gives the same result as the fallback below. Removing it
                // would change nothing, and keeping it documents that None is an expected input
                // and not an unmatched one.
                case Civil.DatabaseServices.PartType.None:
                    return CivPartType.None;
                case Civil.DatabaseServices.PartType.Circular:
                    return CivPartType.Circular;
                case Civil.DatabaseServices.PartType.HorizontalOval:
                    return CivPartType.HorizontalOval;
                case Civil.DatabaseServices.PartType.VerticalOval:
                    return CivPartType.VerticalOval;
                case Civil.DatabaseServices.PartType.Rectangular:
                    return CivPartType.Rectangular;
                case Civil.DatabaseServices.PartType.Vault:
                    return CivPartType.Vault;
                case Civil.DatabaseServices.PartType.Egg:
                    return CivPartType.Egg;
                case Civil.DatabaseServices.PartType.HorizontalEllipse:
                    return CivPartType.HorizontalEllipse;
                case Civil.DatabaseServices.PartType.VerticalEllipse:
                    return CivPartType.VerticalEllipse;
                // RedundantIntersection is carried across as its own value and is not folded into
                // None. Callers that filter parts can therefore still see it after conversion.
                case Civil.DatabaseServices.PartType.RedundantIntersection:
                    return CivPartType.RedundantIntersection;
            }
            // Unmatched part types land here as None, which is also the result for a real None
            // input, as noted above.
            return CivPartType.None;
        }

        /// <summary>
        /// Converts the hold-on-resize choice among slope, elevation difference and diameter.
        /// Anything else, including a value added to the source enum later without a case here,
        /// becomes Unknown instead of throwing.
        /// </summary>
        public static CivHoldOnResizeType Civilize(this Civil.DatabaseServices.HoldOnResizeType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.HoldOnResizeType.Slope:
                    return CivHoldOnResizeType.Slope;
                case Civil.DatabaseServices.HoldOnResizeType.ElevationDifference:
                    return CivHoldOnResizeType.ElevationDifference;
                case Civil.DatabaseServices.HoldOnResizeType.Diameter:
                    return CivHoldOnResizeType.Diameter;
            }
            return CivHoldOnResizeType.Unknown;
        }

        /// <summary>
        /// Maps pipe sub-entity kinds by name. The cases are listed alphabetically and not in
        /// declaration order, which makes no difference because switch matching does not depend on
        /// the order of the cases.
        /// </summary>
        public static CivPipeSubEntityType Civilize(this Civil.DatabaseServices.PipeSubEntityType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.PipeSubEntityType.Curve:
                    return CivPipeSubEntityType.Curve;
                case Civil.DatabaseServices.PipeSubEntityType.Entire:
                    return CivPipeSubEntityType.Entire;
                case Civil.DatabaseServices.PipeSubEntityType.Line:
                    return CivPipeSubEntityType.Line;
                case Civil.DatabaseServices.PipeSubEntityType.Structure:
                    return CivPipeSubEntityType.Structure;
            }
            return CivPipeSubEntityType.Unknown;
        }
        /// <summary>
        /// Maps the three flow directions by name. Unmatched values give Unknown, which the target
        /// enum keeps separate from Dynamic. A caller that treats every non-Forward value as
        /// Backward would therefore handle Unknown as well.
        /// </summary>
        public static CivFlowDirectionType Civilize(this Civil.DatabaseServices.FlowDirectionType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.FlowDirectionType.Backward:
                    return CivFlowDirectionType.Backward;
                case Civil.DatabaseServices.FlowDirectionType.Dynamic:
                    return CivFlowDirectionType.Dynamic;
                case Civil.DatabaseServices.FlowDirectionType.Forward:
                    return CivFlowDirectionType.Forward;
            }
            return CivFlowDirectionType.Unknown;
        }
        /// <summary>
        /// Converts how a flow direction is determined. None is a real input that maps to None,
        /// while an unmatched value maps to Unknown, so here the two outcomes can be told apart,
        /// unlike in the PartType conversion.
        /// </summary>
        public static CivFlowDirectionMethodType Civilize(this Civil.DatabaseServices.FlowDirectionMethodType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.FlowDirectionMethodType.Inverts:
                    return CivFlowDirectionMethodType.Inverts;
                case Civil.DatabaseServices.FlowDirectionMethodType.None:
                    return CivFlowDirectionMethodType.None;
                case Civil.DatabaseServices.FlowDirectionMethodType.Loop:
                    return CivFlowDirectionMethodType.Loop;
                case Civil.DatabaseServices.FlowDirectionMethodType.DatumElevation:
                    return CivFlowDirectionMethodType.DatumElevation;
            }
            return CivFlowDirectionMethodType.Unknown;
        }

        /// <summary>
        /// Maps swept-shape types by name, including the two user-defined variants. The target enum
        /// must declare every one of these member names, or the method will not compile.
        /// </summary>
        public static CivSweptShapeType Civilize(this Civil.DatabaseServices.SweptShapeType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.SweptShapeType.EccentricConic:
                    return CivSweptShapeType.EccentricConic;
                case Civil.DatabaseServices.SweptShapeType.Conic:
                    return CivSweptShapeType.Conic;
                case Civil.DatabaseServices.SweptShapeType.Circle:
                    return CivSweptShapeType.Circle;
                case Civil.DatabaseServices.SweptShapeType.UserDefined:
                    return CivSweptShapeType.UserDefined;
                case Civil.DatabaseServices.SweptShapeType.Parabola:
                    return CivSweptShapeType.Parabola;
                case Civil.DatabaseServices.SweptShapeType.EdgeOffset:
                    return CivSweptShapeType.EdgeOffset;
                case Civil.DatabaseServices.SweptShapeType.UserDefinedOffset:
                    return CivSweptShapeType.UserDefinedOffset;
            }
            return CivSweptShapeType.Unknown;
        }

        /// <summary>
        /// Maps alignment kinds by name, including Rail. Any kind without a case, such as one added
        /// to the source enum later, becomes Unknown, so consumers should handle Unknown and not
        /// assume the result is always one of the five listed kinds.
        /// </summary>
        public static CivAlignmentType Civilize(this Civil.DatabaseServices.AlignmentType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentType.Centerline:
                    return CivAlignmentType.Centerline;
                case Civil.DatabaseServices.AlignmentType.CurbReturn:
                    return CivAlignmentType.CurbReturn;
                case Civil.DatabaseServices.AlignmentType.Offset:
                    return CivAlignmentType.Offset;
                case Civil.DatabaseServices.AlignmentType.Miscellaneous:
                    return CivAlignmentType.Miscellaneous;
                case Civil.DatabaseServices.AlignmentType.Rail:
                    return CivAlignmentType.Rail;
            }
            return CivAlignmentType.Unknown;
        }


        /// <summary>
        /// Converts the creation mode among auto-detect, geometry only and stationing only.
        /// Unmatched values give Unknown.
        /// </summary>
        public static CivAlignmentCreationType Civilize(this Civil.DatabaseServices.AlignmentCreationType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentCreationType.AutoDetect:
                    return CivAlignmentCreationType.AutoDetect;
                case Civil.DatabaseServices.AlignmentCreationType.GeometryOnly:
                    return CivAlignmentCreationType.GeometryOnly;
                case Civil.DatabaseServices.AlignmentCreationType.StationingOnly:
                    return CivAlignmentCreationType.StationingOnly;
            }
            return CivAlignmentCreationType.Unknown;
        }

        /// <summary>
        /// The receiver type here is written without the Civil.DatabaseServices qualifier, so the
        /// compiler resolves it through the namespace and using lookup of this file. If a second
        /// type of the same name became visible, this call site would become ambiguous or bind to
        /// the wrong enum.
        /// </summary>
        public static CivAlignmentUpdateModeType Civilize(this AlignmentUpdateModeType obj)
        {
            switch (obj)
            {
                case AlignmentUpdateModeType.Dynamic:
                    return CivAlignmentUpdateModeType.Dynamic;
                case AlignmentUpdateModeType.Lock:
                    return CivAlignmentUpdateModeType.Lock;
            }
            return CivAlignmentUpdateModeType.Unknown;
        }
        /// <summary>
        /// Maps lock direction by name, with None as a real input kept separate from the Unknown
        /// fallback. Like the update-mode conversion, the receiver type is named without a
        /// namespace qualifier.
        /// </summary>
        public static CivAlignmentLockModeType Civilize(this AlignmentLockModeType obj)
        {
            switch (obj)
            {
                case AlignmentLockModeType.None:
                    return CivAlignmentLockModeType.None;
                case AlignmentLockModeType.MineToYours:
                    return CivAlignmentLockModeType.MineToYours;
                case AlignmentLockModeType.YoursToMine:
                    return CivAlignmentLockModeType.YoursToMine;
            }
            return CivAlignmentLockModeType.Unknown;
        }



        /// <summary>
        /// Maps the geometry generation modes by name. Unknown appears both as an explicit case and
        /// as the fallback, so every path that does not match the first three cases returns
        /// Unknown.
        /// </summary>
        public static CivSubassemblyGeometryGenerateMode Civilize(this Civil.DatabaseServices.SubassemblyGeometryGenerateMode obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.SubassemblyGeometryGenerateMode.Connected:
                    return CivSubassemblyGeometryGenerateMode.Connected;
                case Civil.DatabaseServices.SubassemblyGeometryGenerateMode.Disconnected:
                    return CivSubassemblyGeometryGenerateMode.Disconnected;
                case Civil.DatabaseServices.SubassemblyGeometryGenerateMode.ConnectedSurfacesExcept:
                    return CivSubassemblyGeometryGenerateMode.ConnectedSurfacesExcept;
                // Listing Unknown explicitly gives the same result as the fallback, which keeps
                // Unknown-to-Unknown intact even if the fallback value is changed later.
                case Civil.DatabaseServices.SubassemblyGeometryGenerateMode.Unknown:
                    return CivSubassemblyGeometryGenerateMode.Unknown;
            }
            return CivSubassemblyGeometryGenerateMode.Unknown;
        }

        /// <summary>
        /// Maps baseline kinds among corridor, width parameters and wall. Like the bounding-shape
        /// conversion, the fallback is None and not Unknown, and no case returns None, so None here
        /// always means the input was unmatched.
        /// </summary>
        public static CivCorridorBaselineType Civilize(this Civil.DatabaseServices.CorridorBaselineType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.CorridorBaselineType.Corridor:
                    return CivCorridorBaselineType.Corridor;
                case Civil.DatabaseServices.CorridorBaselineType.WidthParameters:
                    return CivCorridorBaselineType.WidthParameters;
                case Civil.DatabaseServices.CorridorBaselineType.Wall:
                    return CivCorridorBaselineType.Wall;
            }
            return CivCorridorBaselineType.None;
        }

        /// <summary>
        /// Maps a left or right side by name. Any other value, including one with no named member,
        /// gives Unknown, so a caller cannot assume the result is always Left or Right.
        /// </summary>
        public static CivEntitySideType Civilize(this EntitySideType obj)
        {
            switch (obj)
            {
                case EntitySideType.Left:
                    return CivEntitySideType.Left;
                case EntitySideType.Right:
                    return CivEntitySideType.Right;
            }
            return CivEntitySideType.Unknown;
        }

        /// <summary>
        /// Maps profile kinds by name. FG and EG are kept as members of their own beside Finished
        /// and Existing, and are not merged into them, so a value converted here keeps the
        /// distinction the source made.
        /// </summary>
        public static CivProfileType Civilize(this Civil.DatabaseServices.ProfileType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.ProfileType.FG:
                    return CivProfileType.FG;
                case Civil.DatabaseServices.ProfileType.EG:
                    return CivProfileType.EG;
                case Civil.DatabaseServices.ProfileType.Design:
                    return CivProfileType.Design;
                case Civil.DatabaseServices.ProfileType.Existing:
                    return CivProfileType.Existing;
                case Civil.DatabaseServices.ProfileType.Finished:
                    return CivProfileType.Finished;
                case Civil.DatabaseServices.ProfileType.TopFinished:
                    return CivProfileType.TopFinished;
                case Civil.DatabaseServices.ProfileType.BottomFinished:
                    return CivProfileType.BottomFinished;
            }
            return CivProfileType.Unknown;
        }
        /// <summary>
        /// Maps the profile update mode, dynamic or locked, by name. It has the same shape as the
        /// alignment update-mode conversion but works on a separate pair of enum types, so the two
        /// cannot be substituted for each other.
        /// </summary>
        public static CivProfileUpdateType Civilize(this Civil.DatabaseServices.ProfileUpdateType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.ProfileUpdateType.Dynamic:
                    return CivProfileUpdateType.Dynamic;
                case Civil.DatabaseServices.ProfileUpdateType.Lock:
                    return CivProfileUpdateType.Lock;
            }
            return CivProfileUpdateType.Unknown;
        }

        /// <summary>
        /// Maps alignment entity layouts by name, from a single line, arc or spiral up to compound
        /// spiral-curve sequences and MultipleSegments. Every layout needs a matching target member
        /// with the identical name. A source layout with no case here comes back as Unknown and is
        /// not approximated by a similar layout.
        /// </summary>
        public static CivAlignmentEntityType Civilize(this Civil.DatabaseServices.AlignmentEntityType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentEntityType.Line:
                    return CivAlignmentEntityType.Line;
                case Civil.DatabaseServices.AlignmentEntityType.Arc:
                    return CivAlignmentEntityType.Arc;
                case Civil.DatabaseServices.AlignmentEntityType.Spiral:
                    return CivAlignmentEntityType.Spiral;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralCurveSpiral:
                    return CivAlignmentEntityType.SpiralCurveSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralLineSpiral:
                    return CivAlignmentEntityType.SpiralLineSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralLine:
                    return CivAlignmentEntityType.SpiralLine;
                case Civil.DatabaseServices.AlignmentEntityType.LineSpiral:
                    return CivAlignmentEntityType.LineSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralCurve:
                    return CivAlignmentEntityType.SpiralCurve;
                case Civil.DatabaseServices.AlignmentEntityType.CurveSpiral:
                    return CivAlignmentEntityType.CurveSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralSpiralCurveSpiralSpiral:
                    return CivAlignmentEntityType.SpiralSpiralCurveSpiralSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.MultipleSegments:
                    return CivAlignmentEntityType.MultipleSegments;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralCurveSpiralCurveSpiral:
                    return CivAlignmentEntityType.SpiralCurveSpiralCurveSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralCurveSpiralSpiralCurveSpiral:
                    return CivAlignmentEntityType.SpiralCurveSpiralSpiralCurveSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralSpiral:
                    return CivAlignmentEntityType.SpiralSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.SpiralSpiralCurve:
                    return CivAlignmentEntityType.SpiralSpiralCurve;
                case Civil.DatabaseServices.AlignmentEntityType.CurveSpiralSpiral:
                    return CivAlignmentEntityType.CurveSpiralSpiral;
                case Civil.DatabaseServices.AlignmentEntityType.CurveLineCurve:
                    return CivAlignmentEntityType.CurveLineCurve;
                case Civil.DatabaseServices.AlignmentEntityType.CurveReverseCurve:
                    return CivAlignmentEntityType.CurveReverseCurve;
                case Civil.DatabaseServices.AlignmentEntityType.CurveCurveReverseCurve:
                    return CivAlignmentEntityType.CurveCurveReverseCurve;
            }
            return CivAlignmentEntityType.Unknown;
        }
        /// <summary>
        /// Maps a single sub-entity kind, arc, line or spiral. This is separate from the
        /// entity-layout conversion above because sub-entities use their own enum types on both
        /// sides.
        /// </summary>
        public static CivAlignmentSubEntityType Civilize(this Civil.DatabaseServices.AlignmentSubEntityType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentSubEntityType.Arc:
                    return CivAlignmentSubEntityType.Arc;
                case Civil.DatabaseServices.AlignmentSubEntityType.Line:
                    return CivAlignmentSubEntityType.Line;
                case Civil.DatabaseServices.AlignmentSubEntityType.Spiral:
                    return CivAlignmentSubEntityType.Spiral;
            }
            return CivAlignmentSubEntityType.Unknown;
        }

        /// <summary>
        /// Maps the constraint that fixes an alignment entity. None is a real input mapped to None,
        /// kept apart from the Unknown fallback.
        /// </summary>
        public static CivAlignmentEntityConstraintType Civilize(this Civil.DatabaseServices.AlignmentEntityConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentEntityConstraintType.Direction:
                    return CivAlignmentEntityConstraintType.Direction;
                case Civil.DatabaseServices.AlignmentEntityConstraintType.Length:
                    return CivAlignmentEntityConstraintType.Length;
                case Civil.DatabaseServices.AlignmentEntityConstraintType.None:
                    return CivAlignmentEntityConstraintType.None;
                case Civil.DatabaseServices.AlignmentEntityConstraintType.Radius:
                    return CivAlignmentEntityConstraintType.Radius;
            }
            return CivAlignmentEntityConstraintType.Unknown;
        }

        /// <summary>
        /// The receiver type is named without a qualifier and maps into
        /// CivAlignmentSubEntitySpiralType, so the target name does not mirror the source name.
        /// Unknown is both an explicit case and the fallback, so unmatched and Unknown inputs both
        /// return Unknown.
        /// </summary>
        public static CivAlignmentSubEntitySpiralType Civilize(this SpiralType obj)
        {
            switch (obj)
            {
                case SpiralType.Clothoid:
                    return CivAlignmentSubEntitySpiralType.Clothoid;
                case SpiralType.Bloss:
                    return CivAlignmentSubEntitySpiralType.Bloss;
                case SpiralType.Cubic:
                    return CivAlignmentSubEntitySpiralType.Cubic;
                case SpiralType.BiQuadratic:
                    return CivAlignmentSubEntitySpiralType.BiQuadratic;
                case SpiralType.Sinusoid:
                    return CivAlignmentSubEntitySpiralType.Sinusoid;
                case SpiralType.Viennese:
                    return CivAlignmentSubEntitySpiralType.Viennese;
                case SpiralType.Unknown:
                    return CivAlignmentSubEntitySpiralType.Unknown;
            }
            return CivAlignmentSubEntitySpiralType.Unknown;
        }
        /// <summary>
        /// Maps spiral direction, outward or inward, into a target type whose name adds the
        /// AlignmentSubEntity prefix. Unmatched values give Unknown.
        /// </summary>
        public static CivAlignmentSubEntitySpiralDirectionType Civilize(this Civil.DatabaseServices.SpiralDirectionType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.SpiralDirectionType.Outward:
                    return CivAlignmentSubEntitySpiralDirectionType.Outward;
                case Civil.DatabaseServices.SpiralDirectionType.Inward:
                    return CivAlignmentSubEntitySpiralDirectionType.Inward;
            }
            return CivAlignmentSubEntitySpiralDirectionType.Unknown;
        }
        /// <summary>
        /// Converts the spiral-curve grouping, spiral-curve-spiral or spiral-spiral. Any other
        /// value gives Unknown.
        /// </summary>
        public static CivAlignmentSubEntitySpiralCurveType Civilize(this Civil.DatabaseServices.SpiralCurveType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.SpiralCurveType.SpiralCurveSpiral:
                    return CivAlignmentSubEntitySpiralCurveType.SpiralCurveSpiral;
                case Civil.DatabaseServices.SpiralCurveType.SpiralSpiral:
                    return CivAlignmentSubEntitySpiralCurveType.SpiralSpiral;
            }
            return CivAlignmentSubEntitySpiralCurveType.Unknown;
        }

        /// <summary>
        /// Maps the vertical curve shape, crest or sag, into a target type whose name adds the
        /// ProfileEntity prefix. Unmatched values give Unknown.
        /// </summary>
        public static CivProfileEntityVerticalCurveType Civilize(this Civil.DatabaseServices.VerticalCurveType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.VerticalCurveType.Crest:
                    return CivProfileEntityVerticalCurveType.Crest;
                case Civil.DatabaseServices.VerticalCurveType.Sag:
                    return CivProfileEntityVerticalCurveType.Sag;
            }
            return CivProfileEntityVerticalCurveType.Unknown;
        }
        /// <summary>
        /// Maps profile entity constraints by name. None is a real input kept apart from the
        /// Unknown fallback, matching the pattern of the alignment entity constraint conversion.
        /// </summary>
        public static CivProfileEntityConstraintType Civilize(this Civil.DatabaseServices.ProfileEntityConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.ProfileEntityConstraintType.Elevation:
                    return CivProfileEntityConstraintType.Elevation;
                case Civil.DatabaseServices.ProfileEntityConstraintType.Length:
                    return CivProfileEntityConstraintType.Length;
                case Civil.DatabaseServices.ProfileEntityConstraintType.None:
                    return CivProfileEntityConstraintType.None;
                case Civil.DatabaseServices.ProfileEntityConstraintType.Radius:
                    return CivProfileEntityConstraintType.Radius;
            }
            return CivProfileEntityConstraintType.Unknown;
        }
        /// <summary>
        /// Maps vertical constraint codes into the ProfileEntity-prefixed target type. The member
        /// names, including the letter-and-number suffixes, are copied exactly, and each target
        /// member must carry the same spelling.
        /// </summary>
        public static CivProfileEntityVerticalConstraintType Civilize(this Civil.DatabaseServices.EntityVerticalConstraintType obj)
        {
            switch (obj)
            {
                // The cases are not grouped by curve family, so when adding a member, check the
                // whole list for an existing case first, because a duplicate label does not
                // compile.
                case Civil.DatabaseServices.EntityVerticalConstraintType.CircularCurveB16:
                    return CivProfileEntityVerticalConstraintType.CircularCurveB16;
                case Civil.DatabaseServices.EntityVerticalConstraintType.VerticalCurveA11:
                    return CivProfileEntityVerticalConstraintType.VerticalCurveA11;
                case Civil.DatabaseServices.EntityVerticalConstraintType.VerticalCurveA21:
                    return CivProfileEntityVerticalConstraintType.VerticalCurveA21;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CompoundCurveA11B16:
                    return CivProfileEntityVerticalConstraintType.CompoundCurveA11B16;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CircularCurveC16:
                    return CivProfileEntityVerticalConstraintType.CircularCurveC16;
                case Civil.DatabaseServices.EntityVerticalConstraintType.ParabolicCurvePvi:
                    return CivProfileEntityVerticalConstraintType.ParabolicCurvePvi;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CircularCurveZero:
                    return CivProfileEntityVerticalConstraintType.CircularCurveZero;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CircularCurveB11:
                    return CivProfileEntityVerticalConstraintType.CircularCurveB11;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CompoundCurveA16B21:
                    return CivProfileEntityVerticalConstraintType.CompoundCurveA16B21;
                case Civil.DatabaseServices.EntityVerticalConstraintType.LineTangentC21:
                    return CivProfileEntityVerticalConstraintType.LineTangentC21;
                case Civil.DatabaseServices.EntityVerticalConstraintType.ParabolicCurveMin:
                    return CivProfileEntityVerticalConstraintType.ParabolicCurveMin;
                case Civil.DatabaseServices.EntityVerticalConstraintType.ParabolicCurveMax:
                    return CivProfileEntityVerticalConstraintType.ParabolicCurveMax;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CompoundCurveA11A21:
                    return CivProfileEntityVerticalConstraintType.CompoundCurveA11A21;
                case Civil.DatabaseServices.EntityVerticalConstraintType.ParabolicCurveZero:
                    return CivProfileEntityVerticalConstraintType.ParabolicCurveZero;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CircularCurveB21:
                    return CivProfileEntityVerticalConstraintType.CircularCurveB21;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CompoundCurveB16C16:
                    return CivProfileEntityVerticalConstraintType.CompoundCurveB16C16;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CircularCurveA11:
                    return CivProfileEntityVerticalConstraintType.CircularCurveA11;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CircularCurveA21:
                    return CivProfileEntityVerticalConstraintType.CircularCurveA21;
                case Civil.DatabaseServices.EntityVerticalConstraintType.CompoundCurveB11B21:
                    return CivProfileEntityVerticalConstraintType.CompoundCurveB11B21;
            }
            // A vertical constraint code without a case returns Unknown, so a caller never
            // receives a neighbouring code in its place.
            return CivProfileEntityVerticalConstraintType.Unknown;
        }

        /// <summary>
        /// Maps line constraints by their two-letter codes, with None as a real input and Unknown
        /// for anything unmatched. The codes are passed across exactly as they are named.
        /// </summary>
        public static CivAlignmentEntityLineConstraintType Civilize(this Civil.DatabaseServices.AlignmentLineConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentLineConstraintType.None:
                    return CivAlignmentEntityLineConstraintType.None;
                case Civil.DatabaseServices.AlignmentLineConstraintType.EE:
                    return CivAlignmentEntityLineConstraintType.EE;
                case Civil.DatabaseServices.AlignmentLineConstraintType.SE:
                    return CivAlignmentEntityLineConstraintType.SE;
                case Civil.DatabaseServices.AlignmentLineConstraintType.SS:
                    return CivAlignmentEntityLineConstraintType.SS;
                case Civil.DatabaseServices.AlignmentLineConstraintType.ES:
                    return CivAlignmentEntityLineConstraintType.ES;
            }
            return CivAlignmentEntityLineConstraintType.Unknown;
        }
        /// <summary>
        /// Maps arc constraint combinations, including the underscore-joined pairs, by exact name.
        /// Each pair keeps its order, so End_Start is a different member from any Start-first
        /// combination and would need its own case.
        /// </summary>
        public static CivAlignmentEntityArcConstraintType Civilize(this Civil.DatabaseServices.AlignmentArcConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentArcConstraintType.End:
                    return CivAlignmentEntityArcConstraintType.End;
                case Civil.DatabaseServices.AlignmentArcConstraintType.Start:
                    return CivAlignmentEntityArcConstraintType.Start;
                case Civil.DatabaseServices.AlignmentArcConstraintType.Center:
                    return CivAlignmentEntityArcConstraintType.Center;
                case Civil.DatabaseServices.AlignmentArcConstraintType.PIRad:
                    return CivAlignmentEntityArcConstraintType.PIRad;
                case Civil.DatabaseServices.AlignmentArcConstraintType.End_Start:
                    return CivAlignmentEntityArcConstraintType.End_Start;
                case Civil.DatabaseServices.AlignmentArcConstraintType.End_PIRad:
                    return CivAlignmentEntityArcConstraintType.End_PIRad;
                case Civil.DatabaseServices.AlignmentArcConstraintType.End_Center:
                    return CivAlignmentEntityArcConstraintType.End_Center;
                case Civil.DatabaseServices.AlignmentArcConstraintType.Start_Center:
                    return CivAlignmentEntityArcConstraintType.Start_Center;
                case Civil.DatabaseServices.AlignmentArcConstraintType.Start_PIRad:
                    return CivAlignmentEntityArcConstraintType.Start_PIRad;
                case Civil.DatabaseServices.AlignmentArcConstraintType.Center_PIRad:
                    return CivAlignmentEntityArcConstraintType.Center_PIRad;
                case Civil.DatabaseServices.AlignmentArcConstraintType.Circumference:
                    return CivAlignmentEntityArcConstraintType.Circumference;
            }
            return CivAlignmentEntityArcConstraintType.Unknown;
        }
        /// <summary>
        /// Maps spiral constraints, curve length or parameter. Any other value becomes Unknown.
        /// </summary>
        public static CivAlignmentEntitySpiralConstraintType Civilize(this Civil.DatabaseServices.AlignmentSpiralConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentSpiralConstraintType.SpiralCurveLength:
                    return CivAlignmentEntitySpiralConstraintType.SpiralCurveLength;
                case Civil.DatabaseServices.AlignmentSpiralConstraintType.Parameter:
                    return CivAlignmentEntitySpiralConstraintType.Parameter;
            }
            return CivAlignmentEntitySpiralConstraintType.Unknown;
        }
        /// <summary>
        /// Maps spiral-curve-spiral constraint codes by exact name. The SE-led group and the EE-led
        /// group are separate members, so swapping the ends of a code would select a different
        /// target member.
        /// </summary>
        public static CivAlignmentEntitySCSConstraintType Civilize(this Civil.DatabaseServices.AlignmentSCSConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_SE_PIRad_EE:
                    return CivAlignmentEntitySCSConstraintType.Scs_SE_PIRad_EE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_SE_CenterRad_EE:
                    return CivAlignmentEntitySCSConstraintType.Scs_SE_CenterRad_EE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_SE_StartDir_EE:
                    return CivAlignmentEntitySCSConstraintType.Scs_SE_StartDir_EE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_SE_EndDir_EE:
                    return CivAlignmentEntitySCSConstraintType.Scs_SE_EndDir_EE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_SE_Parameter_EE:
                    return CivAlignmentEntitySCSConstraintType.Scs_SE_Parameter_EE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_EE_CurveLength_SE:
                    return CivAlignmentEntitySCSConstraintType.Scs_EE_CurveLength_SE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_EE_Spiral1Length_SE:
                    return CivAlignmentEntitySCSConstraintType.Scs_EE_Spiral1Length_SE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_EE_Spiral2Length_SE:
                    return CivAlignmentEntitySCSConstraintType.Scs_EE_Spiral2Length_SE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_EE_Parameter_SE:
                    return CivAlignmentEntitySCSConstraintType.Scs_EE_Parameter_SE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_EE_StartDir_SE:
                    return CivAlignmentEntitySCSConstraintType.Scs_EE_StartDir_SE;
                case Civil.DatabaseServices.AlignmentSCSConstraintType.Scs_EE_EndDir_SE:
                    return CivAlignmentEntitySCSConstraintType.Scs_EE_EndDir_SE;
            }
            return CivAlignmentEntitySCSConstraintType.Unknown;
        }
        /// <summary>
        /// Maps compound spiral-curve constraint codes by exact name. Each target member must use
        /// the same spelling, including the mixed underscore placement such as
        /// SCS_1SCS_2_CurveLength_SE next to SCS_1_SCS_2_Dir_StartDir_SE, because a mismatch will
        /// not compile.
        /// </summary>
        public static CivAlignmentEntitySCSCSConstraintType Civilize(this Civil.DatabaseServices.AlignmentSCSCSConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_EE_StartDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_EE_StartDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_EE_EndDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_EE_EndDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_EE_Parameter_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_EE_Parameter_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_EE_Spiral2Length_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_EE_Spiral2Length_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_2_EE_StartDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_2_EE_StartDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_2_EE_EndDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_2_EE_EndDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_2_EE_Parameter_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_2_EE_Parameter_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_2_EE_Spiral1Length_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_2_EE_Spiral1Length_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1SCS_2_CurveLength_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1SCS_2_CurveLength_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Dir_StartDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Dir_StartDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Dir_EndDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Dir_EndDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Rad_ArcDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Rad_ArcDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Rad_StartDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Rad_StartDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Rad_EndDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Rad_EndDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Rad_CurveLength_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Rad_CurveLength_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Param_CurveLength_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Param_CurveLength_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Param_StartDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Param_StartDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Param_EndDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Param_EndDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Param_ArcDir_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Param_ArcDir_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Rad_Param_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Rad_Param_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Param_Rad_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Param_Rad_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Len1_Param_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Len1_Param_SE;
                case Civil.DatabaseServices.AlignmentSCSCSConstraintType.SCS_1_SCS_2_Len2_Param_SE:
                    return CivAlignmentEntitySCSCSConstraintType.SCS_1_SCS_2_Len2_Param_SE;
            }
            return CivAlignmentEntitySCSCSConstraintType.Unknown;
        }
        /// <summary>
        /// Maps the four constraint codes for this layout by exact name. Unmatched values give
        /// Unknown.
        /// </summary>
        public static CivAlignmentEntitySCSSCSConstraintType Civilize(this Civil.DatabaseServices.AlignmentSCSSCSConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentSCSSCSConstraintType.SCS_SE_Curve_Param:
                    return CivAlignmentEntitySCSSCSConstraintType.SCS_SE_Curve_Param;
                case Civil.DatabaseServices.AlignmentSCSSCSConstraintType.SCS_SE_Curve_EE:
                    return CivAlignmentEntitySCSSCSConstraintType.SCS_SE_Curve_EE;
                case Civil.DatabaseServices.AlignmentSCSSCSConstraintType.SCS_SE_Curve_StartDir:
                    return CivAlignmentEntitySCSSCSConstraintType.SCS_SE_Curve_StartDir;
                case Civil.DatabaseServices.AlignmentSCSSCSConstraintType.SCS_SE_Curve_EndDir:
                    return CivAlignmentEntitySCSSCSConstraintType.SCS_SE_Curve_EndDir;
            }
            return CivAlignmentEntitySCSSCSConstraintType.Unknown;
        }
        /// <summary>
        /// Maps the four constraint codes for this layout by exact name, in the Ssc-prefixed form
        /// used on both sides. Unmatched values give Unknown.
        /// </summary>
        public static CivAlignmentEntitySSCSSConstraintType Civilize(this Civil.DatabaseServices.AlignmentSSCSSConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentSSCSSConstraintType.Ssc_StartDir_SE:
                    return CivAlignmentEntitySSCSSConstraintType.Ssc_StartDir_SE;
                case Civil.DatabaseServices.AlignmentSSCSSConstraintType.Ssc_CurveLength_SE:
                    return CivAlignmentEntitySSCSSConstraintType.Ssc_CurveLength_SE;
                case Civil.DatabaseServices.AlignmentSSCSSConstraintType.Ssc_CurveRad_SE:
                    return CivAlignmentEntitySSCSSConstraintType.Ssc_CurveRad_SE;
                case Civil.DatabaseServices.AlignmentSSCSSConstraintType.Ssc_Parameter_SE:
                    return CivAlignmentEntitySSCSSConstraintType.Ssc_Parameter_SE;
            }
            return CivAlignmentEntitySSCSSConstraintType.Unknown;
        }
        /// <summary>
        /// Maps spiral-line-spiral constraint codes by exact name, including the upper-case PIRAD,
        /// RAD and CW parts, which must appear with the same case in the target enum.
        /// </summary>
        public static CivAlignmentEntitySTSConstraintType Civilize(this Civil.DatabaseServices.AlignmentSTSConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentSTSConstraintType.Sts_SE_PIRAD_EE:
                    return CivAlignmentEntitySTSConstraintType.Sts_SE_PIRAD_EE;
                case Civil.DatabaseServices.AlignmentSTSConstraintType.Sts_SE_StartDir_EE:
                    return CivAlignmentEntitySTSConstraintType.Sts_SE_StartDir_EE;
                case Civil.DatabaseServices.AlignmentSTSConstraintType.Sts_SE_EndDir_EE:
                    return CivAlignmentEntitySTSConstraintType.Sts_SE_EndDir_EE;
                case Civil.DatabaseServices.AlignmentSTSConstraintType.Sts_RAD_EE_EndDir:
                    return CivAlignmentEntitySTSConstraintType.Sts_RAD_EE_EndDir;
                case Civil.DatabaseServices.AlignmentSTSConstraintType.Sts_RAD_EE_SE:
                    return CivAlignmentEntitySTSConstraintType.Sts_RAD_EE_SE;
                case Civil.DatabaseServices.AlignmentSTSConstraintType.Sts_CW_EE_EndDir:
                    return CivAlignmentEntitySTSConstraintType.Sts_CW_EE_EndDir;
                case Civil.DatabaseServices.AlignmentSTSConstraintType.Sts_CW_EE_Length:
                    return CivAlignmentEntitySTSConstraintType.Sts_CW_EE_Length;
                case Civil.DatabaseServices.AlignmentSTSConstraintType.Sts_CW_SE_EE:
                    return CivAlignmentEntitySTSConstraintType.Sts_CW_SE_EE;
            }
            return CivAlignmentEntitySTSConstraintType.Unknown;
        }
        /// <summary>
        /// Maps the multiple-segment constraints, radius, parameter or length. Any other value
        /// becomes Unknown.
        /// </summary>
        public static CivAlignmentEntityMultipleSegmentsConstraintType Civilize(this Civil.DatabaseServices.AlignmentMultipleSegmentsConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentMultipleSegmentsConstraintType.Multiple_Radius:
                    return CivAlignmentEntityMultipleSegmentsConstraintType.Multiple_Radius;
                case Civil.DatabaseServices.AlignmentMultipleSegmentsConstraintType.Multiple_Parameter:
                    return CivAlignmentEntityMultipleSegmentsConstraintType.Multiple_Parameter;
                case Civil.DatabaseServices.AlignmentMultipleSegmentsConstraintType.Multiple_Length:
                    return CivAlignmentEntityMultipleSegmentsConstraintType.Multiple_Length;
            }
            return CivAlignmentEntityMultipleSegmentsConstraintType.Unknown;
        }
        /// <summary>
        /// Unlike most methods here, this uses a single comparison with no Unknown result.
        /// Ctc_EE_pi maps to itself, and every other value, including one with no named member,
        /// maps to Ctc_SE_ee_pi. For example, a value cast from an integer that no member uses
        /// still returns Ctc_SE_ee_pi.
        /// </summary>
        public static CivAlignmentEntityCTCConstraintType Civilize(this Civil.DatabaseServices.AlignmentCTCConstraintType obj)
        {
            if (obj == Civil.DatabaseServices.AlignmentCTCConstraintType.Ctc_EE_pi)
                return CivAlignmentEntityCTCConstraintType.Ctc_EE_pi;
            // Reached for every input other than Ctc_EE_pi, so this line serves both as the
            // mapping for the second named code and as the catch-all.
            return CivAlignmentEntityCTCConstraintType.Ctc_SE_ee_pi;
        }
        /// <summary>
        /// Maps the two curve-reverse-curve constraint codes by name, with Unknown for anything
        /// else. That differs from the neighbouring CTC and CCRC conversions, which have no Unknown
        /// result.
        /// </summary>
        public static CivAlignmentEntityCRCConstraintType Civilize(this Civil.DatabaseServices.AlignmentCRCConstraintType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.AlignmentCRCConstraintType.Crc_EE_ee_pi:
                    return CivAlignmentEntityCRCConstraintType.Crc_EE_ee_pi;
                case Civil.DatabaseServices.AlignmentCRCConstraintType.Crc_2EE_SE:
                    return CivAlignmentEntityCRCConstraintType.Crc_2EE_SE;
            }
            return CivAlignmentEntityCRCConstraintType.Unknown;
        }
        /// <summary>
        /// Built like the CTC conversion. Ccrc_EE_ee_pi maps to itself, and every other value,
        /// whether named or not, returns Ccrc_SE_ee, so this method never yields an Unknown result.
        /// </summary>
        public static CivAlignmentEntityCCRCConstraintType Civilize(this Civil.DatabaseServices.AlignmentCCRCConstraintType obj)
        {
            if (obj == Civil.DatabaseServices.AlignmentCCRCConstraintType.Ccrc_EE_ee_pi)
                return CivAlignmentEntityCCRCConstraintType.Ccrc_EE_ee_pi;
            return CivAlignmentEntityCCRCConstraintType.Ccrc_SE_ee;
        }

        /// <summary>
        /// Maps the kinds of profile segment, line, circular, tangent-based, parabola and
        /// tangent-tangent, by name. Unmatched values give Unknown.
        /// </summary>
        public static CivProfileEntityType Civilize(this Civil.DatabaseServices.ProfileEntityType obj)
        {
            switch (obj)
            {
                case Civil.DatabaseServices.ProfileEntityType.Line:
                    return CivProfileEntityType.Line;
                case Civil.DatabaseServices.ProfileEntityType.Circular:
                    return CivProfileEntityType.Circular;
                case Civil.DatabaseServices.ProfileEntityType.TangentBased:
                    return CivProfileEntityType.TangentBased;
                case Civil.DatabaseServices.ProfileEntityType.Parabola:
                    return CivProfileEntityType.Parabola;
                case Civil.DatabaseServices.ProfileEntityType.TangentTangent:
                    return CivProfileEntityType.TangentTangent;
            }
            // A profile entity kind without a case becomes Unknown, so consumers should handle it
            // and not assume one of the five listed kinds.
            return CivProfileEntityType.Unknown;
        }
    }
}

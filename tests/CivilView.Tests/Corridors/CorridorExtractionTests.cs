/*
 * Builds host corridor objects in memory (assemblies, subassemblies, links, points, shapes,
 * corridors, baselines, regions, feature lines, and applied and calculated items), converts each
 * through its CreateCivilizedObject extension, and checks the exported values field by field. Each
 * conversion takes a parent, an index and an ExportParameters. The parent passed in becomes the
 * exported item's Parent, so each test builds its tree top down, from corridor to baseline to
 * region and item. The one ExportParameters shared within a test carries the global offset and
 * collects the lookup table that feature-line export fills. Map, Line and Calc build the repeated
 * host fixtures.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;
using HostAssembly = Autodesk.Civil.DatabaseServices.Assembly;
using HostPoint = Autodesk.Civil.DatabaseServices.Point;
using HostShape = Autodesk.Civil.DatabaseServices.Shape;

namespace CivilView.Tests.Corridors
{
	public class CorridorExtractionTests
	{
		/// <summary>
		/// Each host object is converted under the export of the one above it, so the parent chain
		/// runs site, assembly, subassembly, then link, point and shape.
		/// </summary>
		[Fact]
		public void AssemblySubassemblyLinkPointShape_ExportWithTheirCodes()
		{
			var parameters = new ExportParameters();
			var parent = new CivSite();
			var assembly = new HostAssembly { Name = "Road", DisplayName = "Road A", Description = "two lanes", Layer = "C-ASM", Handle = new Handle(0x20), CodeSetStyleName = "All Codes" };
			assembly.OffsetBaselineNames.AddRange(new[] { "OB-L", "OB-R" });
			// The hook target is a throwaway subassembly used only for its ObjectId, whose handle
			// 0x22 comes back as SubassemblyHookToHandle.
			var subassembly = new Subassembly
			{
				Name = "Lane", Handle = new Handle(0x21), SubassemblyHookTo = new Subassembly { Handle = new Handle(0x22) }.ObjectId, HasParentAssembly = true,
				AssemblyId = assembly.ObjectId, CodeSetStyleName = "Lanes", IsDynamic = true, UseEmbeddedProject = true, DefaultLoopInLayoutMode = true,
				DefaultLoopOffsetInLayoutMode = 2.5, AttachedToOffsetAssembly = true, OffsetToAssembly = new Vector2d(3.5, -0.2), OffsetToParentAssembly = new Vector2d(1, 2),
				GeometryGenerator = new SubassemblyGenerator { GeometryGenerateMode = SubassemblyGeometryGenerateMode.Disconnected, MacroOrClassName = "BasicLane", ProjectOrAssemblyName = "Stock.dll" }
			};
			// Two double, one bool and one string parameter give the expected counts 1, 2, 0, 1
			// for bool, double, long and string; no long parameter is added, so that count covers
			// the empty case.
			subassembly.ParamsDouble.Add("Width", 3.5);
			subassembly.ParamsDouble.Add("Slope", -0.02);
			subassembly.ParamsBool.Add("Flip", false);
			subassembly.ParamsString.Add("Side", "Right");
			var link = new Link { IsHidden = true, Codes = new CodeCollection(new[] { "Top", "Pave" }) };
			var point = new HostPoint { IsLoopPoint = true, Index = 4, Station = 12, Offset = 3.5, Elevation = -0.07, Codes = new CodeCollection(new[] { "ETW" }) };
			var shape = new HostShape { IsHidden = true, Index = 2, Codes = new CodeCollection(new[] { "Pave1", "Pave" }) };

			// The assembly gets index 1 and the subassembly and link index 0, while the point gets
			// 1 and the shape 2; only the point's export index differs from its host Index, which
			// lets its check tell the two apart.
			CivAssembly civAssembly = assembly.CreateCivilizedObject(parent, 1, parameters);
			CivSubassembly civSubassembly = subassembly.CreateCivilizedObject(civAssembly, 0, parameters);
			CivSubassemblyLink civLink = link.CreateCivilizedObject(civSubassembly, 0, parameters);
			CivSubassemblyPoint civPoint = point.CreateCivilizedObject(civSubassembly, 1, parameters);
			CivSubassemblyShape civShape = shape.CreateCivilizedObject(civSubassembly, 2, parameters);

			// UniqueHandle is the handle printed in decimal: 0x20 gives "32", and the
			// subassembly's 0x21 gives "33" further down.
			Assert.Equal(new[] { "Road", "Road A", "two lanes", "C-ASM", "32" },
				new[] { civAssembly.Head.Name, civAssembly.Head.DisplayName, civAssembly.Head.Description, civAssembly.Head.LayerName, civAssembly.Head.UniqueHandle });
			Assert.Same(parent, civAssembly.Parent);
			Assert.Equal("All Codes", civAssembly.CodeSetStyleName);
			Assert.Equal(new[] { "OB-L", "OB-R" }, civAssembly.OffsetBaselineNames);

			Assert.Equal("Lane", civSubassembly.Head.Name);
			Assert.Equal("33", civSubassembly.Head.UniqueHandle);
			Assert.Same(civAssembly, civSubassembly.Parent);
			// The array is long because 0x22L widens the int 0x20; the hook handle comes from the
			// hooked subassembly's ObjectId and the assembly handle from AssemblyId.
			Assert.Equal(new[] { 0x22L, 0x20 }, new[] { civSubassembly.SubassemblyHookToHandle, civSubassembly.AssemblyHandle });
			Assert.Equal(new[] { true, true, true, true, true },
				new[] { civSubassembly.HasParentAssembly, civSubassembly.IsDynamic, civSubassembly.UseEmbeddedProject, civSubassembly.DefaultLoopInLayoutMode, civSubassembly.AttachedToOffsetAssembly });
			Assert.Equal(2.5, civSubassembly.DefaultLoopOffsetInLayoutMode);
			Assert.Equal("Lanes", civSubassembly.CodeSetStyleName);
			Assert.Equal(CivSubassemblyGeometryGenerateMode.Disconnected, civSubassembly.GeometryGenerateMode);
			Assert.Equal(new[] { "BasicLane", "Stock.dll" }, new[] { civSubassembly.MacroOrClassName, civSubassembly.ProjectOrAssemblyName });
			Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { civSubassembly.ParamsBoolCount, civSubassembly.ParamsDoubleCount, civSubassembly.ParamsLongCount, civSubassembly.ParamsStringCount });
			// OffsetToParentAssembly (1, 2) is expected under the name OffsetToBaseline, while
			// OffsetToAssembly (3.5, -0.2) keeps its name.
			Assert.Equal(new[] { 3.5, -0.2, 1, 2 }, new[] { civSubassembly.OffsetToAssembly.X, civSubassembly.OffsetToAssembly.Y, civSubassembly.OffsetToBaseline.X, civSubassembly.OffsetToBaseline.Y });

			Assert.Same(civSubassembly, civLink.Parent);
			Assert.True(civLink.IsHidden);
			Assert.Equal(new[] { "Top", "Pave" }, civLink.Codes);

			// Index is the position passed to CreateCivilizedObject (1), while PointIndex is the
			// host point's own Index (4).
			Assert.Equal(1, civPoint.Index);
			// IsHidden was never set on the host point, so false is its default carried through.
			Assert.Equal(new[] { true, false }, new[] { civPoint.IsLoopPoint, civPoint.IsHidden });
			Assert.Equal(4, civPoint.PointIndex);
			// Soe packs station, offset and elevation in that order: 12, 3.5, -0.07.
			Assert.Equal(new Vec3D(12, 3.5, -0.07), civPoint.Soe);
			Assert.Equal(new[] { "ETW" }, civPoint.Codes);

			Assert.Equal(2, civShape.ShapeIndex);
			Assert.True(civShape.IsHidden);
			Assert.Equal(new[] { "Pave1", "Pave" }, civShape.Codes);
			// The host's code collections are given back once read.
			Assert.True(link.Codes.IsDisposed && point.Codes.IsDisposed && shape.Codes.IsDisposed);
		}

		/// <summary>
		/// A corridor with its baselines, feature lines and applied and calculated items is
		/// exported under a global offset of (100, 200, 300). The checks show which values the
		/// offset shifts and which are copied as they are.
		/// </summary>
		[Fact]
		public void Corridor_BaselinesRegionsFeatureLinesAppliedAndCalculatedItems_Export()
		{
			var parameters = new ExportParameters { UseGlobalOffset = true, GlobalOffset = new Vec3D(100, 200, 300) };
			// Main alignment from (1000, 2000) heading east; offset alignment 10 to its south.
			var main = new Alignment { Handle = new Handle(0xA1), StartingStation = 0, EndingStation = 100, StartPoint = new Point2d(1000, 2000) };
			var offset = new Alignment { Handle = new Handle(0xA2), StartingStation = 0, EndingStation = 50, StartPoint = new Point2d(1000, 1990) };
			var corridor = new Corridor
			{
				Name = "Road", Layer = "C-COR", Handle = new Handle(0xC0), IsOutOfDate = true, RebuildAutomatic = true, MaximumTriangleSideLength = 50,
				CodeSetStyleName = "All Codes", Bounds = new Extents3d(new Point3d(990, 1980, 5), new Point3d(1110, 2010, 15))
			};
			ObjectId cid = corridor.ObjectId;
			var etw = new FeatureLineCodeInfo { CodeName = "ETW", IsConnect = true };
			var daylight = new FeatureLineCodeInfo { CodeName = "Daylight", IsConnect = false };
			corridor.FeatureLineCodeInfos.AddRange(new[] { etw, daylight });
			ObjectId asmA = new HostAssembly { Handle = new Handle(0x20) }.ObjectId, asmB = new HostAssembly { Handle = new Handle(0x21) }.ObjectId;
			// Region stations are given out of order and come back sorted as 0, 25, 50, while the
			// additional list keeps its input order 40, 12.5.
			var region1 = new BaselineRegion { AssemblyId = asmA, CorridorId = cid, StartStation = 0, EndStation = 50, Stations = { 50, 0, 25 }, AdditionalStationList = { 40, 12.5 } };
			region1.AppliedAssemblies.Add(new AppliedAssembly { AssemblyId = asmA, CorridorId = cid });
			var region2 = new BaselineRegion { AssemblyId = asmB, CorridorId = cid, StartStation = 50, EndStation = 100 };
			// region2 holds two applied assemblies; with one in region1 and one in the second
			// baseline's region, NumAppliedAssemblies counts 1 + 2 + 1 = 4 across all the
			// corridor's baselines.
			region2.AppliedAssemblies.AddRange(new[] { new AppliedAssembly { AssemblyId = asmB, CorridorId = cid }, new AppliedAssembly { AssemblyId = asmA, CorridorId = cid } });
			var baseline = new Baseline
			{
				AlignmentId = main.ObjectId, CorridorId = cid, ProfileId = new Profile { Handle = new Handle(0xB1) }.ObjectId, StartStation = 0, EndStation = 100,
				BaselineType = CorridorBaselineType.Corridor, Stations = { 75, 0, 50, 25 }, BaselineRegions = { region1, region2 }, NeedsProcessing = true
			};
			// This second baseline is never exported itself; it only adds its one applied assembly
			// to the corridor's count.
			var second = new Baseline { AlignmentId = main.ObjectId };
			second.BaselineRegions.Add(new BaselineRegion { AppliedAssemblies = { new AppliedAssembly() } });
			corridor.Baselines.AddRange(new[] { baseline, second });
			// StationShiftToMainBaseline 2.5 is added to each offset station: 0 gives 2.5, 10
			// gives 12.5, and the end station 20 gives 22.5.
			var offsetBaseline = new OffsetBaseline
			{
				AlignmentId = offset.ObjectId, CorridorId = cid, StartStation = 0, EndStation = 20, BaselineType = CorridorBaselineType.WidthParameters,
				Stations = { 10, 0 }, StationShiftToMainBaseline = 2.5
			};

			// The corridor is the root here, so null is passed as its parent.
			CivCorridor civCorridor = corridor.CreateCivilizedObject(null, 0, parameters);
			CivCorridorBaseline civBaseline = baseline.CreateCivilizedObject(civCorridor, 0, parameters);
			CivCorridorOffsetBaseline civOffsetBaseline = offsetBaseline.CreateCivilizedObject(civBaseline, 0, parameters);
			CivCorridorBaselineRegion civRegion = region1.CreateCivilizedObject(civBaseline, 0, parameters);

			Assert.Equal(new[] { "Road", "C-COR", "192" }, new[] { civCorridor.Head.Name, civCorridor.Head.LayerName, civCorridor.Head.UniqueHandle });
			Assert.Equal(new object[] { true, true, 50.0, "All Codes" },
				new object[] { civCorridor.IsOutOfDate, civCorridor.RebuildAutomatic, civCorridor.MaximumTriangleSideLength, civCorridor.CodeSetStyleName });
			Assert.Equal(new[] { "ETW:True:True", "Daylight:False:True" }, civCorridor.FeaturelineCodeInfo.Select(i => i.Code + ":" + i.IsConnected + ":" + i.IsDrawn));
			Assert.True(civCorridor.HasBaselines);
			Assert.Equal(4, civCorridor.NumAppliedAssemblies);
			// The corridor boundary is the host Bounds copied unchanged, without the global
			// offset, unlike the baseline boundary below.
			Assert.Equal(new Vec3D(990, 1980, 5), civCorridor.Boundary.MinVec3D);
			Assert.Equal(new Vec3D(1110, 2010, 15), civCorridor.Boundary.MaxVec3D);

			// Stations sorted; coordinates (offset), directions and assembly handles at the same index.
			Assert.Same(civCorridor, civBaseline.Parent);
			Assert.Equal(new[] { 0xA1L, 0xC0, 0xB1 }, new[] { civBaseline.AlignmentHandle, civBaseline.CorridorHandle, civBaseline.ProfileHandle });
			Assert.Equal(CivCorridorBaselineType.Corridor, civBaseline.BaselineType);
			// IsProcessed is the negation of NeedsProcessing: the baseline sets it to true and
			// exports false, while region1 leaves it at its default and exports true.
			Assert.Equal(new[] { false, true }, new[] { civBaseline.IsProcessed, civRegion.IsProcessed });
			Assert.Equal(new[] { 0.0, 25, 50, 75 }, civBaseline.Stations);
			// X is the start 1000 plus the station plus the offset 100, e.g. station 25 gives
			// 1125; Y is 2000 + 200 = 2200.
			Assert.Equal(new[] { 1100.0, 1125, 1150, 1175 }, civBaseline.Coordinates.Select(p => p.X));
			// Z stays 0 although the global offset has Z 300, so only the plan part of the offset
			// moves baseline coordinates.
			Assert.All(civBaseline.Coordinates, p => Assert.Equal(new[] { 2200.0, 0 }, new[] { p.Y, p.Z }));
			Assert.All(civBaseline.Directions, d => Assert.True(Vec3D.ApproxEqual(new Vec3D(1, 0, 0), d, 1e-9)));
			Assert.Equal(4, civBaseline.Directions.Count);
			// Each sorted station takes the assembly of the region holding it: 0, 25 and 50 fall
			// in region1 (0x20) and 75 in region2 (0x21). Station 50, shared by both regions, goes
			// to region1.
			Assert.Equal(new long[] { 0x20, 0x20, 0x20, 0x21 }, civBaseline.AssemblyHandles);
			// The baseline boundary spans its shifted coordinates, so min and max differ only in
			// X.
			Assert.Equal(new Vec3D(1100, 2200, 0), civBaseline.Boundary.MinVec3D);
			Assert.Equal(new Vec3D(1175, 2200, 0), civBaseline.Boundary.MaxVec3D);

			Assert.Equal(0xA2, civOffsetBaseline.AlignmentHandle);
			Assert.Equal(CivCorridorBaselineType.WidthParameters, civOffsetBaseline.BaselineType);
			Assert.Equal(new[] { 0.0, 10 }, civOffsetBaseline.Stations);
			Assert.Equal(new Dictionary<double, double> { { 0, 2.5 }, { 10, 12.5 } }, civOffsetBaseline.StationOnMain);
			Assert.Equal(new[] { 2.5, 22.5 }, new[] { civOffsetBaseline.StartStationOnMain, civOffsetBaseline.EndStationOnMain });
			// The offset alignment starts at (1000, 1990), so station 10 plus the plan offset
			// gives (1110, 2190).
			Assert.Equal(new[] { new Vec3D(1100, 2190, 0), new Vec3D(1110, 2190, 0) }, civOffsetBaseline.Coordinates);
			Assert.Equal(2, civOffsetBaseline.Directions.Count);

			Assert.Equal(new object[] { 0x20L, 0xC0L, 0.0, 50.0 }, new object[] { civRegion.AssemblyHandle, civRegion.CorridorHandle, civRegion.StartStation, civRegion.EndStation });
			Assert.Equal(new[] { 0.0, 25, 50 }, civRegion.Stations);
			Assert.Equal(new[] { 40, 12.5 }, civRegion.AdditionalStations);

			// Feature lines of the main and of the offset baseline.
			var mainLines = new BaselineFeatureLines { CorridorId = cid, IsMainBaseline = true };
			// The main baseline gets two ETW lines and one Daylight line, and the offset baseline
			// one ETW line; each Line runs from station 0 to 25.
			mainLines.FeatureLineCollectionMap.Add(Map(cid, etw, Line(cid, "ETW", 1996, 10), Line(cid, "ETW", 2004, 10)));
			mainLines.FeatureLineCollectionMap.Add(Map(cid, daylight, Line(cid, "Daylight", 1985, 5)));
			var offsetLines = new BaselineFeatureLines { CorridorId = cid, IsMainBaseline = false, OffsetAlignmentId = offset.ObjectId };
			offsetLines.FeatureLineCollectionMap.Add(Map(cid, etw, Line(cid, "ETW", 1986, 9)));
			var civMainLines = new CivFeaturelineCollection();
			var civOffsetLines = new CivFeaturelineCollection();

			// The export fills the collection passed in and returns that same instance.
			Assert.Same(civMainLines, mainLines.CreateCivilizedObject(civMainLines, civBaseline, 3, parameters));
			Assert.Same(civOffsetLines, offsetLines.CreateCivilizedObject(civOffsetLines, civOffsetBaseline, 4, parameters));

			// OffsetAlignmentHandle is 0 for the main collection, which sets no OffsetAlignmentId,
			// and 0xA2 for the offset one.
			Assert.Equal(new object[] { civBaseline, 3, 0xC0L, true, 0L }, new object[] { civMainLines.Parent, civMainLines.Index, civMainLines.CorridorHandle, civMainLines.IsMainBaseline, civMainLines.OffsetAlignmentHandle });
			Assert.Equal(new object[] { civOffsetBaseline, 4, 0xC0L, false, 0xA2L }, new object[] { civOffsetLines.Parent, civOffsetLines.Index, civOffsetLines.CorridorHandle, civOffsetLines.IsMainBaseline, civOffsetLines.OffsetAlignmentHandle });
			// Maps are numbered 0 and 1 in the order they were added. Their code info carries
			// IsConnected from the host's IsConnect, with IsDrawn true for both.
			Assert.Equal(new[] { "0:ETW:True:True:2", "1:Daylight:False:True:1" }, civMainLines.Maps.Select(m => m.Index + ":" + m.CodeInfo.Code + ":" + m.CodeInfo.IsConnected + ":" + m.CodeInfo.IsDrawn + ":" + m.Featurelines.Count));
			Assert.Equal(new[] { "0:ETW:True:True:1" }, civOffsetLines.Maps.Select(m => m.Index + ":" + m.CodeInfo.Code + ":" + m.CodeInfo.IsConnected + ":" + m.CodeInfo.IsDrawn + ":" + m.Featurelines.Count));
			var maps = civMainLines.Maps.Concat(civOffsetLines.Maps).ToList();
			Assert.All(civMainLines.Maps, m => Assert.Same(civMainLines, m.Parent));
			Assert.Same(civOffsetLines, civOffsetLines.Maps[0].Parent);
			Assert.All(maps, m => Assert.Equal(0xC0, m.CorridorHandle));
			var lines = maps.SelectMany(m => m.Featurelines).ToList();
			// Line indexes restart at 0 in each map, so the second ETW line is 1 and the Daylight
			// line is 0.
			Assert.Equal(new[] { "0:ETW", "1:ETW", "0:Daylight", "0:ETW" }, lines.Select(l => l.Index + ":" + l.Code));
			Assert.All(maps, m => Assert.All(m.Featurelines, l => Assert.Same(m, l.Parent)));
			Assert.All(lines, l => Assert.Equal(0xC0, l.CorridorHandle));
			// Points move in plan by the global offset; station, break and elevation stay.
			CivFeaturelinePoint[] first = civMainLines.Maps[0].Featurelines[0].Points.ToArray();
			// (1000, 1996, 10) becomes (1100, 2196, 10), and the second point (1025, 1996, 10)
			// becomes (1125, 2196, 10).
			Assert.Equal(new[] { "False:0:1100:2196:10", "True:25:1125:2196:10" }, first.Select(p => p.IsBreak + ":" + p.Station + ":" + p.Coordinate.X + ":" + p.Coordinate.Y + ":" + p.Coordinate.Z));
			Assert.Equal(new Vec3D(1100, 2186, 9), civOffsetLines.Maps[0].Featurelines[0].Points[0].Coordinate);
			// Maps and feature lines are registered in the lookup table and flagged as extracted.
			Assert.All(maps.Cast<CivItem>().Concat(lines), item =>
			{
				Assert.Same(item, parameters.LookupTable.GetByKey(item.Key));
				Assert.True(item.ExportFlags.IsExtracted);
			});
			// Three maps and four lines make seven keys, so the earlier corridor, baseline and
			// region exports leave the count unchanged.
			Assert.Equal(maps.Count + lines.Count, parameters.LookupTable.NumCachedKeys);

			// Applied assembly and subassembly; calculated points, links and shapes.
			CivAppliedAssembly civApplied = region2.AppliedAssemblies[0].CreateCivilizedObject(civRegion, 0, parameters);
			// The applied assembly comes from region2 (handle 0x21) but is exported under
			// civRegion, built from region1; parent and source need not match.
			Assert.Equal(new object[] { civRegion, 0x21L, 0xC0L }, new object[] { civApplied.Parent, civApplied.AssemblyHandle, civApplied.CorridorHandle });

			// BaselineHookedToHandle is expected to be the hooked baseline's alignment handle,
			// 0xA1.
			var applied = new AppliedSubassembly
			{
				BaselineHookedTo = baseline, SubassemblyId = new Subassembly { Handle = new Handle(0x30) }.ObjectId, CorridorId = cid,
				OriginStationOffsetElevationToBaseline = new Point3d(30, 3.5, 12)
			};
			CivAppliedSubassembly civAppliedSub = applied.CreateCivilizedObject(civApplied, 0, parameters);
			Assert.Equal(new object[] { civApplied, 0xA1L, 0x30L, 0xC0L, new Vec3D(30, 3.5, 12) },
				new object[] { civAppliedSub.Parent, civAppliedSub.BaselineHookedToHandle, civAppliedSub.SubassemblyHandle, civAppliedSub.CorridorHandle, civAppliedSub.OriginSoeToBaseline });

			// Only the baseline-relative station 30, offset 5, elevation 11.97 and the codes vary;
			// Calc fixes the rest.
			CalculatedPoint calcPoint = Calc(applied, cid, 30, 5, 11.97, "ETW", "Top");
			CivCalcPoint civCalcPoint = calcPoint.CreateCivilizedObject(civAppliedSub, 2, parameters);
			Assert.Equal(new object[] { civAppliedSub, 2, 0xC0L, 0x30L }, new object[] { civCalcPoint.Parent, civCalcPoint.Index, civCalcPoint.CorridorHandle, civCalcPoint.SubassemblyBelongedToHandle });
			// The normals and SOEs pass through unchanged; the XyzFromBaseline checked next
			// carries no global offset, so it stays at 1030, 1995 rather than adding (100, 200).
			Assert.Equal(new[] { new Vec3D(0, 0, 1), new Vec3D(0, 1.5, -0.03), new Vec3D(0, 1, 0), new Vec3D(30, 5, 11.97) },
				new[] { civCalcPoint.NormalToSubassembly, civCalcPoint.SoeToSubassembly, civCalcPoint.NormalToBaseline, civCalcPoint.SoeToBaseline });
			// 30 along the main alignment, 5 to its right (south), through the hooked baseline.
			Assert.Equal(new Vec3D(1030, 1995, 11.97), civCalcPoint.XyzFromBaseline);
			Assert.Equal(new[] { "ETW", "Top" }, civCalcPoint.Codes);

			var calcLink = new CalculatedLink { CorridorId = cid, SubassemblyBelongedTo = applied, CorridorCodes = new CodeCollection(new[] { "Top" }) };
			// Points added to the link get index 0 and 1 and the link as their parent; offset 3.5
			// at station 30 gives y = 2000 − 3.5 = 1996.5.
			calcLink.CalculatedPoints.AddRange(new[] { Calc(applied, cid, 30, 0, 12, "Crown"), Calc(applied, cid, 30, 3.5, 11.93, "ETW") });
			CivCalcLink civCalcLink = calcLink.CreateCivilizedObject(civAppliedSub, 0, parameters);
			Assert.Equal(new object[] { civAppliedSub, 0xC0L, 0x30L }, new object[] { civCalcLink.Parent, civCalcLink.CorridorHandle, civCalcLink.SubassemblyBelongedToHandle });
			Assert.Equal(new[] { "Top" }, civCalcLink.Codes);
			Assert.Equal(2, civCalcLink.Points.Count);
			Assert.All(civCalcLink.Points, p => Assert.Same(civCalcLink, p.Parent));
			Assert.Equal(new[] { 0, 1 }, civCalcLink.Points.Select(p => p.Index));
			Assert.All(civCalcLink.Points, p => Assert.True(p.ExportFlags.IsExtracted));
			Assert.Equal(new[] { "Crown", "ETW" }, civCalcLink.Points.Select(p => p.Codes.Single()));
			Assert.Equal(new Vec3D(1030, 1996.5, 11.93), civCalcLink.Points[1].XyzFromBaseline);

			// Area is copied as is; the shape takes index 1 under the applied subassembly, while
			// the link took 0.
			var calcShape = new CalculatedShape { CorridorId = cid, SubassemblyBelongedTo = applied, Area = 4.2, CorridorCodes = new CodeCollection(new[] { "Pave" }) };
			CivCalcShape civCalcShape = calcShape.CreateCivilizedObject(civAppliedSub, 1, parameters);
			Assert.Equal(new object[] { civAppliedSub, 4.2, 0xC0L, 0x30L, "Pave" },
				new object[] { civCalcShape.Parent, civCalcShape.Area, civCalcShape.CorridorHandle, civCalcShape.SubassemblyBelongedToHandle, civCalcShape.Codes.Single() });
			Assert.True(calcPoint.CorridorCodes.IsDisposed && calcLink.CorridorCodes.IsDisposed && calcShape.CorridorCodes.IsDisposed);
		}

		/// <summary>
		/// HardcodedOffsetBaselineName is copied only when the parent's BaselineType is Offset; as
		/// the four rows show, it does not matter whether that parent is a main or an offset
		/// baseline object.
		/// </summary>
		[Theory]
		[InlineData(true, CivCorridorBaselineType.Offset, "OB-L")]
		[InlineData(true, CivCorridorBaselineType.Corridor, null)]
		[InlineData(false, CivCorridorBaselineType.Offset, "OB-L")]
		[InlineData(false, CivCorridorBaselineType.WidthParameters, null)]
		public void HardcodedOffsetBaselineName_IsTakenOnlyUnderAnOffsetTypeParent(bool mainBaselineParent, CivCorridorBaselineType parentType, string expected)
		{
			var lines = new BaselineFeatureLines { HardcodedOffsetBaselineName = "OB-L" };
			var collection = new CivFeaturelineCollection();

			if (mainBaselineParent) lines.CreateCivilizedObject(collection, new CivCorridorBaseline { BaselineType = parentType }, 0, new ExportParameters());
			else lines.CreateCivilizedObject(collection, new CivCorridorOffsetBaseline { BaselineType = parentType }, 0, new ExportParameters());

			Assert.Equal(expected, collection.HardcodedOffsetBaselineName);
		}

		/// <summary>
		/// With no baselines and no Bounds, the corridor exports HasBaselines false, a zero
		/// assembly count and a null Boundary rather than an empty extent.
		/// </summary>
		[Fact]
		public void CorridorWithoutBaselinesOrBounds_HasNoBaselinesNoAppliedAssembliesAndNoBoundary()
		{
			var corridor = new Corridor { Handle = new Handle(0xC0) };

			CivCorridor civ = corridor.CreateCivilizedObject(null, 0, new ExportParameters());

			Assert.False(civ.HasBaselines);
			Assert.Equal(0, civ.NumAppliedAssemblies);
			Assert.Null(civ.Boundary);
		}

		/// <summary>
		/// Adds the lines in the given order to a collection bound to the corridor and one code
		/// info; that order becomes their export index.
		/// </summary>
		private static FeatureLineCollection Map(ObjectId corridorId, FeatureLineCodeInfo info, params CorridorFeatureLine[] lines)
		{
			var map = new FeatureLineCollection { CorridorId = corridorId, FeatureLineCodeInfo = info };
			map.AddRange(lines);
			return map;
		}

		/// <summary>A feature line along northing <paramref name="y"/> from station 0 to 25 (a break at 25).</summary>
		private static CorridorFeatureLine Line(ObjectId corridorId, string code, double y, double z)
		{
			var line = new CorridorFeatureLine { CodeName = code, CorridorId = corridorId };
			line.FeatureLinePoints.Add(new FeatureLinePoint { IsBreak = false, Station = 0, XYZ = new Point3d(1000, y, z) });
			line.FeatureLinePoints.Add(new FeatureLinePoint { IsBreak = true, Station = 25, XYZ = new Point3d(1025, y, z) });
			return line;
		}

		/// <summary>
		/// The subassembly normal (0, 0, 1), subassembly SOE (0, 1.5, -0.03) and baseline normal
		/// (0, 1, 0) are the same for every point, which is why the assertions compare fixed
		/// vectors.
		/// </summary>
		private static CalculatedPoint Calc(AppliedSubassembly applied, ObjectId corridorId, double station, double offset, double elevation, params string[] codes)
		{
			return new CalculatedPoint
			{
				CorridorId = corridorId, SubassemblyBelongedTo = applied, NormalToSubassembly = new Vector3d(0, 0, 1), StationOffsetElevationToSubassembly = new Point3d(0, 1.5, -0.03),
				NormalToBaseline = new Vector3d(0, 1, 0), StationOffsetElevationToBaseline = new Point3d(station, offset, elevation), CorridorCodes = new CodeCollection(codes)
			};
		}
	}
}

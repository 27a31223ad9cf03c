/*
 * Builds one fixed drawing that touches every item type the tests need and offers shortcuts to
 * nested items. Build fills the objects, gives each item from AllItems the shared
 * ExportParameters, computes the boundaries of the top items and resolves references with
 * Reconstruct. Write stores the parameters and then the top items in TopItems order; Read expects
 * that same order, rebuilds the items and resolves references again. SavedAndLoaded joins the two
 * over a memory stream, and Text dumps the parameters and then each item in AllItems order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;

namespace CivilView.Tests
{
  /// <summary>
  /// One small drawing: a site with a feature line, an alignment with entities and a profile, an
  /// assembly, a corridor with a baseline, a region, an offset baseline and an applied assembly, a
  /// pipe network, a surface and a point group, all with the parameters that go with them.
  /// </summary>
  internal sealed class SampleDrawing
  {
    /// <summary>
    /// These are the seven top-level items; every other item is reached through them by the
    /// properties below.
    /// </summary>
    public ExportParameters Parameters;
    public CivSite Site;
    public CivAlignment Alignment;
    public CivAssembly Assembly;
    public CivCorridor Corridor;
    public CivPipeNetwork Network;
    public CivSurface Surface;
    public CivPointGroup PointGroup;

    /// <summary>
    /// Each shortcut reads the first entry of a live list, so after SavedAndLoaded it points into
    /// the loaded objects, not the built ones.
    /// </summary>
    public CivSiteFeatureline SiteLine { get { return Site.Featurelines[0]; } }
    public CivProfile Profile { get { return Alignment.Profiles[0]; } }
    public CivCorridorBaseline Baseline { get { return Corridor.Baselines[0]; } }
    public CivFeatureline CorridorLine { get { return Baseline.MainFeaturelines.Maps[0].Featurelines[0]; } }
    public CivCorridorBaselineRegion Region { get { return Baseline.Regions[0]; } }
    public CivCorridorOffsetBaseline OffsetBaseline { get { return Region.OffsetBaselines[0]; } }
    public CivAppliedAssembly Applied { get { return Region.AppliedAssemblies[0]; } }
    public CivPipe Pipe { get { return Network.Pipes[0]; } }

    /// <summary>
    /// Write goes through this array in order, and Read reads the same types in the same order, so
    /// changing one means changing the other.
    /// </summary>
    CivItem[] TopItems { get { return new CivItem[] { Site, Alignment, Assembly, Corridor, Network, Surface, PointGroup }; } }

    /// <summary>
    /// Walks the tree depth first, each top item followed by its children, with a baseline's main
    /// featurelines, maps and featurelines coming before its regions. Only what this yields gets
    /// Parameters in Build and a lookup-table entry in Reconstruct.
    /// </summary>
    public IEnumerable<CivItem> AllItems
    {
      get
      {
        yield return Site;
        foreach (var f in Site.Featurelines) yield return f;
        yield return Alignment;
        foreach (var p in Alignment.Profiles) yield return p;
        yield return Assembly;
        yield return Corridor;
        foreach (var b in Corridor.Baselines)
        {
          yield return b;
          yield return b.MainFeaturelines;
          foreach (var m in b.MainFeaturelines.Maps)
          {
            yield return m;
            foreach (var f in m.Featurelines) yield return f;
          }
          foreach (var r in b.Regions)
          {
            yield return r;
            foreach (var o in r.OffsetBaselines) yield return o;
            foreach (var a in r.AppliedAssemblies)
            {
              yield return a;
              foreach (var s in a.Subassemblies) yield return s;
            }
          }
        }
        yield return Network;
        foreach (var p in Network.Pipes) yield return p;
        foreach (var s in Network.Structures) yield return s;
        yield return Surface;
        yield return PointGroup;
      }
    }

    /// <summary>
    /// Fills the header from one name, deriving the layer L-&lt;name&gt; and a description, then
    /// sets the parent and returns the item so it can be used inline.
    /// </summary>
    static T Head<T>(T item, string name, string handle, CivItem parent) where T : CivItem
    {
      item.Head.Name = name;
      item.Head.UniqueHandle = handle;
      item.Head.LayerName = "L-" + name;
      item.Head.Description = name + " description";
      item.Parent = parent;
      return item;
    }

    /// <summary>
    /// Bearing, grade, radius and profile type are fixed, and the sample is flagged as a sub-entity
    /// start or end only at station 0.
    /// </summary>
    static CivAlignmentStationSample StationSample(double station, double x, double y, double z, CivAlignmentSubEntityType type)
    {
      return new CivAlignmentStationSample { Station = station, Coordinate = new Vec3D(x, y, z), Bearing = 0.25, Grade = 0.02, AlignmentRadius = 50, AlignmentSubEntityType = type, ProfileEntityType = CivProfileEntityType.Tangent, IsAlignmentSubEntityStartOrEnd = station == 0 };
    }

    public static SampleDrawing Build()
    {
      var s = new SampleDrawing { Parameters = new ExportParameters() };
      var p = s.Parameters;
      p.LinkCodes.Add("Top");
      p.LinkCodes.Add("Datum");
      p.UseGlobalOffset = true;
      p.GlobalOffset = new Vec3D(1000, 2000, 0);
      p.AlignmentIntervalTangent = 10;
      p.DefaultElevation = 12.5;
      p.AccuracyEpsilon = 0.001;
      p.IncludeAppliedSubassemblyShapes = true;
      p.Materials = new MaterialMatcher { ConfigurationFile = "rules.txt" };
      p.Materials.Masks.Add(new MaterialMask("Road*", "SURFACE", 3, 2.5, -1, "asphalt"));
      p.Materials.Masks.Add(new MaterialMask("TOP", "LINK", 7, 1, 1, ""));

      // Site with one feature line, pointing at the alignment by handle.
      s.Site = Head(new CivSite(), "North", "100", null);
      // 200 is the alignment's handle; no item here carries 900, so the parcel handle has nothing
      // to resolve to.
      s.Site.AlignmentHandles.Add(200);
      s.Site.ParcelHandles.Add(900);
      var line = Head(new CivSiteFeatureline(), "Ditch", "101", s.Site);
      line.ElevationPointsCount = 3;
      line.PiPointsCount = 2;
      line.Length2D = 21.18;
      line.Length3D = 21.3;
      line.MaxElevation = 12;
      line.MinElevation = 10;
      line.MaxGrade = 0.1;
      line.MinGrade = -0.05;
      line.Points.Add(new Vec3D(0, 0, 10));
      line.Points.Add(new Vec3D(10, 0, 11));
      line.Points.Add(new Vec3D(20, 5, 12));
      s.Site.Featurelines.Add(line);

      // Alignment with a line and an arc entity, a design speed, samples, a profile and a sample line group.
      var a = s.Alignment = Head(new CivAlignment(), "Main", "200", null);
      // 100 is the site's handle.
      a.SiteHandle = 100;
      a.AlignmentType = CivAlignmentType.Centerline;
      a.AlignmentCreationType = CivAlignmentCreationType.Manual;
      a.StartingStation = 0;
      a.EndingStation = 30;
      a.Length = 30;
      a.UseDesignSpeed = true;
      a.ReferencePoint = new Vec2D(1, 2);
      a.StyleName = "Standard";
      a.DesignSpeeds.Add(new CivDesignSpeed(0, 50, 1, "urban"));
      a.StationSamples.Add(StationSample(0, 0, 0, 0, CivAlignmentSubEntityType.Line));
      a.StationSamples.Add(StationSample(10, 10, 0, 0, CivAlignmentSubEntityType.Line));
      a.StationSamples.Add(StationSample(20, 20, 5, 0, CivAlignmentSubEntityType.Arc));
      a.Entities.Add(new CivAlignmentEntityLine { EntityId = 1, StartStation = 0, EndStation = 10, Length = 10, Direction = 0.5, CurveGroupIndex = "g1", Constraint2 = CivAlignmentEntityLineConstraintType.TwoPoints });
      // EntityBefore 1 refers to the line entity's EntityId.
      var arc = new CivAlignmentEntityArc { EntityId = 2, EntityBefore = 1, StartStation = 10, EndStation = 30, Radius = 50, ClockWise = true, CenterPoint = new Vec2D(10, 50) };
      arc.SubEntities.Add(new CivAlignmentSubEntityArc { Radius = 50, StartStation = 10, EndStation = 30, CurveGroupIndex = "g2" });
      a.Entities.Add(arc);
      var profile = Head(new CivProfile(), "FG", "210", a);
      profile.ProfileType = CivProfileType.FG;
      profile.StartingStation = 0;
      profile.EndingStation = 30;
      profile.Length = 30;
      profile.Offset = 1.5;
      profile.StationSamples.Add(StationSample(0, 0, 0, 10, CivAlignmentSubEntityType.Line));
      profile.StationSamples.Add(StationSample(20, 20, 5, 12, CivAlignmentSubEntityType.Arc));
      profile.Entities.Add(new CivProfileEntityTangent { Grade = 0.1, StartStation = 0, EndStation = 20, StartElevation = 10, EndElevation = 12 });
      a.Profiles.Add(profile);
      var group = new CivSamplelineGroup(0, "SLG", "SLG 1", "cross sections");
      var sampleLine = new CivSampleline(0, "SL1", "SL 1", "", 5);
      sampleLine.Vertices.Add(new Vec3D(5, -5, 0));
      sampleLine.Vertices.Add(new Vec3D(5, 5, 0));
      group.SampleLines.Add(sampleLine);
      a.SampleLineGroups.Add(group);

      s.Assembly = Head(new CivAssembly(), "Lane", "400", null);
      s.Assembly.CodeSetStyleName = "All Codes";
      s.Assembly.OffsetBaselineNames.Add("Left");

      // Corridor -> baseline (with a main feature line) -> region -> offset baseline and applied assembly.
      var c = s.Corridor = Head(new CivCorridor(), "Road", "300", null);
      c.CodeSetStyleName = "All Codes";
      c.MaximumTriangleSideLength = 25;
      c.HasBaselines = true;
      c.FeaturelineCodeInfo.Add(new CivFeaturelineCodeInfo("Top", true, false));
      // Alignment 200, corridor 300 and assembly 400 are handles of items built here;
      // ReferenceTests expects them resolved to those items.
      var b = Head(new CivCorridorBaseline(), "BL", "310", c);
      b.Index = 1;
      b.AlignmentHandle = 200;
      b.CorridorHandle = 300;
      b.ProfileName = "FG";
      b.BaselineType = CivCorridorBaselineType.MainBaseline;
      b.StartStation = 0;
      b.EndStation = 20;
      b.AssemblyHandles.Add(400);
      foreach (var st in new double[] { 0, 10, 20 }) b.Stations.Add(st);
      b.Coordinates.Add(new Vec3D(0, 0, 10));
      b.Coordinates.Add(new Vec3D(10, 0, 11));
      b.Coordinates.Add(new Vec3D(20, 5, 12));
      // Adds one direction per coordinate so both lists have the same length.
      foreach (var unused in b.Coordinates) b.Directions.Add(new Vec3D(1, 0, 0));
      // MainFeaturelines is not created here, so its parent and fields are set directly rather
      // than through Head.
      b.MainFeaturelines.Parent = b;
      b.MainFeaturelines.IsMainBaseline = true;
      b.MainFeaturelines.CorridorHandle = 300;
      var map = Head(new CivFeaturelineMap(), "Top", "", b.MainFeaturelines);
      map.CorridorHandle = 300;
      map.CodeInfo.Code = "Top";
      map.CodeInfo.IsDrawn = true;
      var cl = Head(new CivFeatureline(), "Top", "", map);
      cl.Code = "Top";
      cl.CorridorHandle = 300;
      cl.Points.Add(new CivFeaturelinePoint(false, 0, new Vec3D(0, 2, 10.2)));
      // The second point is marked as a break.
      cl.Points.Add(new CivFeaturelinePoint(true, 20, new Vec3D(20, 7, 12.2)));
      map.Featurelines.Add(cl);
      b.MainFeaturelines.Maps.Add(map);
      c.Baselines.Add(b);
      var r = Head(new CivCorridorBaselineRegion(), "R1", "320", b);
      r.Index = 2;
      r.StartStation = 0;
      r.EndStation = 20;
      r.AssemblyHandle = 400;
      r.CorridorHandle = 300;
      // The region's stations match the baseline's three; station 5 is added only as an additional
      // station.
      foreach (var st in new double[] { 0, 10, 20 }) r.Stations.Add(st);
      r.AdditionalStations.Add(5);
      b.Regions.Add(r);
      var o = Head(new CivCorridorOffsetBaseline(), "OBL", "330", r);
      o.Index = 3;
      o.AlignmentHandle = 200;
      o.CorridorHandle = 300;
      o.ProfileName = "FG";
      o.BaselineType = CivCorridorBaselineType.OffsetBaseline;
      o.EndStation = 20;
      o.EndStationOnMain = 20;
      o.Stations.Add(0);
      o.Stations.Add(20);
      o.Coordinates.Add(new Vec3D(0, -5, 10));
      o.Coordinates.Add(new Vec3D(20, -5, 12));
      // Maps the offset baseline's station 0 to main station 0, and its station 20 to 20.5.
      o.StationOnMain.Add(0, 0);
      o.StationOnMain.Add(20, 20.5);
      o.RelatedFeaturelines.Parent = o;
      r.OffsetBaselines.Add(o);
      var aa = Head(new CivAppliedAssembly(), "AA", "", r);
      aa.Station = 10;
      aa.AssemblyHandle = 400;
      aa.CorridorHandle = 300;
      // The same crown object is shared by the assembly's points and the link's points.
      var crown = new CivCalcPoint { Parent = aa, XyzFromBaseline = new Vec3D(10, 0, 11) };
      crown.Codes.Add("Crown");
      aa.Points.Add(crown);
      var link = new CivCalcLink { Parent = aa };
      link.Codes.Add("Top");
      link.Points.Add(crown);
      aa.Links.Add(link);
      var asa = Head(new CivAppliedSubassembly(), "ASA", "", aa);
      // 400 is the assembly's handle and 200 the alignment's; ReferenceTests expects
      // BaselineHookedTo to come back as the alignment.
      asa.SubassemblyHandle = 400;
      asa.BaselineHookedToHandle = 200;
      asa.OriginSoeToBaseline = new Vec3D(0, 1.5, 0);
      aa.Subassemblies.Add(asa);
      r.AppliedAssemblies.Add(aa);

      // Pipe network: two structures and a pipe between them.
      var n = s.Network = Head(new CivPipeNetwork(), "Storm", "500", null);
      var s1 = Head(new CivPipeStructure(), "MH1", "510", n);
      s1.Position = new Vec3D(0, 0, 9);
      s1.PartType = CivPartType.StructJunction;
      s1.BoundingShape = CivBoundingShapeType.Cylinder;
      s1.RimElevation = 10;
      s1.SumpElevation = 7;
      s1.PipeNetworkHandle = 500;
      s1.NetworkName = "Storm";
      var s2 = Head(new CivPipeStructure(), "MH2", "511", n);
      s2.Position = new Vec3D(20, 5, 11);
      s2.PartType = CivPartType.StructInletOutlet;
      n.Structures.Add(s1);
      n.Structures.Add(s2);
      var pipe = Head(new CivPipe(), "P1", "520", n);
      // 510 and 511 are the two structures' handles.
      pipe.StartStructureHandle = 510;
      pipe.EndStructureHandle = 511;
      pipe.StartPoint = new Vec3D(0, 0, 8);
      pipe.EndPoint = new Vec3D(20, 5, 10);
      pipe.FlowDirection = CivFlowDirectionType.StartToEnd;
      pipe.FlowDirectionMethod = CivFlowDirectionMethodType.BySlope;
      pipe.HoldOnResizeType = CivHoldOnResizeType.Invert;
      pipe.SubEntityType = CivPipeSubEntityType.Straight;
      pipe.CrossSectionalShape = CivSweptShapeType.Circular;
      pipe.InnerDiameterOrWidth = 0.6;
      pipe.Slope = 0.01;
      n.Pipes.Add(pipe);

      // Surface with a textured two-triangle mesh.
      var sf = s.Surface = Head(new CivSurface(), "EG", "600", null);
      sf.Material = "Grass";
      // MaterialId is -4 on the surface, while its mesh is built with material 4.
      sf.MaterialId = -4;
      sf.UMapRepeat = 2;
      sf.VMapRepeat = 3;
      sf.StyleName = "Border";
      sf.OriginalPointCount = 6;
      sf.OriginalFaceCount = 2;
      sf.Mesh = new CivMeshTriangles();
      // Six corners make two counter-clockwise triangles sharing (0,0,1) and (10,10,3), which
      // leaves four distinct corners. This six-argument overload is the textured one, and the
      // offset is zero.
      sf.Mesh.FromSurfacePoints(new double[] { 0, 0, 1, 10, 0, 2, 10, 10, 3, 0, 0, 1, 10, 10, 3, 0, 10, 4 }, 4, -1, -1, 0, 0);

      s.PointGroup = Head(new CivPointGroup(), "Survey", "700", null);
      s.PointGroup.Points.Add(new CivPoint("P1", "TREE", 101, Math.PI / 2, new Vec3D(1, 2, 3)));
      s.PointGroup.Points.Add(new CivPoint("P2", "POLE", 102, 0, new Vec3D(4, 5, 6)));

      // Parameters are set only after the whole tree exists, since AllItems walks it, and before
      // ComputeBoundary and Reconstruct, so those run with them in place.
      foreach (var item in s.AllItems) item.Parameters = p;
      foreach (var item in s.TopItems) item.ComputeBoundary();
      // Build ends with the same resolution step that Read uses after loading.
      s.Reconstruct();
      return s;
    }

    /// <summary>
    /// Fills the lookup table and resolves the references, as the program does after a load.
    /// </summary>
    public void Reconstruct()
    {
      // The table is filled before any Reconstruct call because handles are looked up through it;
      // only the site, the corridor and each pipe are reconstructed.
      foreach (var item in AllItems) Parameters.LookupTable.Add(item);
      Site.Reconstruct();
      Corridor.Reconstruct();
      foreach (var pipe in Network.Pipes) pipe.Reconstruct();
    }

    public void Write(BinaryWriter bw)
    {
      // Parameters go first, since Read needs them before it can read any item.
      Parameters.Write(bw);
      foreach (var item in TopItems) item.Write(bw);
    }

    static T ReadItem<T>(BinaryReader br, ExportParameters parameters) where T : CivItem, new()
    {
      var item = new T();
      // Top items are read with no parent.
      item.Read(br, parameters, null);
      return item;
    }

    public static SampleDrawing Read(BinaryReader br)
    {
      var s = new SampleDrawing { Parameters = new ExportParameters() };
      s.Parameters.Read(br);
      s.Site = ReadItem<CivSite>(br, s.Parameters);
      s.Alignment = ReadItem<CivAlignment>(br, s.Parameters);
      s.Assembly = ReadItem<CivAssembly>(br, s.Parameters);
      s.Corridor = ReadItem<CivCorridor>(br, s.Parameters);
      s.Network = ReadItem<CivPipeNetwork>(br, s.Parameters);
      s.Surface = ReadItem<CivSurface>(br, s.Parameters);
      s.PointGroup = ReadItem<CivPointGroup>(br, s.Parameters);
      // Reconstruct then adds the loaded items to the lookup table and resolves their references.
      s.Reconstruct();
      return s;
    }

    public SampleDrawing SavedAndLoaded()
    {
      using (var ms = new MemoryStream())
      {
        // The writer is flushed but not disposed, because disposing it would close ms before the
        // read.
        var bw = new BinaryWriter(ms);
        Write(bw);
        bw.Flush();
        // Rewinds so the reader starts at the first byte.
        ms.Position = 0;
        var loaded = Read(new BinaryReader(ms));
        // Bytes left over mean the readers consumed less than the writers produced, and the
        // exception reports how many remain.
        if (ms.Position != ms.Length) throw new InvalidDataException("unread bytes: " + (ms.Length - ms.Position));
        return loaded;
      }
    }

    public string Text()
    {
      // The parameters' text comes first, then each item's in AllItems order, so the result
      // depends on traversal order as well as content.
      var sb = new StringBuilder(Parameters.AsText());
      foreach (var item in AllItems) sb.Append(item.AsText());
      return sb.ToString();
    }
  }
}

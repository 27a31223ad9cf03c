/*
 * Converts civil items from the round-tripped sample drawing into Vesper scene objects through
 * AsVesper, and checks the names, handles, geometry and numeric codes that are carried over.
 * Civil-specific values go into a tag element under each shape, and nested tags mirror the item
 * tree, such as the region tag under the baseline tag and the profile tag under the alignment tag.
 * Closed lines drop their repeated end point and mark the spline closed. Items with too little
 * geometry, with no convertible children, or without a parent give null.
 */
using System.Linq;
using Autodesk.CVE.Data.Civil;
using Autodesk.CVE.Data.Vesper;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests
{
  public class VesperTests
  {
    [Fact]
    public void AsVesperCarriesTheItemValues()
    {
      // Converting the loaded copy checks that every value used by AsVesper also survives save and
      // load.
      var s = SampleDrawing.Build().SavedAndLoaded();

      var site = s.Site.AsVesper();
      // Handles are carried as strings.
      Assert.Equal("100", site.Handle);
      Assert.Equal("North", site.Name);
      // The site's elements come in a fixed order: the feature line first, then the alignment.
      var line = Assert.IsType<VesperShape>(site.Elements[0]);
      Assert.Equal("Ditch", line.Name);
      Assert.Equal(new Vec3D(20, 5, 12), line.Splines.Single().Knots[2].Position);
      var lineTag = Assert.IsType<VesperTagCivil3DLandFeatureLine>(line.Elements.Single());
      Assert.Equal("North", lineTag.SiteName);
      Assert.Equal(21.18, lineTag.Length2D);
      Assert.Equal(-0.05, lineTag.MinGrade);

      var alignment = Assert.IsType<VesperAlignment>(site.Elements[1]);
      Assert.Equal(2, alignment.NumberOfEntities);
      Assert.Equal(2, alignment.Points[1].AlignmentSubEntityTypeCode);   // line
      Assert.Equal(1, alignment.Points[2].AlignmentSubEntityTypeCode);   // arc
      var alignmentTag = Assert.IsType<VesperTagCivil3DAlignment>(alignment.Elements.Single());
      Assert.Equal("100", alignmentTag.SiteHandle);
      Assert.Equal(1, alignmentTag.AlignmentTypeCode);                    // centerline
      Assert.Equal(10, alignmentTag.IntervalTangent);
      Assert.Equal("urban", alignmentTag.DesignSpeeds.Single().Comment);
      var profile = Assert.IsType<VesperTagCivil3DProfile>(alignmentTag.Elements.Single());
      Assert.Equal("FG", profile.Name);
      Assert.Equal(1.5, profile.Offset);
      // The profile's points carry an entity type code and a grade for each entity.
      Assert.Equal(2, profile.Points[1].ProfileEntityTypeCode);           // tangent
      Assert.Equal(0.02, profile.Points[1].Grade);

      var surface = s.Surface.AsVesper();
      // Surface vertices pass through unchanged, and the two faces come with two texture faces.
      Assert.Equal(s.Surface.Mesh.Vertices, surface.Vertices);
      Assert.Equal(2, surface.Faces.Count);
      Assert.Equal(2, surface.TextureFaces.Count);
      var surfaceTag = Assert.IsType<VesperTagCivil3DSurface>(surface.Elements.Single());
      Assert.Equal("Grass", surfaceTag.Material);
      Assert.Equal(4, surfaceTag.MaterialId);
      Assert.Equal(6, surfaceTag.OriginalPointCount);

      var group = s.PointGroup.AsVesper();
      Assert.Equal("Survey", group.Name);
      // A rotation of π/2 radians becomes 90 degrees, compared to 9 decimal places because the
      // conversion is done in floating point.
      Assert.Equal(90, group.Points[0].RotationDegrees, 9);
      Assert.Equal("TREE", group.Points[0].RawDescription);
      Assert.Equal(3, group.Points[0].Z);

      var network = s.Network.AsVesper();
      var pipe = network.Pipes.Single();
      // The pipe's start structure handle is given as a string, "510".
      Assert.Equal("510", pipe.StartStructureHandle);
      Assert.Equal(2, pipe.HORType);
      Assert.Equal(3, pipe.PSEType);
      Assert.Equal(2, pipe.FlowDirection);
      Assert.Equal(1, pipe.FlowDirectionMethod);
      Assert.Equal(2, pipe.CrossSectionalShape);
      Assert.Equal(new Vec3D(20, 5, 10), pipe.EndPoint);
      // The numeric codes for part type, bounding shape and the pipe's enums are pinned exactly as
      // the scene format receives them.
      Assert.Equal(7, network.Structures[0].PartType);
      Assert.Equal(2, network.Structures[0].BoundingShape);
      Assert.Equal("500", network.Structures[0].NetworkId);

      var baseline = s.Baseline.AsVesper();
      // The shape name joins the corridor name and a short label with a comma and no space
      // ("Road,BL1"), unlike the "BL 1" of AsText.
      Assert.Equal("Road,BL1", baseline.Name);
      Assert.Equal(3, baseline.TotalKnotCount);
      var baselineTag = Assert.IsType<VesperTagCivil3DCorridorBaseLine>(baseline.Elements.Single());
      Assert.Equal(0, baselineTag.BaselineKind);
      Assert.Equal("Main", baselineTag.AlignmentName);
      Assert.Equal("300", baselineTag.CorridorHandle);
      // Link codes are joined with a comma and no space.
      Assert.Equal("Top,Datum", baselineTag.LinkCodes);
      var regionTag = Assert.IsType<VesperTagCivil3DCorridorRegion>(baselineTag.Elements.Single());
      Assert.Equal("Lane", regionTag.AssemblyName);
      Assert.Equal(1, regionTag.AppliedAssemblyCount);

      var offset = s.OffsetBaseline.AsVesper();
      // The offset baseline is named after the corridor ("Road,OBL3"), not after its region.
      Assert.Equal("Road,OBL3", offset.Name);
      var offsetTag = Assert.IsType<VesperTagCivil3DCorridorBaseLine>(offset.Elements.Single());
      // Kind 1 marks an offset baseline, where the main baseline has kind 0. The indices 1, 3 and
      // 2 match "BL 1", "OBL 3" and "Region 2" in the item's path.
      Assert.Equal(1, offsetTag.BaselineKind);
      Assert.Equal(1, offsetTag.BaselineIndex);
      Assert.Equal(3, offsetTag.OffsetBaselineIndex);
      Assert.Equal(2, offsetTag.RegionIndex);
      Assert.Equal(20, offsetTag.EndStation);
    }

    [Fact]
    public void ClosedLinesDropTheRepeatedEndPointAndMarkTheSplineClosed()
    {
      var s = SampleDrawing.Build();
      // Appending each line's first point again makes its last point equal its first.
      s.SiteLine.Points.Add(s.SiteLine.Points[0]);
      s.Baseline.Coordinates.Add(s.Baseline.Coordinates[0]);
      s.OffsetBaseline.Coordinates.Add(s.OffsetBaseline.Coordinates[0]);

      var shapes = new[] { s.SiteLine.AsVesper(), s.Baseline.AsVesper(), s.OffsetBaseline.AsVesper() };

      Assert.All(shapes, shape => Assert.True(shape.Splines.Single().IsClosed));
      // The site line and baseline still give 3 knots after gaining a point (the baseline had 3
      // before), so the repeated end point is dropped and closure is carried by IsClosed instead.
      Assert.Equal(new[] { 3, 3, 2 }, shapes.Select(shape => shape.TotalKnotCount));
    }

    [Fact]
    public void ItemsWithoutEnoughGeometryOrOutsideTheirParentsGiveNoSceneObject()
    {
      var s = SampleDrawing.Build();
      // Two identical points are not enough geometry for a shape. The new site holds only this
      // line, so it converts to null as well.
      var line = new CivSiteFeatureline { Parent = s.Site };
      line.Points.Add(new Vec3D(1, 1, 1));
      line.Points.Add(new Vec3D(1, 1, 1));
      var site = new CivSite();
      site.Featurelines.Add(line);
      // The baseline has two distinct coordinates but no parent corridor, and that alone is enough
      // to give null.
      var looseBaseline = new CivCorridorBaseline();
      looseBaseline.Coordinates.Add(Vec3D.Zero);
      looseBaseline.Coordinates.Add(new Vec3D(1, 0, 0));

      Assert.Null(line.AsVesper());
      Assert.Null(site.AsVesper());
      Assert.Null(new CivSite().AsVesper());
      Assert.Null(looseBaseline.AsVesper());
      // A surface whose mesh has no triangles gives null.
      Assert.Null(new CivSurface { Mesh = new CivMeshTriangles() }.AsVesper());
      Assert.Null(new CivPointGroup().AsVesper());
      Assert.Null(new CivAlignment().AsVesper());
      // With its pipes cleared the network gives null, even though its structures remain.
      s.Network.Pipes.Clear();
      Assert.Null(s.Network.AsVesper());
    }
  }
}

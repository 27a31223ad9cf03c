/*
 * Checks the readable text of civil items and the bounding boxes computed for them, using the
 * sample drawing. FullPath joins each level's type label with its name, while the Path line of
 * AsText uses shorter labels. ComputeBoundary on a parent merges its children's boxes, stores the
 * result in Boundary, and gives null when nothing contributes geometry. A theory pins IsClosed to
 * exact equality of the first and last point.
 */
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests
{
  public class TextAndBoundsTests
  {
    [Fact]
    public void AsTextNamesItemsFromTheResources()
    {
      var s = SampleDrawing.Build();

      // FullPath spells each level out ("Corridor Baseline 1"), while AsText below abbreviates the
      // same levels ("BL 1", "OBL 3").
      Assert.Equal("Corridor Road, Corridor Baseline 1, Baseline Region 2, Offset Baseline 3", s.OffsetBaseline.FullPath);
      Assert.Contains("Path              : Road, BL 1, Region 2, OBL 3\n", s.OffsetBaseline.AsText());
      Assert.Contains("Path              : North, Ditch\n", s.SiteLine.AsText());
      Assert.Equal("Site North, Site Feature Line Ditch", s.SiteLine.FullPath);
      Assert.Equal("Pipe Network Storm, Pipe", s.Pipe.FullPath);
      // A corridor feature line's path passes through a collection, a map and the line itself,
      // each shown here with index 0.
      Assert.Contains("Path              : Road, BL 1, FL Collection 0, FL Map 0, FL 0\n", s.CorridorLine.AsText());
      Assert.Contains("Item Type         : Surface\n", s.Surface.AsText());
      var text = s.Parameters.AsText();
      Assert.Contains("Link Codes                      : Top,Datum\n", text);
      Assert.Contains("File : rules.txt\n", text);
      // Each material mask prints as one line of fields separated by "; ".
      Assert.Contains("TOP; 7; 1; 1; LINK\n", text);
    }

    [Fact]
    public void ParentBoundaryTakesInItsChildrenAndAnItemWithoutGeometryGivesNull()
    {
      var s = SampleDrawing.Build();

      // The minimum and maximum of one box can come from different children, as the trailing notes
      // on the asserts show.
      var corridor = s.Corridor.ComputeBoundary();
      var site = s.Site.ComputeBoundary();
      var network = s.Network.ComputeBoundary();

      Assert.Equal(new Vec3D(0, -5, 10), corridor.MinVec3D);        // offset baseline
      Assert.Equal(new Vec3D(20, 7, 12.2), corridor.MaxVec3D);      // corridor feature line
      Assert.Equal(new Vec3D(0, 0, 0), site.MinVec3D);              // alignment samples
      Assert.Equal(new Vec3D(20, 5, 12), site.MaxVec3D);            // site feature line
      Assert.Equal(new Vec3D(0, 0, 8), network.MinVec3D);           // pipe
      Assert.Equal(new Vec3D(20, 5, 11), network.MaxVec3D);         // structure
      // ComputeBoundary stores the same instance it returns in Boundary.
      Assert.Same(corridor, s.Corridor.Boundary);
      // Items with no geometry give null rather than an empty box, and this holds for a corridor
      // with no children too.
      Assert.Null(new CivSurface().ComputeBoundary());
      Assert.Null(new CivPointGroup().ComputeBoundary());
      Assert.Null(new CivCorridor().ComputeBoundary());
    }

    [Fact]
    public void SiteWithOnlyEmptyChildrenHasNoBoundary()
    {
      var site = new CivSite();
      Assert.Null(site.ComputeBoundary());

      // A feature line with no points adds nothing, so the site still has no box and AsText prints
      // "null" for it.
      site.Featurelines.Add(new CivSiteFeatureline { Parent = site });
      Assert.Null(site.ComputeBoundary());
      Assert.Null(site.Boundary);
      Assert.Contains("Boundary          : null\n", site.AsText());
    }

    /// <summary>
    /// Traced cases: count 1 has only (1,2,3), so the line is open. Count 2 appends (1,2,3) again,
    /// so first equals last and the line is closed. Count 3 adds (5,2,3) and then (1+1e-9,2,3), and
    /// that tiny gap alone keeps the line open, so no tolerance is applied.
    /// </summary>
    [Theory]
    [InlineData(1, 0, false)]
    [InlineData(2, 0, true)]
    [InlineData(3, 1e-9, false)]
    public void SiteFeaturelineIsClosedOnlyWhenItsLastPointEqualsTheFirst(int count, double gap, bool closed)
    {
      var line = new CivSiteFeatureline();
      line.Points.Add(new Vec3D(1, 2, 3));
      if (count == 3) line.Points.Add(new Vec3D(5, 2, 3));
      if (count > 1) line.Points.Add(new Vec3D(1 + gap, 2, 3));

      Assert.Equal(closed, line.IsClosed);
    }
  }
}

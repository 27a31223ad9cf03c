/*
 * Tests reference resolution and per-code indexes in the civil data model. After a binary round
 * trip of the sample drawing, references must resolve to the loaded objects themselves. Other
 * tests build small graphs by hand to check alignment handle filtering, link and point lookup by
 * code, how featureline points are split among corridor regions, and when two featurelines count
 * as duplicates.
 */
using System.Linq;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests
{
  public class ReferenceTests
  {
    [Fact]
    public void ReconstructResolvesHandlesThroughTheLookupTable()
    {
      // After the round trip, each checked reference must point at a loaded object; Assert.Same
      // checks identity, not equality.
      var s = SampleDrawing.Build().SavedAndLoaded();

      Assert.Same(s.Alignment, s.Site.Alignments.Single());
      Assert.Same(s.Site, s.Alignment.FromSite);
      Assert.Same(s.Alignment, s.Baseline.Alignment);
      Assert.Same(s.Corridor, s.Baseline.Corridor);
      Assert.Same(s.Assembly, s.Baseline.Assemblies.Single());
      Assert.Same(s.Assembly, s.Region.Assembly);
      Assert.Same(s.Alignment, s.OffsetBaseline.Alignment);
      Assert.Same(s.Assembly, s.Applied.Assembly);
      Assert.Same(s.Alignment, s.Applied.Subassemblies[0].BaselineHookedTo);
      Assert.Same(s.Corridor, s.CorridorLine.Corridor);
      Assert.Same(s.Baseline, s.Baseline.MainFeaturelines.ParentBaseline);
      Assert.Same(s.OffsetBaseline, s.OffsetBaseline.RelatedFeaturelines.ParentOffsetBaseline);
      // Handles 510 and 511 on the pipe pick the two structures in order.
      Assert.Same(s.Network.Structures[0], s.Pipe.StartStructure);
      Assert.Same(s.Network.Structures[1], s.Pipe.EndStructure);
    }

    [Fact]
    public void SiteDropsAlignmentHandlesThatResolveToNothingOrToAnotherType()
    {
      // Handle 1 names an alignment, 2 a corridor and 3 nothing; the header handles are strings,
      // while AlignmentHandles holds longs.
      var parameters = new ExportParameters();
      var site = new CivSite { Parameters = parameters };
      var alignment = new CivAlignment();
      alignment.Head.UniqueHandle = "1";
      var corridor = new CivCorridor();
      corridor.Head.UniqueHandle = "2";
      parameters.LookupTable.Add(alignment);
      parameters.LookupTable.Add(corridor);
      foreach (var handle in new long[] { 1, 2, 3 }) site.AlignmentHandles.Add(handle);

      // Reconstruct is called twice. The single alignment afterwards shows a repeat call does not
      // add it again, and handles 2 and 3 are removed from the list, not merely skipped.
      site.Reconstruct();
      site.Reconstruct();

      Assert.Same(alignment, site.Alignments.Single());
      Assert.Equal(new long[] { 1 }, site.AlignmentHandles);
    }

    static CivSubassemblyPoint Point(string code)
    {
      var point = new CivSubassemblyPoint();
      point.Codes.Add(code);
      return point;
    }

    static CivCalcPoint CalcPoint(string code)
    {
      var point = new CivCalcPoint();
      point.Codes.Add(code);
      return point;
    }

    [Fact]
    public void GenerateLinkDataByCodeIndexesLinksPointsAndPairsByCode()
    {
      var subassembly = new CivSubassembly();
      var crown = Point("Crown");
      var etw = Point("ETW");
      var link = new CivSubassemblyLink();
      link.Codes.Add("Top");
      link.Codes.Add("Pave");
      link.Points.Add(crown);
      // An uncoded point at position 1 puts ETW at position 2 of the link's points.
      link.Points.Add(new CivSubassemblyPoint());
      link.Points.Add(etw);
      subassembly.Points.Add(crown);
      subassembly.Points.Add(etw);
      subassembly.Links.Add(link);
      // A link with no codes joins no index.
      subassembly.Links.Add(new CivSubassemblyLink());

      // Called twice; the Single() lookups below show the second call replaces the indexes rather
      // than adding to them.
      subassembly.GenerateLinkDataByCode();
      subassembly.GenerateLinkDataByCode();

      // Code lookups ignore case.
      Assert.Same(link, subassembly.GetLinks("top").Single());
      Assert.Same(link, subassembly.GetLinks("PAVE").Single());
      Assert.Same(etw, subassembly.GetPoints("etw").Single());
      var pairs = subassembly.GetLinkPointPairs("Etw");
      Assert.Equal(2, pairs.Count);   // one per link code, both pointing at position 2
      Assert.All(pairs, p => Assert.Same(etw, p.Point));
      Assert.Equal(2, pairs[0].PointIndex);
      // An unknown code yields an empty result, not null.
      Assert.Empty(subassembly.GetLinks("Datum"));

      var applied = new CivAppliedAssembly();
      var calcCrown = CalcPoint("Crown");
      var calcLink = new CivCalcLink();
      calcLink.Codes.Add("Top");
      calcLink.Points.Add(calcCrown);
      applied.Points.Add(calcCrown);
      applied.Links.Add(calcLink);
      var appliedSub = new CivAppliedSubassembly();
      var subLink = new CivCalcLink();
      subLink.Codes.Add("Datum");
      subLink.Points.Add(CalcPoint("Datum"));
      appliedSub.Links.Add(subLink);
      applied.Subassemblies.Add(appliedSub);

      applied.GenerateLinkDataByCode();
      applied.GenerateLinkDataByCode();

      Assert.Same(calcLink, applied.GetLinks("TOP").Single());
      Assert.Same(calcCrown, applied.GetPoints("crown").Single());
      Assert.Same(calcCrown, applied.GetLinkPointPairs("Crown").Single().Point);
      // The applied assembly indexes only its own links, so Datum, which sits only on the
      // subassembly's link, is found there and not here.
      Assert.Empty(applied.GetLinks("Datum"));
      Assert.Same(subLink, appliedSub.GetLinks("datum").Single());
      Assert.Equal(0, appliedSub.GetLinkPointPairs("DATUM").Single().PointIndex);
    }

    [Fact]
    public void StationsOnASharedRegionEndFallInBothRegions()
    {
      // The regions cover 0-10, 10-20 and 30-40, the last with no stations. Featureline points at
      // 0, 5, 10, 20 and 25 are split so that 10 lands in both of the first two regions and 25,
      // between 20 and 30, lands in none.
      var baseline = new CivCorridorBaseline();
      foreach (var st in new double[] { 0, 10, 20, 30 }) baseline.Stations.Add(st);
      foreach (var range in new[] { new[] { 0.0, 10 }, new[] { 10.0, 20 } })
      {
        // Index equals the start station, so the PointsByRegion keys are 0 and 10.
        var region = new CivCorridorBaselineRegion { Index = (int)range[0], StartStation = range[0], EndStation = range[1], Parent = baseline };
        region.Stations.Add(range[0]);
        region.Stations.Add(range[1]);
        baseline.Regions.Add(region);
      }
      baseline.Regions.Add(new CivCorridorBaselineRegion { Index = 30, StartStation = 30, EndStation = 40, Parent = baseline });
      var map = new CivFeaturelineMap { Parent = baseline.MainFeaturelines };
      var line = new CivFeatureline { Parent = map };
      // The line reaches the baseline and its regions only through its Parent chain.
      foreach (var st in new double[] { 0, 5, 10, 20, 25 }) line.Points.Add(new CivFeaturelinePoint(false, st, new Vec3D(st, 0, 0)));
      baseline.ReconstructProcessData();

      line.GeneratePointsByRegion();

      // Coordinates 0 and 1 (stations 0 and 10) go to the first region, 1 and 2 to the second, and
      // none to the third.
      Assert.Equal(new[] { new[] { 0, 1 }, new[] { 1, 2 }, new int[0] }, baseline.CoordinatesByRegion.Select(l => l.ToArray()));
      Assert.Equal(new double[] { 0, 5, 10 }, line.PointsByRegion[0].Select(p => p.Station));
      Assert.Equal(new double[] { 10, 20 }, line.PointsByRegion[10].Select(p => p.Station));
    }

    [Fact]
    public void OffsetBaselineFeaturelineGoesWhollyToTheRegionOfItsOffsetBaseline()
    {
      var parameters = new ExportParameters();
      var alignment = new CivAlignment();
      alignment.Head.UniqueHandle = "7";
      parameters.LookupTable.Add(alignment);
      // Station 50 lies outside the region's range of 0 to 1, yet the line still goes wholly to
      // region 4 because it belongs to that region's offset baseline.
      var region = new CivCorridorBaselineRegion { Index = 4, StartStation = 0, EndStation = 1, Parameters = parameters };
      var offset = new CivCorridorOffsetBaseline { Parent = region };
      offset.RelatedFeaturelines.OffsetAlignmentHandle = 7;
      var map = new CivFeaturelineMap { Parent = offset.RelatedFeaturelines };
      offset.RelatedFeaturelines.Maps.Add(map);
      var line = new CivFeatureline { Parent = map };
      line.Points.Add(new CivFeaturelinePoint(false, 50, Vec3D.Zero));
      map.Featurelines.Add(line);
      // offset.Reconstruct runs after the lookup table holds the alignment with handle 7.
      offset.Reconstruct();

      line.GeneratePointsByRegion();

      // Assert.Same shows the region's entry is the Points list itself, not a copy.
      Assert.Same(line.Points, line.PointsByRegion.Single(r => r.Key == 4).Value);
    }

    /// <summary>
    /// Epsilon is 0.001, so a 0.0005 shift in y and z keeps a duplicate and 0.002 does not. A
    /// station of 10.0001 breaks it although the gap is under epsilon, as does a differing break
    /// flag or code, while the case of the code is ignored.
    /// </summary>
    [Theory]
    [InlineData("top", false, 10, 0.0005, true)]
    [InlineData("Top", false, 10, 0.002, false)]
    [InlineData("Top", false, 10.0001, 0, false)]
    [InlineData("Top", true, 10, 0, false)]
    [InlineData("Datum", false, 10, 0, false)]
    public void FeaturelineIsDuplicateWhenCodeBreaksStationsMatchAndCoordinatesAreWithinEpsilon(string code, bool isBreak, double station, double shift, bool duplicate)
    {
      var a = new CivFeatureline { Code = "TOP" };
      a.Points.Add(new CivFeaturelinePoint(false, 0, new Vec3D(0, 0, 0)));
      a.Points.Add(new CivFeaturelinePoint(false, 10, new Vec3D(10, 0, 1)));
      var b = new CivFeatureline { Code = code };
      b.Points.Add(new CivFeaturelinePoint(false, 0, new Vec3D(0, 0, 0)));
      b.Points.Add(new CivFeaturelinePoint(isBreak, station, new Vec3D(10, shift, 1 - shift)));

      Assert.Equal(duplicate, a.IsDuplicateOf(b, 0.001));
    }
  }
}

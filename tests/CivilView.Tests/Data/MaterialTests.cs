/*
 * Tests MaterialMatcher: writing a rules file and reading it back under a comma-decimal culture,
 * reading a file that does not exist, the priority Match gives to rule types, the separation of
 * class and link rules, and the mask wildcards. Rules() supplies one rule per match type to the
 * tests that need several.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.CVE.Data.Civil;
using Xunit;

namespace CivilView.Tests
{
  public class MaterialTests
  {
    [Fact]
    public void RulesFileWrittenAndReadBackKeepsRulesUnderACommaDecimalCulture()
    {
      // The finally block removes the temp file and restores the culture even when an assertion
      // fails.
      var file = Path.GetTempFileName();
      var culture = CultureInfo.CurrentCulture;
      try
      {
        // Under de-DE the number 2.5 formats as 2,5, yet the round trip must still give back 2.5,
        // -0.75 and the comma inside the comment.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        var matcher = new MaterialMatcher();
        matcher.Masks.Add(new MaterialMask("Road*", "surface", 3, 2.5, -0.75, "asphalt, fine"));
        matcher.Masks.Add(new MaterialMask("C-TOPO", "LAYER", 12, 1, 1, ""));
        Assert.True(matcher.WriteConfiguration(file));
        // The appended lines have a blank first field, only four fields, and five fields including
        // a letter; Masks.Count of 2 below means the read skips each of them instead of failing.
        File.AppendAllText(file, "  ; a comment line ; 1 ; 1 ; 1 ; SURFACE\r\nSHORT ; 1 ; 1 ; LAYER\r\nBAD ; x ; 1 ; 1 ; LAYER\r\n", Encoding.Unicode);

        var read = new MaterialMatcher();
        Assert.True(read.ReadConfiguration(file));

        Assert.Equal(file, read.ConfigurationFile);
        Assert.Equal(2, read.Masks.Count);
        var road = read.Masks[0];
        Assert.Equal("Road*", road.Mask);
        // MatchType is compared upper-cased, so the case it is stored in is left open.
        Assert.Equal("SURFACE", road.MatchType.ToUpperInvariant());
        Assert.Equal(3, road.Properties.MaterialId);
        Assert.Equal(2.5, road.Properties.UMapRepeat);
        Assert.Equal(-0.75, road.Properties.VMapRepeat);
        Assert.Equal("asphalt, fine", road.Comment);
        Assert.Equal("", read.Masks[1].Comment);
        // Mask C-TOPO matches layer c-topo despite the case difference, so rule 12 is returned
        // instead of the null fallback.
        Assert.Equal(12, read.Match("EG", "c-topo", "", "", null).MaterialId);
      }
      finally
      {
        CultureInfo.CurrentCulture = culture;
        File.Delete(file);
      }
    }

    [Fact]
    public void MissingRulesFileReadsAsNoRules()
    {
      var matcher = new MaterialMatcher();
      matcher.Masks.Add(new MaterialMask("A", "LAYER", 1, 1, 1, ""));

      // The read returns false and also clears the rule added before it.
      Assert.False(matcher.ReadConfiguration(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rules")));
      Assert.Empty(matcher.Masks);
    }

    static MaterialMatcher Rules()
    {
      var matcher = new MaterialMatcher();
      matcher.Masks.Add(new MaterialMask("STYLE*", "STYLE", 4, 1, 1, ""));
      matcher.Masks.Add(new MaterialMask("LAYER*", "layer", 3, 1, 1, ""));
      matcher.Masks.Add(new MaterialMask("MAT*", "MATERIAL", 2, 1, 1, ""));
      matcher.Masks.Add(new MaterialMask("SURF*", "SURFACE", 1, 1, 1, ""));
      matcher.Masks.Add(new MaterialMask("*", "LINK", 8, 1, 1, ""));
      matcher.Masks.Add(new MaterialMask("*", "SUBASSEMBLY", 9, 1, 1, ""));
      return matcher;
    }

    /// <summary>
    /// In the second row, x misses SURF* and mat1 hits MAT*, so 2 comes back even though layer1 and
    /// style1 match too. In the last row nothing matches, so the fallback's -1 is returned and the
    /// catch-all LINK and SUBASSEMBLY rules play no part.
    /// </summary>
    [Theory]
    [InlineData("surf1", "layer1", "mat1", "style1", 1)]
    [InlineData("x", "layer1", "mat1", "style1", 2)]
    [InlineData("x", "layer1", "x", "style1", 3)]
    [InlineData("x", "x", "x", "style1", 4)]
    [InlineData("x", "x", "x", "x", -1)]
    public void MatchPrefersSurfaceOverMaterialOverLayerOverStyle(string surface, string layer, string material, string style, int expected)
    {
      var fallback = new MaterialProperties(-1, 1, 1);

      Assert.Equal(expected, Rules().Match(surface, layer, material, style, fallback).MaterialId);
    }

    [Fact]
    public void MatchClassAndMatchLinkUseOnlyTheirOwnRules()
    {
      var matcher = Rules();
      Assert.Equal(9, matcher.MatchClass("LaneSuperelevationAOR").MaterialId);
      Assert.Equal(8, matcher.MatchLink("Top").MaterialId);

      // Removing index 5 before 4 keeps index 4 on the LINK rule; with no rule of either type
      // left, both calls return null even though rules of other types match the names.
      matcher.Masks.RemoveAt(5);
      matcher.Masks.RemoveAt(4);
      Assert.Null(matcher.MatchClass("SURF1"));
      Assert.Null(matcher.MatchLink("MAT1"));
    }

    /// <summary>
    /// # stands for one digit, ? for one character and * for any run. The whole name must match and
    /// case is ignored, so *WAY misses wayside, ROAD misses ROADWAY, and an empty mask matches
    /// anything.
    /// </summary>
    [Theory]
    [InlineData("R#", "r1", true)]
    [InlineData("R#", "ra", false)]
    [InlineData("R#", "r12", false)]
    [InlineData("R?D", "rxd", true)]
    [InlineData("ROAD*", "roadway", true)]
    [InlineData("*WAY", "wayside", false)]
    [InlineData("road", "ROAD", true)]
    [InlineData("ROAD", "ROADWAY", false)]
    [InlineData("", "anything", true)]
    public void MaskWildcardsMatchDigitCharacterAndRun(string mask, string name, bool matches)
    {
      var matcher = new MaterialMatcher();
      matcher.Masks.Add(new MaterialMask(mask, "LINK", 1, 1, 1, ""));

      Assert.Equal(matches, matcher.MatchLink(name) != null);
    }
  }
}

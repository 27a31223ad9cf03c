/*
 * Checks that a surface gives the same exported header whichever surface type it is read from. The
 * managed surface carries a numeric handle and the land surface a hex string, and both must
 * produce the decimal text "500". Creating the export fills the header, index, parent and
 * parameters. A separate Extract call, which returns true, then copies material and style, plus
 * the out-of-date flag in the managed case.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.CivilView;
using Autodesk.CVE.Data.Civil;
using Xunit;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

namespace CivilView.Tests.Extraction
{
	public class SurfaceExtractionTests
	{
		[Fact]
		public void ManagedSurface_HeadWithDecimalHandle_ExtractCopiesMaterialAndStyle()
		{
			var surface = new Surface
			{
				Name = "EG", DisplayName = "EG (1)", Description = "existing ground", Layer = "C-TOPO",
				Handle = new Handle(0x1F4), IsOutOfDate = true, Material = "Grass", StyleName = "Contours 1m"
			};
			var parameters = new ExportParameters();
			var parent = new CivSite();

			// The handle 0x1F4 is 500, so UniqueHandle holds decimal text, not hex.
			CivSurface civ = surface.CreateCivilizedObject(parent, 2, parameters);
			Assert.True(surface.Extract(civ));

			Assert.Equal("EG", civ.Head.Name);
			Assert.Equal("EG (1)", civ.Head.DisplayName);
			Assert.Equal("existing ground", civ.Head.Description);
			Assert.Equal("C-TOPO", civ.Head.LayerName);
			Assert.Equal("500", civ.Head.UniqueHandle);
			Assert.Equal(2, civ.Index);
			Assert.Same(parent, civ.Parent);
			Assert.Same(parameters, civ.Parameters);
			Assert.True(civ.IsOutOfDate);
			Assert.Equal("Grass", civ.Material);
			Assert.Equal("Contours 1m", civ.StyleName);
		}

		[Fact]
		public void ComSurface_HexHandleBecomesDecimal_ExtractCopiesMaterialAndStyle()
		{
			var surface = new LandSurface
			{
				Name = "FG", DisplayName = "FG (2)", Description = "finished grade", Layer = "C-GRAD",
				Handle = "1F4", Material = "Asphalt", StyleName = "Border only"
			};
			var parameters = new ExportParameters();

			// A null parent is accepted here. The hex string "1F4" must give "500", exactly as the
			// numeric handle does in the test above.
			CivSurface civ = surface.CreateCivilizedObject(null, 1, parameters);
			Assert.True(surface.Extract(civ));

			Assert.Equal("FG", civ.Head.Name);
			Assert.Equal("FG (2)", civ.Head.DisplayName);
			Assert.Equal("finished grade", civ.Head.Description);
			Assert.Equal("C-GRAD", civ.Head.LayerName);
			// The same drawing object gives the same UniqueHandle on both paths.
			Assert.Equal("500", civ.Head.UniqueHandle);
			Assert.Equal(1, civ.Index);
			Assert.Same(parameters, civ.Parameters);
			Assert.Equal("Asphalt", civ.Material);
			Assert.Equal("Border only", civ.StyleName);
		}
	}
}

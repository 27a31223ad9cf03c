/*
 * Tests how a site and a site feature line are exported. A site keeps its name, layer and decimal
 * handle, plus the numeric handles of its alignments and parcels. A feature line gets its header
 * and a bounding box taken from its points. It is still produced when that box cannot be computed.
 * A separate Extract step copies its points and statistics. The hex-to-decimal handle conversion
 * is also checked on its own, including a value wider than 32 bits.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.BELRETEC.Interop.Land;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests.Extraction
{
	public class SiteExtractionTests
	{
		[Fact]
		public void Site_KeepsHandlesOfItsAlignmentsAndParcels()
		{
			var alignment1 = new Entity { Handle = new Handle(0x100) };
			var alignment2 = new Entity { Handle = new Handle(0x101) };
			var parcel = new Entity { Handle = new Handle(0x2000) };
			var site = new Site
			{
				Name = "Site 1", DisplayName = "Site 1 (A)", Description = "lots", Layer = "C-SITE", Handle = new Handle(77),
				AlignmentIds = new List<ObjectId> { alignment1.ObjectId, alignment2.ObjectId },
				ParcelIds = new List<ObjectId> { parcel.ObjectId }
			};
			var parameters = new ExportParameters();

			// The site is created with a null parent. Its handle 77 comes back as the text "77".
			// The alignment and parcel object ids are expected as their numeric handles, in the
			// order they were listed.
			CivSite civ = site.CreateCivilizedObject(null, 4, parameters);

			Assert.Equal("Site 1", civ.Head.Name);
			Assert.Equal("Site 1 (A)", civ.Head.DisplayName);
			Assert.Equal("lots", civ.Head.Description);
			Assert.Equal("C-SITE", civ.Head.LayerName);
			Assert.Equal("77", civ.Head.UniqueHandle);
			Assert.Equal(4, civ.Index);
			Assert.Same(parameters, civ.Parameters);
			Assert.Equal(new long[] { 0x100, 0x101 }, civ.AlignmentHandles);
			Assert.Equal(new long[] { 0x2000 }, civ.ParcelHandles);
			Assert.Empty(civ.Featurelines);
		}

		/// <summary>
		/// Builds a feature line whose hex handle "2B" is expected as "43" in the exports. Calling
		/// it with no points leaves the point list empty.
		/// </summary>
		private static BelretecLandFeatureLineClass FeatureLine(params Point3d[] points)
		{
			return new BelretecLandFeatureLineClass
			{
				Name = "FL1", DisplayName = "FL1 (Site 1)", Description = "curb", Layer = "C-FL", Handle = "2B",
				ElevationPointsCount = 1, PIPointsCount = 2, Length2D = 12.5, Length3D = 13.0,
				MaxElevation = 9, MiniElevation = 4, MaxGrade = 0.3, MiniGrade = -0.2,
				Points = new List<Point3d>(points)
			};
		}

		[Fact]
		public void ComFeatureLine_HeadAndBoundingBox()
		{
			var featureLine = FeatureLine(new Point3d(5, 7, 9), new Point3d(-1, 12, 4), new Point3d(3, 0, 6));
			var site = new CivSite();
			var parameters = new ExportParameters { UseGlobalOffset = true, GlobalOffset = new Vec3D(100, 200, 300) };

			CivSiteFeatureline civ = featureLine.CreateCivilizedObject(site, 2, parameters);

			Assert.Equal("FL1", civ.Head.Name);
			Assert.Equal("FL1 (Site 1)", civ.Head.DisplayName);
			Assert.Equal("curb", civ.Head.Description);
			Assert.Equal("C-FL", civ.Head.LayerName);
			Assert.Equal("43", civ.Head.UniqueHandle);
			Assert.Equal(2, civ.Index);
			Assert.Same(site, civ.Parent);
			Assert.Same(parameters, civ.Parameters);
			// The box takes the minimum and maximum of each axis separately over the three points,
			// so neither corner is one of the input points. The global offset is enabled here, yet
			// it is not expected in the box.
			Assert.Equal(new Vec3D(-1, 0, 4), civ.Boundary.MinVec3D);
			Assert.Equal(new Vec3D(5, 12, 9), civ.Boundary.MaxVec3D);
		}

		[Fact]
		public void ComFeatureLine_BoundingBoxThatCannotBeRead_LeavesNoBoundary_ButStillGivesTheFeatureLine()
		{
			// The stand-in's GetBoundingBox throws for a feature line without points.
			var featureLine = FeatureLine();

			// With no points no box can be read. The export is still expected, with its header
			// filled and Boundary left null.
			CivSiteFeatureline civ = featureLine.CreateCivilizedObject(new CivSite(), 0, new ExportParameters());

			Assert.NotNull(civ);
			Assert.Equal("43", civ.Head.UniqueHandle);
			Assert.Null(civ.Boundary);
		}

		[Theory]
		[InlineData(false, 0, 0)]
		[InlineData(true, 100, 200)]
		public void ComFeatureLine_Extract_FlatTriplesBecomePoints_OffsetOnXYOnly(bool useOffset, double dx, double dy)
		{
			var featureLine = FeatureLine(new Point3d(5, 7, 30), new Point3d(6, 8, 31));
			var civ = new CivSiteFeatureline();
			var parameters = new ExportParameters { UseGlobalOffset = useOffset, GlobalOffset = new Vec3D(100, 200, 300) };

			// Extract fills the given object in place and returns true. The offset moves only X
			// and Y, so the Z values 30 and 31 pass through. PIPointsCount is expected in
			// PiPointsCount, and the Mini values in the Min properties.
			Assert.True(featureLine.Extract(civ, parameters));

			Assert.Equal(new[] { new Vec3D(5 + dx, 7 + dy, 30), new Vec3D(6 + dx, 8 + dy, 31) }, civ.Points);
			Assert.Equal(1, civ.ElevationPointsCount);
			Assert.Equal(2, civ.PiPointsCount);
			Assert.Equal(12.5, civ.Length2D);
			Assert.Equal(13.0, civ.Length3D);
			Assert.Equal(9, civ.MaxElevation);
			Assert.Equal(4, civ.MinElevation);
			Assert.Equal(0.3, civ.MaxGrade);
			Assert.Equal(-0.2, civ.MinGrade);
		}

		/// <summary>
		/// These expected values show the hex is not read as a signed 32-bit int. "80000000" would
		/// be negative that way, and "1C0000000" needs more than 32 bits.
		/// </summary>
		[Theory]
		[InlineData("1A", "26")]
		[InlineData("80000000", "2147483648")]
		[InlineData("1C0000000", "7516192768")]
		public void FromHexHandle_GivesThePositiveDecimalValue(string hex, string expected)
		{
			Assert.Equal(expected, hex.FromHexHandle());
		}
	}
}

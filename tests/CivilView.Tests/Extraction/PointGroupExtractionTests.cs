/*
 * Converts point groups into CivPointGroup, both from the managed API (PointGroup with
 * CivilDocument) and from COM (LandPointGroup with LandDocument). The conversion takes two calls
 * on the same item: CreateCivilizedObject fills the head and a boundary built from the resolved
 * points' raw drawing coordinates, then Extract appends each resolved point. Extract moves each
 * point on X and Y when UseGlobalOffset is set. Point numbers that match no point are skipped in
 * both steps, and a group without a usable number array makes Extract return false.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.BELRETEC.Interop.Land;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests.Extraction
{
	public class PointGroupExtractionTests
	{
		private static ExportParameters Parameters(bool useOffset)
		{
			// The offset's Z of 300 is never applied to any extracted point.
			return new ExportParameters { UseGlobalOffset = useOffset, GlobalOffset = new Vec3D(100, 200, 300) };
		}

		[Theory]
		[InlineData(false, 0, 0)]
		[InlineData(true, 100, 200)]
		public void ManagedPointGroup_BoundsRawPoints_ExtractsResolvedPointsWithXYOffset(bool useOffset, double dx, double dy)
		{
			var doc = new CivilDocument();
			doc.CogoPoints.Add(new CogoPoint { PointNumber = 1, PointName = "P1", RawDescription = "TREE", MarkerRotation = 0.5, Location = new Point3d(10, 20, 5) });
			doc.CogoPoints.Add(new CogoPoint { PointNumber = 2, PointName = "P2", RawDescription = "POLE", MarkerRotation = 1.5, Location = new Point3d(30, 5, 9) });
			// Number 7 resolves to no point of the drawing.
			var group = new PointGroup { Name = "Trees", Description = "all trees", Handle = new Handle(0x2A), IsOutOfDate = true, PointNumbers = new List<uint> { 1, 7, 2 } };
			var parameters = Parameters(useOffset);
			var parent = new CivSite();

			CivPointGroup civ = group.CreateCivilizedObject(doc, parent, 3, parameters);

			Assert.NotNull(civ);
			Assert.Equal("Trees", civ.Head.Name);
			Assert.Equal("all trees", civ.Head.Description);
			// Handle 0x2A is written as the decimal "42".
			Assert.Equal("42", civ.Head.UniqueHandle);
			Assert.Equal(3, civ.Index);
			Assert.Same(parent, civ.Parent);
			Assert.Same(parameters, civ.Parameters);
			Assert.True(civ.IsOutOfDate);
			// The bounds are drawing coordinates, with no offset, and the unresolved number widens nothing.
			Assert.Equal(new Vec3D(10, 5, 5), civ.Boundary.MinVec3D);
			Assert.Equal(new Vec3D(30, 20, 9), civ.Boundary.MaxVec3D);

			// Extract runs on the item that CreateCivilizedObject returned and fills its Points
			// list.
			Assert.True(group.Extract(doc, civ, parameters));

			// The group lists numbers 1, 7 and 2. Number 7 is skipped, and the rest keep the
			// group's order.
			Assert.Equal(2, civ.Points.Count);
			var p1 = civ.Points[0];
			Assert.Equal("P1", p1.Name);
			Assert.Equal("TREE", p1.RawDescription);
			Assert.Equal(1, p1.Number);
			Assert.Equal(0.5, p1.Rotation);
			// With the offset on, (10, 20, 5) becomes (110, 220, 5); with it off, dx and dy are 0
			// and the point is unchanged.
			Assert.Equal(new Vec3D(10 + dx, 20 + dy, 5), p1.Point);
			Assert.Equal(2, civ.Points[1].Number);
			Assert.Equal(new Vec3D(30 + dx, 5 + dy, 9), civ.Points[1].Point);
		}

		[Fact]
		public void ComPointGroup_ResolvesNumbersThroughTheDocument_HexHandle_XYOffset()
		{
			var doc = new LandDocument();
			doc.PointList.Add(new BelretecPointClass { Number = 4, Name = "A", RawDescription = "MH", Easting = 1, Northing = 2, Elevation = 3, Rotation = 0.25 });
			doc.PointList.Add(new BelretecPointClass { Number = 5, Name = "B", RawDescription = "MH", Easting = -4, Northing = 8, Elevation = 1 });
			// 6 is a stale number: Find gives null for it.
			var group = new LandPointGroup { Name = "Manholes", Description = "mh", Handle = "1A", Points = new[] { 4, 6, 5 } };
			var parameters = Parameters(true);

			CivPointGroup civ = group.CreateCivilizedObject(doc, null, 0, parameters);

			Assert.Equal("Manholes", civ.Head.Name);
			Assert.Equal("mh", civ.Head.Description);
			// COM handles are hexadecimal strings: "1A" becomes "26".
			Assert.Equal("26", civ.Head.UniqueHandle);
			// Easting maps to X and Northing to Y: min(1, -4) = -4, min(2, 8) = 2 and min(3, 1) =
			// 1; the maximum is (1, 8, 3).
			Assert.Equal(new Vec3D(-4, 2, 1), civ.Boundary.MinVec3D);
			Assert.Equal(new Vec3D(1, 8, 3), civ.Boundary.MaxVec3D);

			Assert.True(group.Extract(doc, civ, parameters));

			Assert.Equal(new[] { 4, 5 }, civ.Points.Select(p => p.Number));
			Assert.Equal("A", civ.Points[0].Name);
			Assert.Equal(0.25, civ.Points[0].Rotation);
			// A at (1, 2, 3) becomes (101, 202, 3), and B at (-4, 8, 1) becomes (96, 208, 1).
			Assert.Equal(new Vec3D(101, 202, 3), civ.Points[0].Point);
			Assert.Equal(new Vec3D(96, 208, 1), civ.Points[1].Point);
		}

		/// <summary>
		/// A group that gives no point-number array (null from the managed API, a variant that is
		/// not an int[] from COM) has nothing to extract: Extract says so with false and adds nothing.
		/// </summary>
		[Fact]
		public void GroupWithoutPointNumberArray_ExtractReturnsFalse_ComGroupGetsEmptyBoundary()
		{
			var managed = new PointGroup { Name = "empty", Handle = new Handle(1), PointNumbers = null };
			var managedCiv = new CivPointGroup();
			// A null PointNumbers list makes Extract return false and leaves Points empty.
			Assert.False(managed.Extract(new CivilDocument(), managedCiv, Parameters(false)));
			Assert.Empty(managedCiv.Points);

			var doc = new LandDocument();
			doc.PointList.Add(new BelretecPointClass { Number = 1 });
			// The variant is an object[] rather than an int[], so its numbers are not read even
			// though point 1 exists in the document.
			var com = new LandPointGroup { Name = "odd", Description = "", Handle = "2", Points = new object[] { 1 } };
			CivPointGroup comCiv = com.CreateCivilizedObject(doc, null, 0, Parameters(false));
			Assert.NotNull(comCiv);
			// CreateCivilizedObject still returns an item, and its boundary reports IsMinMax.
			Assert.True(comCiv.Boundary.IsMinMax);
			Assert.False(com.Extract(doc, comCiv, Parameters(false)));
			Assert.Empty(comCiv.Points);
		}
	}
}

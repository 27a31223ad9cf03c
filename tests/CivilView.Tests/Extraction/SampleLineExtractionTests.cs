/*
 * Checks that a sample line group and a sample line are converted into their exported
 * counterparts, with names, descriptions, index and station copied across. The line's vertices
 * must keep their order. When the global offset is enabled it shifts only X and Y.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests.Extraction
{
	public class SampleLineExtractionTests
	{
		/// <summary>
		/// Both cases run the same conversion, first without the offset and then with it. dx and dy
		/// are what the offset (100, 200, 300) should add, so Z is expected unchanged either way.
		/// </summary>
		[Theory]
		[InlineData(false, 0, 0)]
		[InlineData(true, 100, 200)]
		public void SampleLineGroupAndLine_VerticesInOrder_OffsetOnXYOnly(bool useOffset, double dx, double dy)
		{
			var group = new SampleLineGroup { Name = "SLG-1", DisplayName = "SLG-1 (Main)", Description = "every 20 m" };
			var line = new SampleLine
			{
				Name = "0+020", DisplayName = "0+020 (SLG-1)", Description = "section", Station = 20,
				Vertices = new List<SampleLineVertex>
				{
					new SampleLineVertex { Location = new Point3d(-10, 5, 2) },
					new SampleLineVertex { Location = new Point3d(0, 6, 3) },
					new SampleLineVertex { Location = new Point3d(10, 7, 4) }
				}
			};
			var parameters = new ExportParameters { UseGlobalOffset = useOffset, GlobalOffset = new Vec3D(100, 200, 300) };

			CivSamplelineGroup civGroup = group.CreateCivilizedObject(1);
			CivSampleline civLine = line.CreateCivilizedObject(5, parameters);

			Assert.Equal(1, civGroup.Index);
			Assert.Equal("SLG-1", civGroup.Name);
			Assert.Equal("SLG-1 (Main)", civGroup.DisplayName);
			Assert.Equal("every 20 m", civGroup.Description);
			Assert.Equal(5, civLine.Index);
			Assert.Equal("0+020", civLine.Name);
			Assert.Equal("0+020 (SLG-1)", civLine.DisplayName);
			Assert.Equal("section", civLine.Description);
			Assert.Equal(20, civLine.Station);
			// With the offset on, (-10, 5, 2) is expected as (90, 205, 2). X gains 100 and Y gains
			// 200, while the offset's 300 is never added to Z.
			Assert.Equal(new[]
			{
				new Vec3D(-10 + dx, 5 + dy, 2),
				new Vec3D(0 + dx, 6 + dy, 3),
				new Vec3D(10 + dx, 7 + dy, 4)
			}, civLine.Vertices);
		}
	}
}

/*
 * Converts pipe network objects (Network, Pipe, Structure) into civil items through
 * CreateCivilizedObject, and checks which fields are copied as they are and how positions and
 * enums are mapped. A network's UniqueHandle is its Handle printed in decimal, while pipes and
 * structures take the key string the caller passes in. The global offset moves only X and Y of
 * pipe end points and structure positions, and network bounds are copied without it. A final test
 * pins the fallback for host enum values that have no matching case.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests.Extraction
{
	public class PipeNetworkExtractionTests
	{
		/// <summary>
		/// The offset's Z of 300 never appears in any result, which is how the tests show that Z is
		/// left alone.
		/// </summary>
		private static ExportParameters WithOffset()
		{
			return new ExportParameters { UseGlobalOffset = true, GlobalOffset = new Vec3D(100, 200, 300) };
		}

		[Fact]
		public void Network_HeadAndRawBounds_NoBoundsLeavesNoBoundary()
		{
			var parameters = WithOffset();
			var network = new Network
			{
				Name = "Storm", DisplayName = "Storm (1)", Description = "storm sewer", Layer = "C-STRM", Handle = new Handle(0x3E8),
				Bounds = new Extents3d(new Point3d(1, 2, -3), new Point3d(40, 50, 6))
			};

			// Called with a null parent and index 0.
			CivPipeNetwork civ = network.CreateCivilizedObject(null, 0, parameters);

			Assert.Equal("Storm", civ.Head.Name);
			Assert.Equal("Storm (1)", civ.Head.DisplayName);
			Assert.Equal("storm sewer", civ.Head.Description);
			Assert.Equal("C-STRM", civ.Head.LayerName);
			// Handle 0x3E8 is 1000 in decimal, so the head handle is "1000".
			Assert.Equal("1000", civ.Head.UniqueHandle);
			Assert.Same(parameters, civ.Parameters);
			// The bounds are raw: (1, 2, -3) stays as it is instead of becoming (101, 202, -3).
			Assert.Equal(new Vec3D(1, 2, -3), civ.Boundary.MinVec3D);
			Assert.Equal(new Vec3D(40, 50, 6), civ.Boundary.MaxVec3D);

			var withoutExtents = new Network { Name = "Empty", Handle = new Handle(1), Bounds = null };
			// A network without Bounds gets a null Boundary, not an empty box.
			Assert.Null(withoutExtents.CreateCivilizedObject(null, 1, parameters).Boundary);
		}

		[Fact]
		public void Pipe_CallerHandle_StructureHandles_Enums_EndPointsOffsetOnXYOnly()
		{
			// The pipe refers to these structures through their ObjectIds, and the civil pipe
			// stores the numbers of their handles (0x51 and 0x52).
			var start = new Structure { Handle = new Handle(0x51) };
			var end = new Structure { Handle = new Handle(0x52) };
			var pipe = new Pipe
			{
				Name = "P-1", DisplayName = "P-1 (Storm)", Description = "main", Layer = "C-PIPE", Handle = new Handle(0x99),
				PartDescription = "Concrete Pipe", PartSizeName = "300 mm", PartSubType = "RCP",
				StartStructureId = start.ObjectId, EndStructureId = end.ObjectId,
				StartPoint = new Point3d(1, 2, 10), EndPoint = new Point3d(21, 2, 9),
				Bearing = 1.57, Radius = 0, Slope = -0.05,
				InnerDiameterOrWidth = 0.3, InnerHeight = 0.3, OuterDiameterOrWidth = 0.36, OuterHeight = 0.36,
				MinimumCover = 1.1, MaximumCover = 2.2,
				Length2DCenterToCenter = 20, Length3DCenterToCenter = 20.02, Length2DToInsideEdge = 18, Length3DToInsideEdge = 18.02,
				HoldOnResizeType = HoldOnResizeType.ElevationDifference, SubEntityType = PipeSubEntityType.Line,
				FlowDirection = FlowDirectionType.Forward, FlowDirectionMethod = FlowDirectionMethodType.None,
				CrossSectionalShape = SweptShapeType.Circle,
				EnergyGradeLineUp = 11, EnergyGradeLineDown = 10, HydraulicGradeLineUp = 10.5, HydraulicGradeLineDown = 9.5
			};
			var network = new CivPipeNetwork();
			var parameters = WithOffset();

			// The caller's key "pipe-key" becomes UniqueHandle; the pipe's own handle 0x99 is not
			// used for it.
			CivPipe civ = pipe.CreateCivilizedObject(network, 3, "pipe-key", parameters);

			Assert.Equal("P-1", civ.Head.Name);
			Assert.Equal("P-1 (Storm)", civ.Head.DisplayName);
			Assert.Equal("main", civ.Head.Description);
			Assert.Equal("C-PIPE", civ.Head.LayerName);
			Assert.Equal("pipe-key", civ.Head.UniqueHandle);
			Assert.Equal(3, civ.Index);
			Assert.Same(network, civ.Parent);
			Assert.Equal("Concrete Pipe", civ.PartDescription);
			Assert.Equal("300 mm", civ.PartSizeName);
			Assert.Equal("RCP", civ.PartSubType);
			Assert.Equal(0x51, civ.StartStructureHandle);
			Assert.Equal(0x52, civ.EndStructureHandle);
			// Start (1, 2, 10) plus the offset's (100, 200) gives (101, 202, 10), and end (21, 2,
			// 9) gives (121, 202, 9); both elevations are kept.
			Assert.Equal(new Vec3D(101, 202, 10), civ.StartPoint);
			Assert.Equal(new Vec3D(121, 202, 9), civ.EndPoint);
			Assert.Equal(1.57, civ.Bearing);
			Assert.Equal(-0.05, civ.Slope);
			Assert.Equal(0.3, civ.InnerDiameterOrWidth);
			Assert.Equal(0.36, civ.OuterHeight);
			Assert.Equal(1.1, civ.MinimumCover);
			Assert.Equal(2.2, civ.MaximumCover);
			Assert.Equal(20.02, civ.Length3DCenterToCenter);
			Assert.Equal(18, civ.Length2DToInsideEdge);
			Assert.Equal(CivHoldOnResizeType.ElevationDifference, civ.HoldOnResizeType);
			Assert.Equal(CivPipeSubEntityType.Line, civ.SubEntityType);
			Assert.Equal(CivFlowDirectionType.Forward, civ.FlowDirection);
			Assert.Equal(CivFlowDirectionMethodType.None, civ.FlowDirectionMethod);
			Assert.Equal(CivSweptShapeType.Circle, civ.CrossSectionalShape);
			Assert.Equal(11, civ.EnergyGradeLineUp);
			Assert.Equal(9.5, civ.HydraulicGradeLineDown);
		}

		[Fact]
		public void Structure_CallerHandle_NetworkAndOwnHandle_Enums_PositionOffsetOnXYOnly()
		{
			// The network only supplies the handle 0x3E8, which the structure reaches through
			// NetworkId.
			var network = new Network { Handle = new Handle(0x3E8) };
			var structure = new Structure
			{
				Name = "MH-1", DisplayName = "MH-1 (Storm)", Description = "manhole", Layer = "C-STRC", Handle = new Handle(0x51),
				PartDescription = "Eccentric Manhole", PartSizeName = "1200 mm", PartSubType = "MH",
				BoundingShape = BoundingShapeType.Circle, PartType = PartType.Vault,
				Position = new Point3d(1, 2, 12),
				Cover = "C", Frame = "F", Grate = "G", ConnectedPartCount = 3, ConnectedPipesCount = 2,
				NetworkId = network.ObjectId, NetworkName = "Storm", Material = "Concrete",
				Rotation = 0.7, Height = 2.5, RimElevation = 12, SumpElevation = 9.5, SumpDepth = 0.3,
				DiameterOrWidth = 1.2, InnerDiameterOrWidth = 1.0, Length = 1.4, InnerLength = 1.2
			};
			var parameters = WithOffset();

			// The structure is given a null parent, index 2 and the caller key "mh-key".
			CivPipeStructure civ = structure.CreateCivilizedObject(null, 2, "mh-key", parameters);

			Assert.Equal("MH-1", civ.Head.Name);
			Assert.Equal("MH-1 (Storm)", civ.Head.DisplayName);
			Assert.Equal("manhole", civ.Head.Description);
			Assert.Equal("C-STRC", civ.Head.LayerName);
			Assert.Equal("mh-key", civ.Head.UniqueHandle);
			Assert.Equal(2, civ.Index);
			// Position (1, 2, 12) becomes (101, 202, 12): offset on X and Y only.
			Assert.Equal(new Vec3D(101, 202, 12), civ.Position);
			Assert.Equal(CivBoundingShapeType.Circle, civ.BoundingShape);
			Assert.Equal(CivPartType.Vault, civ.PartType);
			// PipeNetworkHandle comes from the network that NetworkId points to, and PartDefHandle
			// from the structure's own handle 0x51.
			Assert.Equal(0x3E8, civ.PipeNetworkHandle);
			Assert.Equal(0x51, civ.PartDefHandle);
			Assert.Equal("Storm", civ.NetworkName);
			Assert.Equal("Concrete", civ.Material);
			Assert.Equal("Eccentric Manhole", civ.PartDescription);
			Assert.Equal("1200 mm", civ.PartSizeName);
			Assert.Equal("MH", civ.PartSubType);
			Assert.Equal("C", civ.Cover);
			Assert.Equal("F", civ.Frame);
			Assert.Equal("G", civ.Grate);
			Assert.Equal(3, civ.ConnectedPartCount);
			Assert.Equal(2, civ.ConnectedPipesCount);
			Assert.Equal(0.7, civ.Rotation);
			Assert.Equal(2.5, civ.Height);
			Assert.Equal(12, civ.RimElevation);
			Assert.Equal(9.5, civ.SumpElevation);
			Assert.Equal(1.2, civ.DiameterOrWidth);
			// InnerLength reads 1.2 while Length was 1.4, so the two length fields are not
			// swapped.
			Assert.Equal(1.2, civ.InnerLength);
		}

		/// <summary>
		/// A host value without a case falls back: to Unknown for the pipe's enums, and to None
		/// (not an Unknown member) for the structure's bounding shape and part type.
		/// </summary>
		[Fact]
		public void PartEnumsWithoutACase_FallBack()
		{
			// A cast lets a C# enum hold 99 even though no named member has that value, which is
			// how a host value with no case is simulated.
			var pipe = new Pipe
			{
				HoldOnResizeType = (HoldOnResizeType)99, SubEntityType = (PipeSubEntityType)99,
				FlowDirection = (FlowDirectionType)99, FlowDirectionMethod = (FlowDirectionMethodType)99,
				CrossSectionalShape = (SweptShapeType)99
			};
			var structure = new Structure { BoundingShape = (BoundingShapeType)99, PartType = (PartType)99 };
			// No offset is set, because only the enum fallbacks are checked.
			var parameters = new ExportParameters();

			CivPipe civPipe = pipe.CreateCivilizedObject(null, 0, "p", parameters);
			CivPipeStructure civStructure = structure.CreateCivilizedObject(null, 0, "s", parameters);

			Assert.Equal(CivHoldOnResizeType.Unknown, civPipe.HoldOnResizeType);
			Assert.Equal(CivPipeSubEntityType.Unknown, civPipe.SubEntityType);
			Assert.Equal(CivFlowDirectionType.Unknown, civPipe.FlowDirection);
			Assert.Equal(CivFlowDirectionMethodType.Unknown, civPipe.FlowDirectionMethod);
			Assert.Equal(CivSweptShapeType.Unknown, civPipe.CrossSectionalShape);
			Assert.Equal(CivBoundingShapeType.None, civStructure.BoundingShape);
			Assert.Equal(CivPartType.None, civStructure.PartType);
		}
	}
}

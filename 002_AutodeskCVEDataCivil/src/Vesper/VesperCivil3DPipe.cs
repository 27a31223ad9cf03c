using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Pipe of a pipe network.
	/// </summary>
	public class VesperCivil3DPipe
	{
		/// <summary>
		/// Start point.
		/// </summary>
		public Vec3D StartPoint { get; set; }

		/// <summary>
		/// End point.
		/// </summary>
		public Vec3D EndPoint { get; set; }

		/// <summary>
		/// Pipe name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Pipe display name.
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// Pipe description.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Description of the part definition.
		/// </summary>
		public string PartDescription { get; set; }

		/// <summary>
		/// Size name of the part.
		/// </summary>
		public string PartSizeName { get; set; }

		/// <summary>
		/// Sub-type of the part.
		/// </summary>
		public string PartSubType { get; set; }

		/// <summary>
		/// Handle of the structure at the start.
		/// </summary>
		public string StartStructureHandle { get; set; }

		/// <summary>
		/// Handle of the structure at the end.
		/// </summary>
		public string EndStructureHandle { get; set; }

		/// <summary>
		/// Bearing.
		/// </summary>
		public double Bearing { get; set; }

		/// <summary>
		/// Radius.
		/// </summary>
		public double Radius { get; set; }

		/// <summary>
		/// Slope.
		/// </summary>
		public double Slope { get; set; }

		/// <summary>
		/// Inner diameter or width.
		/// </summary>
		public double InnerDiameterOrWidth { get; set; }

		/// <summary>
		/// Inner height.
		/// </summary>
		public double InnerHeight { get; set; }

		/// <summary>
		/// Outer diameter or width.
		/// </summary>
		public double OuterDiameterOrWidth { get; set; }

		/// <summary>
		/// Outer height.
		/// </summary>
		public double OuterHeight { get; set; }

		/// <summary>
		/// Minimum cover.
		/// </summary>
		public double MinimumCover { get; set; }

		/// <summary>
		/// Maximum cover.
		/// </summary>
		public double MaximumCover { get; set; }

		/// <summary>
		/// 2D length between structure centers.
		/// </summary>
		public double Length2DCenterToCenter { get; set; }

		/// <summary>
		/// 3D length between structure centers.
		/// </summary>
		public double Length3DCenterToCenter { get; set; }

		/// <summary>
		/// 2D length between structure inside edges.
		/// </summary>
		public double Length2DToInsideEdge { get; set; }

		/// <summary>
		/// 3D length between structure inside edges.
		/// </summary>
		public double Length3DToInsideEdge { get; set; }

		/// <summary>
		/// Hold-on-resize code: 0 centerline, 1 crown, 2 invert.
		/// </summary>
		public int HORType { get; set; }

		/// <summary>
		/// Pipe sub-entity code: 0 curved, 1 flex, 2 segmented, 3 straight.
		/// </summary>
		public int PSEType { get; set; }

		/// <summary>
		/// Flow direction code: 0 bidirectional, 1 end to start, 2 start to end.
		/// </summary>
		public int FlowDirection { get; set; }

		/// <summary>
		/// Flow direction method code: 0 bidirectional, 1 by slope, 2 end to start, 3 start to end.
		/// </summary>
		public int FlowDirectionMethod { get; set; }

		/// <summary>
		/// Cross-section shape code, 0 (undefined) to 7 (rectangular).
		/// </summary>
		public int CrossSectionalShape { get; set; }

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public VesperCivil3DPipe()
		{
		}
	}
}

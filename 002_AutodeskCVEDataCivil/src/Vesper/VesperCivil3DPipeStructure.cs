using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Structure of a pipe network.
	/// </summary>
	public class VesperCivil3DPipeStructure
	{
		/// <summary>
		/// Center position of the structure.
		/// </summary>
		public Vec3D Position { get; set; }

		/// <summary>
		/// Cover name.
		/// </summary>
		public string Cover { get; set; }

		/// <summary>
		/// Frame name.
		/// </summary>
		public string Frame { get; set; }

		/// <summary>
		/// Grate name.
		/// </summary>
		public string Grate { get; set; }

		/// <summary>
		/// Number of parts the structure is connected to.
		/// </summary>
		public int ConnectedPartCount { get; set; }

		/// <summary>
		/// Number of pipes the structure is connected to.
		/// </summary>
		public int ConnectedPipesCount { get; set; }

		/// <summary>
		/// Handle of the owning pipe network.
		/// </summary>
		public string NetworkId { get; set; }

		/// <summary>
		/// Name of the owning pipe network.
		/// </summary>
		public string NetworkName { get; set; }

		/// <summary>
		/// Structure name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Structure display name.
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// Material name.
		/// </summary>
		public string Material { get; set; }

		/// <summary>
		/// Handle of the part definition.
		/// </summary>
		public string PartDefId { get; set; }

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
		/// Rotation of the structure.
		/// </summary>
		public double Rotation { get; set; }

		/// <summary>
		/// Height of the bounding shape.
		/// </summary>
		public double Height { get; set; }

		/// <summary>
		/// Height of the frame.
		/// </summary>
		public double FrameHeight { get; set; }

		/// <summary>
		/// Diameter of the frame.
		/// </summary>
		public double FrameDiameter { get; set; }

		/// <summary>
		/// Wall thickness.
		/// </summary>
		public double WallThickness { get; set; }

		/// <summary>
		/// Floor thickness.
		/// </summary>
		public double FloorThickness { get; set; }

		/// <summary>
		/// Height of the cone part, if present.
		/// </summary>
		public double ConeHeight { get; set; }

		/// <summary>
		/// Rim elevation.
		/// </summary>
		public double RimElevation { get; set; }

		/// <summary>
		/// Height from top of rim to sump.
		/// </summary>
		public double RimToSumpHeight { get; set; }

		/// <summary>
		/// Sump depth.
		/// </summary>
		public double SumpDepth { get; set; }

		/// <summary>
		/// Sump elevation.
		/// </summary>
		public double SumpElevation { get; set; }

		/// <summary>
		/// Barrel / pipe clearance.
		/// </summary>
		public double BarrelPipeClearance { get; set; }

		/// <summary>
		/// Diameter or width of the structure.
		/// </summary>
		public double DiameterOrWidth { get; set; }

		/// <summary>
		/// Diameter or width of the inner layer.
		/// </summary>
		public double InnerDiameterOrWidth { get; set; }

		/// <summary>
		/// Length of the structure.
		/// </summary>
		public double Length { get; set; }

		/// <summary>
		/// Length of the inner layer.
		/// </summary>
		public double InnerLength { get; set; }

		/// <summary>
		/// Bounding shape code: 0 undefined, 1 box, 2 cylinder, 3 sphere.
		/// </summary>
		public int BoundingShape { get; set; }

		/// <summary>
		/// Part type code, 0 (undefined) to 9 (wire).
		/// </summary>
		public int PartType { get; set; }

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public VesperCivil3DPipeStructure()
		{
		}
	}
}

using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Tag describing a surface.
	/// </summary>
	public class VesperTagCivil3DSurface : VesperElement
	{
		/// <summary>
		/// Surface handle.
		/// </summary>
		public string Handle { get; }

		/// <summary>
		/// Surface description.
		/// </summary>
		public string Description { get; }

		/// <summary>
		/// Surface layer.
		/// </summary>
		public string Layer { get; }

		/// <summary>
		/// Material name.
		/// </summary>
		public string Material { get; }

		/// <summary>
		/// Material id.
		/// </summary>
		public int MaterialId { get; }

		/// <summary>
		/// Texture repeat in U.
		/// </summary>
		public double UMapRepeat { get; }

		/// <summary>
		/// Texture repeat in V.
		/// </summary>
		public double VMapRepeat { get; }

		/// <summary>
		/// Number of points of the original surface.
		/// </summary>
		public int OriginalPointCount { get; }

		/// <summary>
		/// Number of faces of the original surface.
		/// </summary>
		public int OriginalFaceCount { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="handle">Surface handle</param>
		/// <param name="description">Surface description</param>
		/// <param name="layer">Surface layer</param>
		/// <param name="material">Material name</param>
		/// <param name="materialId">Material id</param>
		/// <param name="uMapRepeat">Texture repeat in U</param>
		/// <param name="vMapRepeat">Texture repeat in V</param>
		/// <param name="originalPointCount">Number of original points</param>
		/// <param name="originalFaceCount">Number of original faces</param>
		public VesperTagCivil3DSurface(string handle, string description, string layer, string material, int materialId, double uMapRepeat, double vMapRepeat, int originalPointCount, int originalFaceCount)
		{
			Handle = handle;
			Description = description;
			Layer = layer;
			Material = material;
			MaterialId = materialId;
			UMapRepeat = uMapRepeat;
			VMapRepeat = vMapRepeat;
			OriginalPointCount = originalPointCount;
			OriginalFaceCount = originalFaceCount;
		}
	}
}

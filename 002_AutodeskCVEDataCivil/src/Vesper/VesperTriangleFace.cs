using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Triangle of a mesh.
	/// </summary>
	public class VesperTriangleFace
	{
		/// <summary>
		/// Index of the first vertex.
		/// </summary>
		public int IndexA { get; }

		/// <summary>
		/// Index of the second vertex.
		/// </summary>
		public int IndexB { get; }

		/// <summary>
		/// Index of the third vertex.
		/// </summary>
		public int IndexC { get; }

		/// <summary>
		/// Material id.
		/// </summary>
		public int MaterialId { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="indexA">Index of the first vertex</param>
		/// <param name="indexB">Index of the second vertex</param>
		/// <param name="indexC">Index of the third vertex</param>
		/// <param name="materialId">Material id</param>
		public VesperTriangleFace(int indexA, int indexB, int indexC, int materialId)
		{
			IndexA = indexA;
			IndexB = indexB;
			IndexC = indexC;
			MaterialId = materialId;
		}
	}
}

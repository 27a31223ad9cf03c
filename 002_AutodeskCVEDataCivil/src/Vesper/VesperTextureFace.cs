using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Texture triangle of a mesh.
	/// </summary>
	public class VesperTextureFace
	{
		/// <summary>
		/// Index of the first texture vertex.
		/// </summary>
		public int IndexA { get; }

		/// <summary>
		/// Index of the second texture vertex.
		/// </summary>
		public int IndexB { get; }

		/// <summary>
		/// Index of the third texture vertex.
		/// </summary>
		public int IndexC { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="indexA">Index of the first texture vertex</param>
		/// <param name="indexB">Index of the second texture vertex</param>
		/// <param name="indexC">Index of the third texture vertex</param>
		public VesperTextureFace(int indexA, int indexB, int indexC)
		{
			IndexA = indexA;
			IndexB = indexB;
			IndexC = indexC;
		}
	}
}

using System.Collections.Generic;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Triangle mesh with optional texture mapping.
	/// </summary>
	public class VesperTriangleMesh : VesperElement
	{
		/// <summary>
		/// Mesh name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Mesh vertices.
		/// </summary>
		public List<Vec3D> Vertices { get; }

		/// <summary>
		/// Triangles, as indices into Vertices.
		/// </summary>
		public List<VesperTriangleFace> Faces { get; }

		/// <summary>
		/// Texture vertices.
		/// </summary>
		public List<Vec3D> TextureVertices { get; }

		/// <summary>
		/// Texture triangles, as indices into TextureVertices.
		/// </summary>
		public List<VesperTextureFace> TextureFaces { get; }

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public VesperTriangleMesh()
		{
			Vertices = new List<Vec3D>();
			Faces = new List<VesperTriangleFace>();
			TextureVertices = new List<Vec3D>();
			TextureFaces = new List<VesperTextureFace>();
		}
	}
}

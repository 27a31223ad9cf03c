using System;
using System.IO;
using Ignytion.Math.Geometry3D;
using System.Text;
using Autodesk.CVE.Data.Vesper;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Represents a civil surface.
    /// </summary>
	public class CivSurface : CivItem
	{
		#region [ Properties - Public Overrideable]

		/// <summary>
		/// Constant per type; callers can branch on it without inspecting the mesh.
		/// </summary>
		public override CivItemType ItemType
		{
			get { return CivItemType.Surface; }
		}

		public override string FullName
		{
			// The localized format string takes the head name as its only argument.
			get { return string.Format(Localizer.Get("RefNameFullCivilSurface"), Head.Name); }
		}

		public override string ShortName
		{
			get { return string.Format(Localizer.Get("RefNameShortCivilSurface"), Head.Name); }
		}

		/// <summary>
		/// Surfaces always report as visualizable, even when Mesh is null; AsVesper then returns
		/// null.
		/// </summary>
		public override bool CanVisualize
		{
			get { return true; }
		}
		#endregion [ Properties - Public Overrideable]

		#region [ Properties - Public]

		public bool IsOutOfDate { get; set; }
		public string Material { get; set; }
		public int MaterialId { get; set; }
		public double UMapRepeat { get; set; }
		public double VMapRepeat { get; set; }
		public string StyleName { get; set; }
		/// <summary>
		/// Counts as supplied before duplicate points were merged; AsText prints them beside the
		/// mesh's current counts.
		/// </summary>
		public int OriginalPointCount { get; set; }
		public int OriginalFaceCount { get; set; }
		public CivMeshTriangles Mesh { get; set; }
		#endregion [ Properties - Public]

		#region [ Constructors ]

		public CivSurface()
		{
			Initialize();
		}

		#endregion [ Constructors ]

		#region [ Standards Methods ]

		/// <summary>
		/// Resets this class's fields first, then the reconstructed and process data, then the
		/// base, so the base state is set last.
		/// </summary>
		private void Initialize()
		{
			// [ Class ]
			IsOutOfDate = false;
			Mesh = null;
			Material = null;
			MaterialId = 0;
			UMapRepeat = 0;
			VMapRepeat = 0;
			StyleName = null;
			OriginalPointCount = 0;
			OriginalFaceCount = 0;

			// [ Reconstructed Data ]
            InitializeReconstructedData();

			// [ Process Data ]
            InitializeProcessData();

			// [ Base ]
			base.Initialize();
		}

        private void InitializeReconstructedData()
        {
            // [ Base ]
            base.InitializeReconstructedData();
        }

        private void InitializeProcessData()
        {                                   
            // [ Base ]
            base.InitializeProcessData();
        }

		/// <summary>
		/// Dispose the class' objects and this instance of the class.
		/// </summary>
		/// <param name="disposing">Flag to indicate if called from <b>Dispose()</b> so we dispose any <see cref="IDisposable"/> data.</param>
		protected override void Dispose(bool disposing)
		{
			// Guards against a second Dispose call clearing an already cleared mesh.
			if( !Disposed )
			{
				if (disposing)
				{
					// [ Class ]
					Clear(false);
				}
				Disposed = true;
			}
		}

		/// <summary>
		/// Clear the class and its objects of data. This does not dispose of the class, which must be done explicitly.
		/// </summary>
		/// <param name="initialize">Flag set to true to initialize the class' objects to their defaults.</param>
		public override void Clear(bool initialize)
		{
			// [ Class ]
			if (Mesh!=null)
			{
				// Empties the existing mesh's lists in place; the reference stays set unless
				// initialize also runs Initialize, which sets it to null.
				Mesh.Clear();
			}

			// [ Reconstructed Data ]
            ClearReconstructedData(initialize);

			// [ Process Data ]
            ClearProcessData(initialize);

			// [ Class ]
			if (initialize)
			{
				// Runs after the mesh is emptied, so the emptied mesh is then detached by Mesh =
				// null.
				Initialize();
			}

			// [ Base - since IsInitialized is in here ]
			base.Clear(initialize);
		}

		public override void ClearReconstructedData(bool initialize)
        {
            // [ Class ]
            if (initialize)
            {
                InitializeReconstructedData();
            }

            // [ Base ]
            base.ClearReconstructedData(initialize);
        }

        public override void ClearProcessData(bool initialize)
        {                             
            // [ Class ]
            if (initialize)
            {
                InitializeProcessData();
            }

            // [ Base ]
            base.ClearProcessData(initialize);
        }

		#endregion [ Standards Methods ]

		#region [ Virtual Methods - Public]

		/// <summary>
		/// Field order must match Write exactly: base data, material, id, U and V repeat, style,
		/// original counts, a mesh flag, then the four mesh lists.
		/// </summary>
		public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
		{
			// Read base class properties
			base.Read(br, parameters, parent);
			// Read contents from input file and parse structure
			//
			// [ Class ]
			Material = IoHelper.ReadString(br);
			MaterialId = br.ReadInt32();
			UMapRepeat = br.ReadDouble();
			VMapRepeat = br.ReadDouble();
			StyleName = IoHelper.ReadString(br);
			OriginalPointCount = br.ReadInt32();
			OriginalFaceCount = br.ReadInt32();
			// Mesh object
			bool meshExists = br.ReadBoolean();
			// When the flag is false, Mesh is left as it was before the read, not reset to null.
			if (meshExists)
			{
				Mesh = new CivMeshTriangles();
				// Points
				IoHelper.Read(br, Mesh.Vertices);
				// Texture Points
				IoHelper.Read(br, Mesh.TextureVertices);
				// Faces
				IoHelper.Read(br, Mesh.Faces);
				// Texture Faces
				IoHelper.Read(br, Mesh.TextureFaces);
			}
		}

		/// <summary>
		/// Any change to the order or types here must be mirrored in Read, or older and newer files
		/// stop reading back.
		/// </summary>
		public override void Write(BinaryWriter bw)
		{
			// Write base class properties
			base.Write(bw);
			// Write class' properties
			//
			// [ Class ]
			IoHelper.Write(bw, Material);
			bw.Write(MaterialId);
			bw.Write(UMapRepeat);
			bw.Write(VMapRepeat);
			IoHelper.Write(bw, StyleName);
			bw.Write(OriginalPointCount);
			bw.Write(OriginalFaceCount);
			// Mesh object
			if (Mesh == null)
			{
				// A single false flag stands for a missing mesh so that Read knows to skip the
				// four lists.
				bw.Write(false);
			}
			else
			{
				bw.Write(true);
				// Points
				IoHelper.Write(bw, Mesh.Vertices);
				// Texture Points
				IoHelper.Write(bw, Mesh.TextureVertices);
				// Triangles
				IoHelper.Write(bw, Mesh.Faces);
				// Texture Triangles
				IoHelper.Write(bw, Mesh.TextureFaces);
			}
		}

		/// <summary>
		/// Compute the boundary of the item.
		/// </summary>
		/// <returns>Boundary of the item.</returns>
		public override Boundary ComputeBoundary()
		{
			// With no mesh the stored boundary is also cleared, so a stale boundary never outlives
			// its mesh.
			if (Mesh==null)
			{
				Boundary = null;
				return Boundary;
			}

			Boundary = new Boundary();
			// Only vertex positions widen the boundary; an empty vertex list leaves a freshly
			// constructed Boundary.
			foreach (var vertex in Mesh.Vertices)
			{
				Boundary.Apply(vertex);
			}

			return Boundary;
		}

		/// <summary>
		/// Returns the civil 3d surface as a string of data.
		/// </summary>
		/// <returns></returns>
		public override string AsText()
		{
			var str = new StringBuilder();
			str.Append(base.AsText() + "\n");
			str.Append("--- Item Data ---\n");
			str.AppendFormat("Material/ID            : {0} / {1}\n", Material, MaterialId);
			str.AppendFormat("UMap/VMap Repeat       : {0} / {1}\n", UMapRepeat, VMapRepeat);
			str.AppendFormat("Style Name             : {0}\n", StyleName);
			// Shows 0 for the current count when there is no mesh, so the line is always printed.
			str.AppendFormat("# Verts (before/after) : {0} / {1}\n", OriginalPointCount, (Mesh != null && Mesh.Vertices != null) ? Mesh.Vertices.Count : 0);
			str.AppendFormat("# Faces (before/after) : {0} / {1}\n", OriginalFaceCount, (Mesh != null && Mesh.Faces != null) ? Mesh.Faces.Count : 0);
			if (Mesh!=null)
			{
				if ((Mesh.Vertices!=null) && (Mesh.Vertices.Count > 0))
				{
					str.Append("\n--- Vertices ---\n");
					for (int i = 0; i < Mesh.Vertices.Count; i++)
					{
						str.AppendFormat("[{0}] {1}\n", i, Mesh.Vertices[i]);
					}
				}
				if ((Mesh.Faces!=null) && (Mesh.Faces.Count > 0))
				{
					str.Append("\n--- Faces ---\n");
					for (int i = 0; i < Mesh.Faces.Count; i++)
					{
						var face = Mesh.Faces[i];
						str.AppendFormat("[{0}] {1}, {2}, {3}, {4}\n", i, face.IndexA, face.IndexB, face.IndexC, face.MaterialId);
					}
				}
				if ((Mesh.TextureVertices!=null) && (Mesh.TextureVertices.Count > 0))
				{
					str.Append("\n--- Texture Vertices ---\n");
					for (int i = 0; i < Mesh.TextureVertices.Count; i++)
					{
						str.AppendFormat("[{0}] {1}\n", i, Mesh.TextureVertices[i]);
					}
				}
				if ((Mesh.TextureFaces != null) && (Mesh.TextureFaces.Count > 0))
				{
					str.Append("\n--- Texture Faces ---\n");
					for (int i = 0; i < Mesh.TextureFaces.Count; i++)
					{
						var face = Mesh.TextureFaces[i];
						str.AppendFormat("[{0}] {1}, {2}, {3}\n", i, face.IndexA, face.IndexB, face.IndexC);
					}
				}
			}

			return str.ToString();
		}

		/// <summary>
		/// Return the item as a Vesper Triangle Mesh.
		/// </summary>
		/// <returns></returns>
		public VesperTriangleMesh AsVesper()
		{
			// No mesh, or a mesh with no vertices, yields null rather than an empty renderable
			// mesh.
			if (Mesh == null)
			{
				return null;
			}
			if (Mesh.Vertices.Count == 0)
			{
				return null;
			}
			// Set preliminary info
			var vsurface = new VesperTriangleMesh()
			{
				Name = this.Head.Name
			};
			// Points
			foreach (var item in Mesh.Vertices)
			{
				vsurface.Vertices.Add(item);
			}
			// Faces
			foreach (var item in Mesh.Faces)
			{
				// Material Id - Vesper doesn't like negative workflow values... so we'll just make them positive right now
				int mid = item.MaterialId;
				// Face ids are stored negative to mean reversed order; only their magnitude is
				// passed on, so -3 becomes 3.
				if (mid < 0)
				{
					mid = -mid;
				}
				vsurface.Faces.Add(new VesperTriangleFace(item.IndexA, item.IndexB, item.IndexC, mid));
			}
			// Texture Vertices
			if (Mesh.TextureVertices != null)
			{
				if (Mesh.TextureVertices.Count > 0)
				{
					// points
					foreach (var item in Mesh.TextureVertices)
					{
						vsurface.TextureVertices.Add(item);
					}
				}
			}
			// Texture Faces
			if (Mesh.TextureFaces != null)
			{
				if (Mesh.TextureFaces.Count > 0)
				{
					// Faces
					foreach (var item in Mesh.TextureFaces)
					{
						vsurface.TextureFaces.Add(new VesperTextureFace(item.IndexA, item.IndexB, item.IndexC));
					}
				}
			}
            // Surface Tag
			// There is no negative material ID on model space elements... sadly... so we'll move it positive
			int matId = MaterialId;
			// Same sign rule as the faces: a surface material id of -7 is tagged as 7.
			if (matId < 0)
			{
				matId = -matId;
			}
            // The tag carries the surface metadata, including the original point and face counts,
            // along with the mesh.
            var tag = new VesperTagCivil3DSurface(Head.UniqueHandle, Head.Description, Head.LayerName, 
                Material, matId, UMapRepeat, VMapRepeat, OriginalPointCount, OriginalFaceCount);
            // Add the tag to the element
            vsurface.AddElement(tag);

			return vsurface;
		}

		#endregion [ Virtual Methods - Public]
	}
}

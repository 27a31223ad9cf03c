using System.Collections.Generic;
using System.IO;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// This class provides helper functions for IO.
	/// </summary>
	public class IoHelper
	{
		/// <summary>
		/// Reads a point/vector from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <returns>The read point.</returns>
		public static Vec2D ReadVec2D(BinaryReader br)
		{
			// C# evaluates arguments left to right, so the first double read is X and the second
			// is Y. This matches the order Write uses.
			return new Vec2D(br.ReadDouble(), br.ReadDouble());
		}

		/// <summary>
		/// Reads a point/vector from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <returns>The read point.</returns>
		public static Vec3D ReadVec3D(BinaryReader br)
		{
			// The arguments are read left to right as X, Y, Z, matching the order Write uses. A
			// Vec3D takes 24 bytes.
			return new Vec3D(br.ReadDouble(), br.ReadDouble(), br.ReadDouble());
		}

		/// <summary>
		/// Reads a collection of points/vectors from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of points to read into.</param>
		public static void Read(BinaryReader br, ICollection<Vec2D> collection)
		{
			// Every collection reader expects an Int32 count before the items. Items are appended
			// to the collection, which is not cleared. A count of zero or less adds nothing.
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				collection.Add(ReadVec2D(br));
			}
		}

		/// <summary>
		/// Reads a collection of points/vectors from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of points to read into.</param>
		public static void Read(BinaryReader br, ICollection<Vec3D> collection)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				collection.Add(ReadVec3D(br));
			}
		}

		/// <summary>
		/// Writes the given point to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="vector">The value to write.</param>
		public static void Write(BinaryWriter bw, Vec2D vector)
		{
			bw.Write(vector.X);
			bw.Write(vector.Y);
		}

		/// <summary>
		/// Writes the given point to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="vector">The value to write.</param>
		public static void Write(BinaryWriter bw, Vec3D vector)
		{
			bw.Write(vector.X);
			bw.Write(vector.Y);
			bw.Write(vector.Z);
		}
		
		/// <summary>
		/// Writes a collection of points to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of points.</param>
		public static void Write(BinaryWriter bw, ICollection<Vec2D> collection)
		{
			// The count is taken before the items are enumerated, so the collection must not
			// change during the write. For example, two Vec3D values take 4 + 2 × 24 = 52 bytes.
			bw.Write(collection.Count);
			foreach (var vector in collection)
			{
				Write(bw, vector);
			}
		}

		/// <summary>
		/// Writes a collection of points to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of points.</param>
		public static void Write(BinaryWriter bw, ICollection<Vec3D> collection)
		{
			bw.Write(collection.Count);
			foreach (var vector in collection)
			{
				Write(bw, vector);
			}
		}

		/// <summary>
		/// Writes the given string to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="text">The string to write.</param>
		public static void Write(BinaryWriter bw, string text)
		{
			// Layout: an Int32 length, the characters, then one zero byte. Null and empty strings
			// both write a length of 0 and read back as empty. The length counts chars, not bytes,
			// so the reader must use the writer's encoding. With the default UTF-8, "abc" takes 4
			// + 3 + 1 = 8 bytes.
			if (string.IsNullOrEmpty(text))
			{
				bw.Write(0);
			}
			else
			{
				bw.Write(text.Length);
				bw.Write(text.ToCharArray());
			}
			// The trailing byte is always written and ReadString always consumes it. Dropping it
			// on either side shifts every later field.
			bw.Write((byte)0);
		}

		/// <summary>
		/// Reads a string from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <returns>The read string.</returns>
		public static string ReadString(BinaryReader br)
		{
			string text = string.Empty;
			// A zero or negative length yields an empty string, but the trailing byte is still
			// consumed.
			int length = br.ReadInt32();
			if (length > 0)
			{
				text = new string(br.ReadChars(length));
			}
			// Consumes the zero byte that Write adds after every string.
			br.ReadByte();
			return text;
		}

		/// <summary>
		/// Writes a collection of strings to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of strings.</param>
		public static void Write(BinaryWriter bw, ICollection<string> collection)
		{
			bw.Write(collection.Count);
			foreach (string s in collection)
			{
				Write(bw, s);
			}
		}

		/// <summary>
		/// Reads a collection of strings from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of strings to read into.</param>
		public static void Read(BinaryReader br, ICollection<string> collection)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				collection.Add(ReadString(br));
			}
		}

		/// <summary>
		/// Writes a collection of doubles to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of doubles.</param>
		public static void Write(BinaryWriter bw, ICollection<double> collection)
		{
			bw.Write(collection.Count);
			foreach (double v in collection)
			{
				bw.Write(v);
			}
		}

		/// <summary>
		/// Reads a collection of doubles from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of doubles to read into.</param>
		public static void Read(BinaryReader br, ICollection<double> collection)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				collection.Add(br.ReadDouble());
			}
		}

		/// <summary>
		/// Writes a collection of long integers to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of long integers.</param>
		public static void Write(BinaryWriter bw, ICollection<long> collection)
		{
			bw.Write(collection.Count);
			foreach (long v in collection)
			{
				bw.Write(v);
			}
		}

		/// <summary>
		/// Reads a collection of long integers from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of long integers to read into.</param>
		public static void Read(BinaryReader br, ICollection<long> collection)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				collection.Add(br.ReadInt64());
			}
		}

		/// <summary>
		/// Writes a collection of mesh triangles to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of mesh triangles.</param>
		public static void Write(BinaryWriter bw, ICollection<CivMeshTriangle> collection)
		{
			bw.Write(collection.Count);
			foreach (CivMeshTriangle v in collection)
			{
				// Each triangle is four Int32 values in the order A, B, C, MaterialId. The reader
				// passes them to the constructor in this same order.
				bw.Write(v.IndexA);
				bw.Write(v.IndexB);
				bw.Write(v.IndexC);
				bw.Write(v.MaterialId);
			}
		}

		/// <summary>
		/// Reads a collection of mesh triangles from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of mesh triangles to read into.</param>
		public static void Read(BinaryReader br, ICollection<CivMeshTriangle> collection)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				// The four arguments are read left to right, so they map to A, B, C and MaterialId
				// exactly as written.
				collection.Add(new CivMeshTriangle(
					br.ReadInt32(),
					br.ReadInt32(),
					br.ReadInt32(),
					br.ReadInt32()
				));
			}
		}

		/// <summary>
		/// Writes a collection of mesh texture triangles to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of mesh texture triangles.</param>
		public static void Write(BinaryWriter bw, ICollection<CivMeshTextureTriangle> collection)
		{
			bw.Write(collection.Count);
			foreach (CivMeshTextureTriangle v in collection)
			{
				// Texture triangles carry only three indices and no material, 12 bytes each.
				bw.Write(v.IndexA);
				bw.Write(v.IndexB);
				bw.Write(v.IndexC);
			}
		}

		/// <summary>
		/// Reads a collection of mesh texture triangles from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of mesh texture triangles to read into.</param>
		public static void Read(BinaryReader br, ICollection<CivMeshTextureTriangle> collection)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				collection.Add(new CivMeshTextureTriangle(
					br.ReadInt32(),
					br.ReadInt32(),
					br.ReadInt32()
				));
			}
		}

		/// <summary>
		/// Writes a collection of design speeds to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of design speeds.</param>
		public static void Write(BinaryWriter bw, ICollection<CivDesignSpeed> collection)
		{
			bw.Write(collection.Count);
			foreach (CivDesignSpeed v in collection)
			{
				// Read back as two doubles, an Int64 and a string. The writer must keep this order
				// and SpeedNumber must be written as 8 bytes.
				bw.Write(v.Station);
				bw.Write(v.Value);
				bw.Write(v.SpeedNumber);
				Write(bw, v.Comment);
			}
		}

		/// <summary>
		/// Reads a collection of design speeds from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of design speeds to read into.</param>
		public static void Read(BinaryReader br, ICollection<CivDesignSpeed> collection)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				// Arguments are evaluated left to right, so the station is read first and the
				// comment last.
				collection.Add(new CivDesignSpeed(br.ReadDouble(), br.ReadDouble(), br.ReadInt64(), ReadString(br)));
			}
		}

		/// <summary>
		/// Writes a collection of subassembly points to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of subassembly points.</param>
		public static void Write(BinaryWriter bw, ICollection<CivSubassemblyPoint> collection)
		{
			bw.Write(collection.Count);
			foreach (var v in collection)
			{
				// Each item writes its own layout, which must match what its Read consumes.
				v.Write(bw);
			}
		}

		/// <summary>
		/// Reads a collection of subassembly points from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of subassembly points to read into.</param>
		/// <param name="parameters">Export parameters.</param>
		/// <param name="parent">The parent object to which the item belongs.</param>
		public static void Read(BinaryReader br, ICollection<CivSubassemblyPoint> collection,
			ExportParameters parameters, CivItem parent)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				// An item is added only after its Read returns. If Read throws, the items read
				// before it stay in the collection and the partial item does not.
				CivSubassemblyPoint p = new CivSubassemblyPoint();
				p.Read(br, parameters, parent);
				collection.Add(p);
			}
		}

		/// <summary>
		/// Writes a collection of subassembly links to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of subassembly links.</param>
		public static void Write(BinaryWriter bw, ICollection<CivSubassemblyLink> collection)
		{
			bw.Write(collection.Count);
			foreach (var v in collection)
			{
				v.Write(bw);
			}
		}

		/// <summary>
		/// Reads a collection of subassembly links from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of subassembly links to read into.</param>
		/// <param name="parameters">Export parameters.</param>
		/// <param name="parent">The parent object to which the item belongs.</param>
		public static void Read(BinaryReader br, ICollection<CivSubassemblyLink> collection,
			ExportParameters parameters, CivItem parent)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				CivSubassemblyLink l = new CivSubassemblyLink();
				l.Read(br, parameters, parent);
				collection.Add(l);
			}
		}

		/// <summary>
		/// Writes a collection of subassembly shapes to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of subassembly shapes.</param>
		public static void Write(BinaryWriter bw, ICollection<CivSubassemblyShape> collection)
		{
			bw.Write(collection.Count);
			foreach (var v in collection)
			{
				v.Write(bw);
			}
		}

		/// <summary>
		/// Reads a collection of subassembly shapes from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of subassembly shapes to read into.</param>
		/// <param name="parameters">Export parameters.</param>
		/// <param name="parent">The parent object to which the item belongs.</param>
		public static void Read(BinaryReader br, ICollection<CivSubassemblyShape> collection,
			ExportParameters parameters, CivItem parent) 
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				CivSubassemblyShape s = new CivSubassemblyShape();
				s.Read(br, parameters, parent);
				collection.Add(s);
			}
		}

		/// <summary>
		/// Writes a collection of calc links to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of calc links.</param>
		public static void Write(BinaryWriter bw, ICollection<CivCalcLink> collection)
		{
			bw.Write(collection.Count);
			foreach (var v in collection)
			{
				v.Write(bw);
			}
		}

		/// <summary>
		/// Reads a collection of calc links from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of calc links to read into.</param>
		/// <param name="parameters">Export parameters.</param>
		/// <param name="parent">The parent object to which the item belongs.</param>
		public static void Read(BinaryReader br, ICollection<CivCalcLink> collection,
			ExportParameters parameters, CivItem parent)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				CivCalcLink l = new CivCalcLink();
				l.Read(br, parameters, parent);
				collection.Add(l);
			}
		}

		/// <summary>
		/// Writes a collection of calc points to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of calc points.</param>
		public static void Write(BinaryWriter bw, ICollection<CivCalcPoint> collection)
		{
			bw.Write(collection.Count);
			foreach (var v in collection)
			{
				v.Write(bw);
			}
		}

		/// <summary>
		/// Reads a collection of calc points from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of calc points to read into.</param>
		/// <param name="parameters">Export parameters.</param>
		/// <param name="parent">The parent object to which the item belongs.</param>
		public static void Read(BinaryReader br, ICollection<CivCalcPoint> collection,
			ExportParameters parameters, CivItem parent) 
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				CivCalcPoint p = new CivCalcPoint();
				p.Read(br, parameters, parent);
				collection.Add(p);
			}
		}

		/// <summary>
		/// Writes a collection of calc shapes to the file stream.
		/// </summary>
		/// <param name="bw">Binary stream writer.</param>
		/// <param name="collection">The collection of calc shapes.</param>
		public static void Write(BinaryWriter bw, ICollection<CivCalcShape> collection)
		{
			bw.Write(collection.Count);
			foreach (var v in collection)
			{
				v.Write(bw);
			}
		}

		/// <summary>
		/// Reads a collection of calc shapes from the file stream.
		/// </summary>
		/// <param name="br">Binary stream reader.</param>
		/// <param name="collection">The collection of calc shapes to read into.</param>
		/// <param name="parameters">Export parameters.</param>
		/// <param name="parent">The parent object to which the item belongs.</param>
		public static void Read(BinaryReader br, ICollection<CivCalcShape> collection,
			ExportParameters parameters, CivItem parent)
		{
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				CivCalcShape s = new CivCalcShape();
				s.Read(br, parameters, parent);
				collection.Add(s);
			}
		}
	}
}

// Stands in for the host CAD program's database types, which are not on these machines.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
	public enum OpenMode
	{
		ForRead,
		ForWrite
	}

	public struct Handle
	{
		public Handle(long value)
			: this()
		{
			Value = value;
		}

		public long Value { get; private set; }
	}

	/// <summary>
	/// Names an object of the drawing; GetObject gives back the object it was made for.
	/// </summary>
	public struct ObjectId
	{
		private readonly DBObject _object;

		public ObjectId(DBObject obj)
		{
			_object = obj;
		}

		public Handle Handle
		{
			get { return _object == null ? new Handle() : _object.Handle; }
		}

		public DBObject GetObject(OpenMode mode)
		{
			return _object;
		}
	}

	public class ObjectIdCollection : IEnumerable
	{
		private readonly List<ObjectId> _ids = new List<ObjectId>();

		public ObjectIdCollection()
		{
		}

		public ObjectIdCollection(IEnumerable<ObjectId> ids)
		{
			_ids.AddRange(ids);
		}

		public int Count
		{
			get { return _ids.Count; }
		}

		public ObjectId this[int index]
		{
			get { return _ids[index]; }
		}

		public void Add(ObjectId id)
		{
			_ids.Add(id);
		}

		public IEnumerator GetEnumerator()
		{
			return _ids.GetEnumerator();
		}
	}

	public class DBObject
	{
		public Handle Handle { get; set; }

		public ObjectId ObjectId
		{
			get { return new ObjectId(this); }
		}
	}

	/// <summary>
	/// The common base of the drawing's visible objects.
	/// </summary>
	public class Entity : DBObject
	{
		public string Name { get; set; }

		public string DisplayName { get; set; }

		public string Description { get; set; }

		public string Layer { get; set; }

		public string StyleName { get; set; }

		public string Material { get; set; }

		public Extents3d? Bounds { get; set; }
	}

	public struct Extents3d
	{
		public Extents3d(Geometry.Point3d min, Geometry.Point3d max)
			: this()
		{
			MinPoint = min;
			MaxPoint = max;
		}

		public Geometry.Point3d MinPoint { get; private set; }

		public Geometry.Point3d MaxPoint { get; private set; }
	}
}

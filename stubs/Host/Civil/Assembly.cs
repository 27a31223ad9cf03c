// Stands in for the host CAD program's assembly and subassembly objects, which are not on these machines.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	public class Assembly : Entity
	{
		public Assembly()
		{
			OffsetBaselineNames = new List<string>();
		}

		public string CodeSetStyleName { get; set; }

		/// <summary>The names GetOffsetBaselineNames gives.</summary>
		public List<string> OffsetBaselineNames { get; set; }

		public string[] GetOffsetBaselineNames()
		{
			return OffsetBaselineNames == null ? new string[0] : OffsetBaselineNames.ToArray();
		}
	}

	public class Subassembly : Entity
	{
		public Subassembly()
		{
			GeometryGenerator = new SubassemblyGenerator();
			// One untyped ParamCollection serves all four kinds here, unlike the host's typed
			// collections, so Add takes a value of any type under any of them and nothing checks
			// that ParamsBool holds bools.
			ParamsBool = new ParamCollection();
			ParamsDouble = new ParamCollection();
			ParamsLong = new ParamCollection();
			ParamsString = new ParamCollection();
		}

		public ObjectId SubassemblyHookTo { get; set; }

		public bool HasParentAssembly { get; set; }

		public ObjectId AssemblyId { get; set; }

		public string CodeSetStyleName { get; set; }

		public bool IsDynamic { get; set; }

		public bool UseEmbeddedProject { get; set; }

		public bool DefaultLoopInLayoutMode { get; set; }

		public double DefaultLoopOffsetInLayoutMode { get; set; }

		public SubassemblyGenerator GeometryGenerator { get; set; }

		public ParamCollection ParamsBool { get; set; }

		public ParamCollection ParamsDouble { get; set; }

		public ParamCollection ParamsLong { get; set; }

		public ParamCollection ParamsString { get; set; }

		public bool AttachedToOffsetAssembly { get; set; }

		public Vector2d OffsetToAssembly { get; set; }

		public Vector2d OffsetToParentAssembly { get; set; }
	}

	/// <summary>
	/// Says how a subassembly's geometry is produced.
	/// </summary>
	public class SubassemblyGenerator
	{
		public SubassemblyGeometryGenerateMode GeometryGenerateMode { get; set; }

		public string MacroOrClassName { get; set; }

		public string ProjectOrAssemblyName { get; set; }
	}

	public enum SubassemblyGeometryGenerateMode
	{
		Connected,
		Disconnected,
		ConnectedSurfacesExcept,
		Unknown
	}

	/// <summary>
	/// One named subassembly parameter.
	/// </summary>
	public class Param
	{
		public string Key { get; set; }

		public object Value { get; set; }
	}

	/// <summary>
	/// A subassembly's parameters of one kind.
	/// </summary>
	public class ParamCollection : List<Param>
	{
		public void Add(string key, object value)
		{
			Add(new Param { Key = key, Value = value });
		}
	}

	/// <summary>
	/// The codes of a link, point or shape; the caller disposes of it after reading.
	/// </summary>
	public class CodeCollection : List<string>, IDisposable
	{
		public CodeCollection()
		{
		}

		public CodeCollection(IEnumerable<string> codes)
			: base(codes)
		{
		}

		/// <summary>True once Dispose has been called.</summary>
		public bool IsDisposed { get; private set; }

		public void Dispose()
		{
			IsDisposed = true;
		}
	}

	public class Link
	{
		public Link()
		{
			Codes = new CodeCollection();
		}

		public bool IsHidden { get; set; }

		public CodeCollection Codes { get; set; }
	}

	public class Point
	{
		public Point()
		{
			Codes = new CodeCollection();
		}

		public bool IsHidden { get; set; }

		public bool IsLoopPoint { get; set; }

		public int Index { get; set; }

		public double Station { get; set; }

		public double Offset { get; set; }

		public double Elevation { get; set; }

		public CodeCollection Codes { get; set; }
	}

	public class Shape
	{
		public Shape()
		{
			Codes = new CodeCollection();
		}

		public bool IsHidden { get; set; }

		public int Index { get; set; }

		public CodeCollection Codes { get; set; }
	}
}

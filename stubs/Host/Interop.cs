// Stands in for the host CAD program's COM interop, which is not on these machines.
// The interfaces carry the members the extraction library calls; the *Class types behind them are
// plain objects on which a test lays out sites, feature lines and points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AEC.Interop.UIBase
{
	/// <summary>
	/// Base of the land application interface; the land application redeclares ActiveDocument.
	/// </summary>
	public interface IAecBaseApplication
	{
		Autodesk.AutoCAD.Interop.AcadDocument ActiveDocument { get; }
	}

	/// <summary>
	/// Base of the land document interface.
	/// </summary>
	public interface IAecBaseDocument
	{
	}
}

namespace Autodesk.AutoCAD.Interop
{
	/// <summary>
	/// The drawing document as the CAD application hands it out; the land document is obtained from it with "as".
	/// </summary>
	public interface AcadDocument
	{
	}
}

namespace Autodesk.BELRETEC.Interop.Land
{
	public interface IBelretecCollectableObject
	{
	}

	public interface IBelretecEntity
	{
	}

	public enum BelretecLandFeatureLinePointType
	{
		belretecLandFeatureLinePointAll
	}

	public interface IBelretecLandFeatureLine : IBelretecEntity
	{
		string Name { get; }

		string DisplayName { get; }

		string Description { get; }

		string Layer { get; }

		/// <summary>Hexadecimal handle text.</summary>
		string Handle { get; }

		int ElevationPointsCount { get; }

		int PIPointsCount { get; }

		double Length2D { get; }

		double Length3D { get; }

		double MaxElevation { get; }

		double MiniElevation { get; }

		double MaxGrade { get; }

		double MiniGrade { get; }

		/// <summary>Gives the lowest and highest corner, each a double[3] (X, Y, Z).</summary>
		void GetBoundingBox(out object minPoint, out object maxPoint);

		/// <summary>Gives a flat double[] of X, Y, Z triples.</summary>
		object GetPoints(BelretecLandFeatureLinePointType pointType);
	}

	public interface BelretecLandFeatureLine : IBelretecLandFeatureLine
	{
	}

	public interface BelretecLandFeatureLines
	{
		int Count { get; }

		BelretecLandFeatureLine Item(object index);
	}

	public interface BelretecSite
	{
		/// <summary>Hexadecimal handle text.</summary>
		string Handle { get; }

		BelretecLandFeatureLines FeatureLines { get; }
	}

	public interface BelretecSites
	{
		int Count { get; }

		BelretecSite Item(object index);
	}

	public interface IBelretecPoint
	{
		int Number { get; }

		string Name { get; }

		string RawDescription { get; }

		double Easting { get; }

		double Northing { get; }

		double Elevation { get; }

		double Rotation { get; }
	}

	public interface BelretecPoint : IBelretecPoint
	{
	}

	public interface BelretecPoints
	{
		/// <summary>The point with that number, or null when the drawing has none.</summary>
		BelretecPoint Find(int number);
	}

	/// <summary>
	/// A feature line laid out by a test: the bounding box and the point list come from <see cref="Points"/>.
	/// </summary>
	public class BelretecLandFeatureLineClass : BelretecLandFeatureLine
	{
		public BelretecLandFeatureLineClass()
		{
			Points = new List<Point3d>();
		}

		public string Name { get; set; }

		public string DisplayName { get; set; }

		public string Description { get; set; }

		public string Layer { get; set; }

		public string Handle { get; set; }

		public int ElevationPointsCount { get; set; }

		public int PIPointsCount { get; set; }

		public double Length2D { get; set; }

		public double Length3D { get; set; }

		public double MaxElevation { get; set; }

		public double MiniElevation { get; set; }

		public double MaxGrade { get; set; }

		public double MiniGrade { get; set; }

		/// <summary>The feature line's points in order.</summary>
		public List<Point3d> Points { get; set; }

		public void GetBoundingBox(out object minPoint, out object maxPoint)
		{
			if (Points == null || Points.Count == 0)
			{
				throw new InvalidOperationException("The feature line has no points.");
			}
			minPoint = new[] { Points.Min(p => p.X), Points.Min(p => p.Y), Points.Min(p => p.Z) };
			maxPoint = new[] { Points.Max(p => p.X), Points.Max(p => p.Y), Points.Max(p => p.Z) };
		}

		public object GetPoints(BelretecLandFeatureLinePointType pointType)
		{
			var list = Points ?? new List<Point3d>();
			var result = new double[list.Count * 3];
			for (var i = 0; i < list.Count; i++)
			{
				result[3 * i] = list[i].X;
				result[3 * i + 1] = list[i].Y;
				result[3 * i + 2] = list[i].Z;
			}
			return result;
		}
	}

	/// <summary>
	/// A COM collection laid out by a test; Item takes the zero-based position.
	/// </summary>
	public class ComCollection<T> : IEnumerable<T>
	{
		private readonly List<T> _items = new List<T>();

		public int Count
		{
			get { return _items.Count; }
		}

		public void Add(T item)
		{
			_items.Add(item);
		}

		public T Item(object index)
		{
			return _items[ComIndex.ToPosition(index)];
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// A site's feature lines.
	/// </summary>
	public class BelretecLandFeatureLinesClass : ComCollection<BelretecLandFeatureLine>, BelretecLandFeatureLines
	{
	}

	public class BelretecSiteClass : BelretecSite
	{
		public BelretecSiteClass()
		{
			FeatureLines = new BelretecLandFeatureLinesClass();
		}

		public string Handle { get; set; }

		public BelretecLandFeatureLinesClass FeatureLines { get; set; }

		BelretecLandFeatureLines BelretecSite.FeatureLines
		{
			get { return FeatureLines; }
		}
	}

	/// <summary>
	/// The drawing's sites.
	/// </summary>
	public class BelretecSitesClass : ComCollection<BelretecSite>, BelretecSites
	{
	}

	public class BelretecPointClass : BelretecPoint
	{
		public int Number { get; set; }

		public string Name { get; set; }

		public string RawDescription { get; set; }

		public double Easting { get; set; }

		public double Northing { get; set; }

		public double Elevation { get; set; }

		public double Rotation { get; set; }
	}

	/// <summary>
	/// The drawing's points; Find looks a point up by its number among those added.
	/// </summary>
	public class BelretecPointsClass : BelretecPoints, IEnumerable<BelretecPoint>
	{
		private readonly List<BelretecPoint> _items = new List<BelretecPoint>();

		public int Count
		{
			get { return _items.Count; }
		}

		public void Add(BelretecPoint point)
		{
			_items.Add(point);
		}

		public BelretecPoint Find(int number)
		{
			return _items.FirstOrDefault(p => p != null && p.Number == number);
		}

		public IEnumerator<BelretecPoint> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	internal static class ComIndex
	{
		/// <summary>
		/// COM collections take their index as a variant; here it must be a whole number (zero-based).
		/// </summary>
		public static int ToPosition(object index)
		{
			if (index == null || index is string || index is bool)
			{
				throw new ArgumentException("The index must be a zero-based position.", "index");
			}
			return Convert.ToInt32(index, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}

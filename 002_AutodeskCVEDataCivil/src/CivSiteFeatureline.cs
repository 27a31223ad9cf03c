namespace Autodesk.CVE.Data.Civil
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;

	using Autodesk.CVE.Data.Vesper;

	using Ignytion.Math.Core;
	using Ignytion.Math.Geometry3D;

	/// <summary>
	/// Site featureline civil class object definition
	/// </summary>
	public class CivSiteFeatureline : CivItem
	{
		/// <summary>
		/// List of featureline points
		/// </summary>
		private readonly List<Vec3D> _points = new List<Vec3D>();

		#region Property(s)

		/// <summary>
		///  Gets the item type
		/// </summary>
		public override CivItemType ItemType
		{
			// A featureline is an ordered list of 3D points. The statistics below are stored as
			// read and are never recomputed from the points.
			get { return CivItemType.SiteFeatureline; }
		}

		/// <summary>
		///  Overriden. Returns a full name of the civil part
		/// </summary>
		public override string FullName
		{
			get { return String.Format(Localizer.Get("RefNameFullCivilSiteFeatureline"), Head.Name); }
		}

		/// <summary>
		///  Overriden. Returns a short name of the civil part
		/// </summary>
		public override string ShortName
		{
			get { return String.Format(Localizer.Get("RefNameShortCivilSiteFeatureline"), Head.Name); }
		}

		/// <summary>
		///  Overriden. Determines whether or not the civil part can be visualized
		/// </summary>
		public override bool CanVisualize
		{
			get { return true; }
		}

		#region Seen Objects

		/// <summary>
		///  Gets the points
		/// </summary>
		public IList<Vec3D> Points
		{
			get { return _points; }
		}

		/// <summary>
		///  Gets the number of elevation points
		/// </summary>
		public Int32 ElevationPointsCount
		{
			get; set;
		}

		/// <summary>
		///  Gets the number of pi points
		/// </summary>
		public Int32 PiPointsCount
		{
			get; set;
		}

		/// <summary>
		///  Gets the length 2D
		/// </summary>
		public Double Length2D
		{
			get; set;
		}

		/// <summary>
		///  Gets the length 3D
		/// </summary>
		public Double Length3D
		{
			get; set;
		}

		/// <summary>
		///  Gets the max elevation
		/// </summary>
		public Double MaxElevation
		{
			get; set;
		}

		/// <summary>
		///  Gets the min elevation
		/// </summary>
		public Double MinElevation
		{
			get; set;
		}

		/// <summary>
		///  Gets the max grade
		/// </summary>
		public Double MaxGrade
		{
			get; set;
		}

		/// <summary>
		///  Gets the min grade
		/// </summary>
		public Double MinGrade
		{
			get; set;
		}

		/// <summary>
		///  Gets if the curve is closed
		/// </summary>
		public Boolean IsClosed
		{
			get
			{
				// A line counts as closed when it has more than one point and its first point
				// equals its last under Vec3D's == operator. A single point is never closed.
				if (_points.Count > 1 && _points[0] == _points[_points.Count - 1])
				{
					return true;
				}
				return false;
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Initializes a new instance of the CivSiteFeatureline class
		/// </summary>
		public CivSiteFeatureline()
		{
			Initialize();
		}

		/// <summary>
		///  Initializes all object properties of the class
		/// </summary>
		private void Initialize()
		{
			// These statistics come only from the stream. Resetting them here does not depend on
			// _points.
			ElevationPointsCount = 0;
			PiPointsCount = 0;
			Length2D = 0.0;
			Length3D = 0.0;
			MaxElevation = 0.0;
			MinElevation = 0.0;
			MaxGrade = 0.0;
			MinGrade = 0.0;

			InitializeReconstructedData();
			InitializeProcessData();

			base.Initialize();
		}

		/// <summary>
		/// Initializes the reconstructed data
		/// </summary>
		private void InitializeReconstructedData()
		{
			base.InitializeReconstructedData();
		}

		/// <summary>
		/// Initializes the process data
		/// </summary>
		private void InitializeProcessData()
		{
			base.InitializeProcessData();
		}

		/// <summary>
		/// Disposes the civil part
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!Disposed)
			{
				if (disposing)
				{
					Clear(false);
				}
				Disposed = true;
			}
		}

		/// <summary>
		/// Clear all data
		/// </summary>
		/// <param name="initialize"></param>
		public override void Clear(bool initialize)
		{
			// Points are dropped before the reconstructed and process data are cleared, and before
			// any reinitialization.
			_points.Clear();

			ClearReconstructedData(initialize);
			ClearProcessData(initialize);

			if (initialize)
			{
				Initialize();
			}

			base.Clear(initialize);
		}

		/// <summary>
		/// Clear reconstructed data
		/// </summary>
		/// <param name="initialize"></param>
		public override void ClearReconstructedData(bool initialize)
		{
			if (initialize)
			{
				InitializeReconstructedData();
			}

			base.ClearReconstructedData(initialize);
		}

		/// <summary>
		/// Clear process data
		/// </summary>
		/// <param name="initialize"></param>
		public override void ClearProcessData(bool initialize)
		{
			if (initialize)
			{
				InitializeProcessData();
			}

			base.ClearProcessData(initialize);
		}

		/// <summary>
		///  Reads all object properties of the class from a binary stream
		/// </summary>
		/// <param name="br">Binary reader</param>
		/// <param name="parameters">The parameters</param>
		/// <param name="parent">The parent</param>
		public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
		{
			base.Read(br, parameters, parent);

			// Stream layout after the base item: two Int32 counts, six doubles, then the point
			// list. Write must keep this order.
			ElevationPointsCount = br.ReadInt32();
			PiPointsCount = br.ReadInt32();
			Length2D = br.ReadDouble();
			Length3D = br.ReadDouble();
			MaxElevation = br.ReadDouble();
			MinElevation = br.ReadDouble();
			MaxGrade = br.ReadDouble();
			MinGrade = br.ReadDouble();

			IoHelper.Read(br, _points);
		}

		/// <summary>
		///  Writes all object properties of the class to a binary stream
		/// </summary>
		/// <param name="bw">Binary writer</param>
		public override void Write(BinaryWriter bw)
		{
			base.Write(bw);

			// Must mirror Read: the counts, then lengths, elevations and grades, then the points.
			bw.Write(ElevationPointsCount);
			bw.Write(PiPointsCount);
			bw.Write(Length2D);
			bw.Write(Length3D);
			bw.Write(MaxElevation);
			bw.Write(MinElevation);
			bw.Write(MaxGrade);
			bw.Write(MinGrade);
			IoHelper.Write(bw, _points);
		}

		/// <summary>
		///  Computes the boundary
		/// </summary>
		/// <returns>The boundary</returns>
		public override Boundary ComputeBoundary()
		{
			// With no points the boundary is null. Otherwise it encloses every point.
			if (_points.Count == 0)
			{
				Boundary = null;
			}
			else
			{
				Boundary = new Boundary();

				foreach (Vec3D point in _points)
				{
					Boundary.Apply(point);
				}
			}

			return Boundary;
		}

		/// <summary>
		///  Returns all object properties of the class as text
		/// </summary>
		/// <returns>Object properties as text</returns>
		public override string AsText()
		{
			StringBuilder result = new StringBuilder();

			result.Append(base.AsText() + "\n");
			result.Append("--- Item Data ---\n");
			// These values are echoed from the stream and are not counted from _points.
			result.AppendFormat("# Elevation Points  : {0}\n", ElevationPointsCount);
			result.AppendFormat("# PI Points         : {0}\n", PiPointsCount);
			result.AppendFormat("Length 2D/3D        : {0} / {1}\n", Length2D, Length3D);
			result.AppendFormat("Elevation Min/Max   : {0} / {1}\n", MinElevation, MaxElevation);
			result.AppendFormat("Grade Min/Max       : {0} / {1}\n", MinGrade, MaxGrade);
			result.AppendFormat("Grade Min/Max       : {0} / {1}\n", MinGrade, MaxGrade);
			result.AppendFormat("IsClosed            : {0}\n", IsClosed);

			result.Append("\n--- Points ---\n");
			for (int i = 0; i < _points.Count; i++)
			{
				result.AppendFormat("[{0}] {1}\n", i, _points[i]);
			}

			return result.ToString();
		}

		/// <summary>
		/// Gets the representation in VESPER
		/// </summary>
		/// <returns>The representation in VESPER</returns>
		public VesperShape AsVesper()
		{
			if (_points.Count == 0)
			{
				return null;
			}

			// For a closed line, the repeated end point is dropped and the spline is flagged
			// closed instead. For example, five points whose last equals the first give four knots
			// with IsClosed set to true.
			Boolean isClosed = IsClosed;
			Int32 count = _points.Count;
			if (isClosed)
			{
				--count;
			}

			// A spline needs at least two knots. A closed line of two equal points leaves one
			// knot, so it returns null.
			if (count < 2)
			{
				return null;
			}

			VesperShape vs = new VesperShape
			{
				Name = Head.Name
			};

			VesperSpline vsSpline = new VesperSpline
			{
				IsClosed = isClosed
			};
			for (int i = 0; i < count; ++i)
			{
				vsSpline.Knots.Add(new VesperSplineKnot(_points[i]));
			}

			vs.Splines.Add(vsSpline);
			// Parent must already be set, as CivSite.Read does, because its Head supplies the site
			// name and handle for the tag.
			vs.AddElement(new VesperTagCivil3DLandFeatureLine(Head.UniqueHandle, Head.Description, Head.LayerName, Head.Name, Parent.Head.Name, Parent.Head.UniqueHandle, ElevationPointsCount, PiPointsCount, Length2D, Length3D, MaxElevation, MinElevation, MaxGrade, MinGrade));

			return vs;
		}
	}
}

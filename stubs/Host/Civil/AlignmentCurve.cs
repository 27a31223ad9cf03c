// Stands in for the host CAD program's alignment curve base; the host is not on these machines.
using System;

using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>
	/// A piece of an alignment that covers a station range: the base of every alignment entity and sub-entity.
	/// Length gives back EndStation - StartStation until a test sets it.
	/// </summary>
	public abstract class AlignmentCurve
	{
		private double? _length;

		public double StartStation { get; set; }

		public double EndStation { get; set; }

		public double Length
		{
			get { return _length ?? EndStation - StartStation; }
			set { _length = value; }
		}

		public Point2d StartPoint { get; set; }

		public Point2d EndPoint { get; set; }

		public double HighestDesignSpeed { get; set; }

		/// <summary>Whether the station lies in [StartStation, EndStation].</summary>
		internal bool Holds(double station)
		{
			return station >= StartStation && station <= EndStation;
		}

		/// <summary>
		/// The radius at a station this curve holds. A tangent answers 0 (no radius); a kind that was given no
		/// radius throws.
		/// </summary>
		internal virtual double RadiusAt(double station)
		{
			throw new InvalidOperationException(GetType().Name + " carries no radius.");
		}

		/// <summary>
		/// Radius along a spiral: the curvature (1 / radius) goes linearly from the start to the end of the
		/// station range. A radius of 0 or infinity stands for a tangent end (curvature 0); a result of
		/// curvature 0 gives back 0.
		/// </summary>
		internal static double SpiralRadiusAt(double radiusIn, double radiusOut, double startStation, double endStation, double station)
		{
			double curvatureIn = Curvature(radiusIn), curvatureOut = Curvature(radiusOut);
			double t = endStation > startStation ? (station - startStation) / (endStation - startStation) : 0;
			double curvature = curvatureIn + (curvatureOut - curvatureIn) * t;
			return curvature == 0 ? 0 : 1 / curvature;
		}

		private static double Curvature(double radius)
		{
			return radius == 0 || double.IsInfinity(radius) || double.IsNaN(radius) ? 0 : 1 / radius;
		}
	}
}

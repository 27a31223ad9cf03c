// Stands in for the host CAD program's corridor geometry, which is not on these machines.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>
	/// Baseline geometry worked out through the baseline's alignment (Alignment.PointLocation).
	/// </summary>
	internal static class BaselineGeometry
	{
		/// <summary>Station step for the direction.</summary>
		private const double Step = 0.001;

		public static double[] Sorted(List<double> stations)
		{
			if (stations == null)
			{
				return new double[0];
			}
			var result = stations.ToArray();
			Array.Sort(result);
			return result;
		}

		public static Point3d ToXyz(ObjectId alignmentId, Point3d stationOffsetElevation)
		{
			var alignment = AlignmentOf(alignmentId);
			double easting, northing;
			Locate(alignment, stationOffsetElevation.X, stationOffsetElevation.Y, out easting, out northing);
			return new Point3d(easting, northing, stationOffsetElevation.Z);
		}

		/// <summary>
		/// The normalised plan difference between the alignment points at station + step and at the
		/// station; past the alignment's end station, between the station and station - step.
		/// </summary>
		public static Vector3d DirectionAt(ObjectId alignmentId, double station)
		{
			var alignment = AlignmentOf(alignmentId);
			double from = station;
			double to = station + Step;
			if (to > alignment.EndingStation && alignment.EndingStation > alignment.StartingStation)
			{
				from = station - Step;
				to = station;
			}
			double x0, y0, x1, y1;
			Locate(alignment, from, 0.0, out x0, out y0);
			Locate(alignment, to, 0.0, out x1, out y1);
			double dx = x1 - x0;
			double dy = y1 - y0;
			double length = System.Math.Sqrt(dx * dx + dy * dy);
			if (length == 0.0)
			{
				return new Vector3d(0.0, 0.0, 0.0);
			}
			return new Vector3d(dx / length, dy / length, 0.0);
		}

		private static Alignment AlignmentOf(ObjectId alignmentId)
		{
			var alignment = alignmentId.GetObject(OpenMode.ForRead) as Alignment;
			if (alignment == null)
			{
				throw new InvalidOperationException("The baseline's AlignmentId does not name an alignment.");
			}
			return alignment;
		}

		private static void Locate(Alignment alignment, double station, double offset, out double easting, out double northing)
		{
			easting = 0.0;
			northing = 0.0;
			double bearing = 0.0;
			alignment.PointLocation(station, offset, 0.0, ref easting, ref northing, ref bearing);
		}
	}
}

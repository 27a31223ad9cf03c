// Stands in for the host CAD program's profile; the host is not on these machines.
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>
	/// A profile as a test lays it out. Elevations and grades along it come from its PVIs, joined by straight
	/// segments (vertical curves are not taken into account). Grades are rise over run (0.02 = 2 %).
	/// </summary>
	public class Profile : Entity
	{
		private const double StationTolerance = 1e-9;

		private double? _length;
		private ProfileEntityCollection _entities = new ProfileEntityCollection();
		private ProfilePVICollection _pvis = new ProfilePVICollection();

		public ObjectId AlignmentId { get; set; }

		public ProfileType ProfileType { get; set; }

		public ProfileUpdateType UpdateMode { get; set; }

		public double StartingStation { get; set; }

		public double EndingStation { get; set; }

		/// <summary>EndingStation - StartingStation until a test sets it.</summary>
		public double Length
		{
			get { return _length ?? EndingStation - StartingStation; }
			set { _length = value; }
		}

		public double ElevationMin { get; set; }

		public double ElevationMax { get; set; }

		public double Offset { get; set; }

		public bool IsEditable { get; set; }

		public bool Plinegen { get; set; }

		public bool DesignSpeedBased { get; set; }

		public bool UseDesignCriteriaFile { get; set; }

		public bool UseDesignCheckSet { get; set; }

		public ObjectId DesignCheckSetId { get; set; }

		public string DesignCheckSetName { get; set; }

		public ProfileEntityCollection Entities
		{
			get { return _entities; }
			set { _entities = value ?? new ProfileEntityCollection(); }
		}

		public ProfilePVICollection PVIs
		{
			get { return _pvis; }
			set { _pvis = value ?? new ProfilePVICollection(); }
		}

		/// <summary>
		/// The elevation at a station, interpolated linearly between the two PVIs around it. Throws when there
		/// are fewer than two PVIs at distinct stations, or when the station lies outside the first and last PVI.
		/// </summary>
		public double ElevationAt(double station)
		{
			ProfilePVI start, end;
			FindSegment(station, out start, out end);
			double t = (station - start.Station) / (end.Station - start.Station);
			return start.Elevation + (end.Elevation - start.Elevation) * t;
		}

		/// <summary>
		/// The grade of the PVI segment that holds the station: (elevation change) / (station change). At a PVI
		/// between two segments the grade of the segment that starts there is given; at the last PVI, the grade of
		/// the segment that ends there. Throws as ElevationAt does.
		/// </summary>
		public double GradeAt(double station)
		{
			ProfilePVI start, end;
			FindSegment(station, out start, out end);
			return (end.Elevation - start.Elevation) / (end.Station - start.Station);
		}

		private void FindSegment(double station, out ProfilePVI start, out ProfilePVI end)
		{
			List<ProfilePVI> pvis = _pvis.Where(pvi => pvi != null).OrderBy(pvi => pvi.Station).ToList();

			// Segments of zero length (two PVIs at the same station) carry no grade and are left out.
			List<int> segments = new List<int>();
			for (int i = 0; i + 1 < pvis.Count; i++)
			{
				if (pvis[i + 1].Station > pvis[i].Station) segments.Add(i);
			}

			if (segments.Count == 0) throw new InvalidOperationException("The profile needs two PVIs at different stations.");

			double first = pvis[segments[0]].Station, last = pvis[segments[segments.Count - 1] + 1].Station;
			if (double.IsNaN(station) || station < first - StationTolerance || station > last + StationTolerance)
			{
				throw new ArgumentOutOfRangeException("station", station, "The station lies outside the profile's PVIs.");
			}

			int chosen = segments[segments.Count - 1];
			foreach (int i in segments)
			{
				if (station < pvis[i + 1].Station)
				{
					chosen = i;
					break;
				}
			}

			start = pvis[chosen];
			end = pvis[chosen + 1];
		}
	}
}

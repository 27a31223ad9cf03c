// Stands in for the host CAD program's profile PVIs (points of vertical intersection); the host is not on these machines.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>A point of vertical intersection of a profile. Grades are rise over run.</summary>
	public class ProfilePVI
	{
		public ProfileEntityType PVIType { get; set; }

		public double Station { get; set; }

		public double Elevation { get; set; }

		/// <summary>The vertical curve at this PVI, or null.</summary>
		public ProfileEntity VerticalCurve { get; set; }

		public int EntityBefore { get; set; }

		public int EntityAfter { get; set; }

		public double GradeIn { get; set; }

		public double GradeOut { get; set; }

		public double HeadlightSightDistance { get; set; }

		public double PassingSightDistance { get; set; }

		public double StoppingSightDistance { get; set; }
	}

	/// <summary>The PVIs of a profile, in the order they were added (Profile sorts them by station where it needs to).</summary>
	public class ProfilePVICollection : IEnumerable<ProfilePVI>
	{
		private readonly List<ProfilePVI> _pvis = new List<ProfilePVI>();

		public ProfilePVICollection()
		{
		}

		public ProfilePVICollection(IEnumerable<ProfilePVI> pvis)
		{
			_pvis.AddRange(pvis);
		}

		public int Count
		{
			get { return _pvis.Count; }
		}

		public ProfilePVI this[int index]
		{
			get { return _pvis[index]; }
			set { _pvis[index] = value; }
		}

		public void Add(ProfilePVI pvi)
		{
			_pvis.Add(pvi);
		}

		/// <summary>Adds a PVI at a station and elevation and gives it back.</summary>
		public ProfilePVI AddPVI(double station, double elevation)
		{
			ProfilePVI pvi = new ProfilePVI { Station = station, Elevation = elevation };
			_pvis.Add(pvi);
			return pvi;
		}

		public IEnumerator<ProfilePVI> GetEnumerator()
		{
			return _pvis.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

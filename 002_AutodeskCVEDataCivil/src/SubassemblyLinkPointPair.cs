namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	///  Subassembly link point pair class object definition
	/// </summary>
	public class SubassemblyLinkPointPair
	{
		#region Property(s)

		/// <summary>
		///  Gets or sets the subassembly link
		/// </summary>
		public CivSubassemblyLink Link
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the link point index
		/// </summary>
		public int PointIndex
		{
			get; set;
		}

		/// <summary>
		///  Gets the subassembly point
		/// </summary>
		public CivSubassemblyPoint Point
		{
			get
			{
				// Returns null instead of throwing when Link is null or PointIndex is at or past
				// Link.Points.Count. The point is looked up on every access, so it follows later
				// changes to Link.Points.
				if (Link != null && PointIndex < Link.Points.Count)
				{
					return Link.Points[PointIndex];
				}

				return null;
			}
		}

		#endregion

		/// <summary>
		///  Initializes a new instance of the SubassemblyLinkPointPair class
		/// </summary>
		public SubassemblyLinkPointPair(CivSubassemblyLink link, int pointIndex)
		{
			// Holds the link and the index, never a copy of the point.
			Link = link;
			PointIndex = pointIndex;
		}
	}
}

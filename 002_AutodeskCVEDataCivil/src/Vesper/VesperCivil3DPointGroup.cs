using System.Collections.Generic;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Group of points.
	/// </summary>
	public class VesperCivil3DPointGroup : VesperElement
	{
		/// <summary>
		/// Group name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Group description.
		/// </summary>
		public string Description { get; }

		/// <summary>
		/// Group handle.
		/// </summary>
		public string Handle { get; }

		/// <summary>
		/// Points of the group.
		/// </summary>
		public List<VesperCivil3DPoint> Points { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="name">Group name</param>
		/// <param name="description">Group description</param>
		/// <param name="handle">Group handle</param>
		public VesperCivil3DPointGroup(string name, string description, string handle)
		{
			Name = name;
			Description = description;
			Handle = handle;
			Points = new List<VesperCivil3DPoint>();
		}
	}
}

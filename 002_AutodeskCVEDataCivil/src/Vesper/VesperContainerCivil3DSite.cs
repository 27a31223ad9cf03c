using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Site holding its feature lines and alignments as elements.
	/// </summary>
	public class VesperContainerCivil3DSite : VesperElement
	{
		/// <summary>
		/// Site handle.
		/// </summary>
		public string Handle { get; }

		/// <summary>
		/// Site description.
		/// </summary>
		public string Description { get; }

		/// <summary>
		/// Site layer.
		/// </summary>
		public string Layer { get; }

		/// <summary>
		/// Site name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="handle">Site handle</param>
		/// <param name="description">Site description</param>
		/// <param name="layer">Site layer</param>
		/// <param name="name">Site name</param>
		public VesperContainerCivil3DSite(string handle, string description, string layer, string name)
		{
			Handle = handle;
			Description = description;
			Layer = layer;
			Name = name;
		}
	}
}

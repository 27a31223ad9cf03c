using System.Collections.Generic;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Pipe network with its structures and pipes.
	/// </summary>
	public class VesperCivil3DPipeNetwork : VesperElement
	{
		/// <summary>
		/// Network name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Network description.
		/// </summary>
		public string Description { get; }

		/// <summary>
		/// Network handle.
		/// </summary>
		public string Handle { get; }

		/// <summary>
		/// Structures of the network.
		/// </summary>
		public List<VesperCivil3DPipeStructure> Structures { get; }

		/// <summary>
		/// Pipes of the network.
		/// </summary>
		public List<VesperCivil3DPipe> Pipes { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="name">Network name</param>
		/// <param name="description">Network description</param>
		/// <param name="handle">Network handle</param>
		public VesperCivil3DPipeNetwork(string name, string description, string handle)
		{
			Name = name;
			Description = description;
			Handle = handle;
			Structures = new List<VesperCivil3DPipeStructure>();
			Pipes = new List<VesperCivil3DPipe>();
		}
	}
}

// Stands in for the host CAD program's offset alignment data, which is not on these machines.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>
	/// How an offset alignment hangs from its parent alignment.
	/// </summary>
	public class OffsetAlignmentInfo
	{
		public bool LockToStartStation { get; set; }

		public bool LockToEndStation { get; set; }

		public double NominalOffset { get; set; }

		public ObjectId ParentAlignmentId { get; set; }

		public AlignmentLockModeType LockMode { get; set; }

		public AlignmentUpdateModeType UpdateMode { get; set; }

		public EntitySideType Side { get; set; }
	}
}

// Stands in for the host CAD program's surface object, which is not on these machines.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
	public class Surface : Entity
	{
		public bool IsOutOfDate { get; set; }
	}
}

// The test plays the host's COM side: managed classes behind the COM interfaces that 001 declares
// itself (Autodesk.Civil3D.2016.Interop.cs). The collections behind them are the Host stand-in's.
using Autodesk.AutoCAD.Interop;
using Autodesk.BELRETEC.Interop.Land;
using Autodesk.BELRETEC.Interop.UiLand;

namespace CivilView.Tests.Extraction
{
	internal sealed class LandPointGroup : IBelretecPointGroup
	{
		public string Handle { get; set; }

		public string Description { get; set; }

		public string Name { get; set; }

		/// <summary>The variant the host hands out; an int[] of point numbers when the group has points.</summary>
		public object Points { get; set; }
	}

	internal sealed class LandSurface : IBelretecSurface
	{
		public string Handle { get; set; }

		public string Layer { get; set; }

		public string Material { get; set; }

		public string Description { get; set; }

		public string Name { get; set; }

		public string DisplayName { get; set; }

		public string StyleName { get; set; }
	}

	internal sealed class LandDocument : IBelretecDocument
	{
		public LandDocument()
		{
			PointList = new BelretecPointsClass();
			SiteList = new BelretecSitesClass();
		}

		public BelretecPointsClass PointList { get; private set; }

		public BelretecSitesClass SiteList { get; private set; }

		public BelretecPoints Points
		{
			get { return PointList; }
		}

		public BelretecSites Sites
		{
			get { return SiteList; }
		}
	}
}

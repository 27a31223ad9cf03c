// Stands in for the host CAD program's alignment design speeds; the host is not on these machines.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>A design speed that applies from Station on.</summary>
	public class DesignSpeed
	{
		public int SpeedNumber { get; set; }

		public double Station { get; set; }

		public double Value { get; set; }

		public string Comment { get; set; }
	}

	/// <summary>The design speeds of an alignment, in the order they were added.</summary>
	public class DesignSpeedCollection : IEnumerable<DesignSpeed>
	{
		private readonly List<DesignSpeed> _speeds = new List<DesignSpeed>();

		public DesignSpeedCollection()
		{
		}

		public DesignSpeedCollection(IEnumerable<DesignSpeed> speeds)
		{
			_speeds.AddRange(speeds);
		}

		public int Count
		{
			get { return _speeds.Count; }
		}

		public DesignSpeed this[int index]
		{
			get { return _speeds[index]; }
			set { _speeds[index] = value; }
		}

		public void Add(DesignSpeed speed)
		{
			_speeds.Add(speed);
		}

		public IEnumerator<DesignSpeed> GetEnumerator()
		{
			return _speeds.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

// Replaces a part of the outside math library Ignytion, which can't be had here.
using System.Globalization;

namespace Ignytion.Math.Core
{
	/// <summary>
	/// A mutable two-dimensional vector.
	/// </summary>
	public struct Vec2D
	{
		public Vec2D(double x, double y)
			: this()
		{
			X = x;
			Y = y;
		}

		public static Vec2D Zero
		{
			get { return new Vec2D(0.0, 0.0); }
		}

		public double X { get; set; }

		public double Y { get; set; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", X, Y);
		}
	}
}

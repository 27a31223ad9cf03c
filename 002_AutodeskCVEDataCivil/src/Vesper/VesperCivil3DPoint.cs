using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Point of a point group.
	/// </summary>
	public class VesperCivil3DPoint
	{
		/// <summary>
		/// X coordinate.
		/// </summary>
		public double X { get; }

		/// <summary>
		/// Y coordinate.
		/// </summary>
		public double Y { get; }

		/// <summary>
		/// Z coordinate.
		/// </summary>
		public double Z { get; }

		/// <summary>
		/// Rotation in degrees.
		/// </summary>
		public double RotationDegrees { get; }

		/// <summary>
		/// Point name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Raw description.
		/// </summary>
		public string RawDescription { get; }

		/// <summary>
		/// Point number.
		/// </summary>
		public int Number { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		/// <param name="z">Z coordinate</param>
		/// <param name="rotationDegrees">Rotation in degrees</param>
		/// <param name="name">Point name</param>
		/// <param name="rawDescription">Raw description</param>
		/// <param name="number">Point number</param>
		public VesperCivil3DPoint(double x, double y, double z, double rotationDegrees, string name, string rawDescription, int number)
		{
			X = x;
			Y = y;
			Z = z;
			RotationDegrees = rotationDegrees;
			Name = name;
			RawDescription = rawDescription;
			Number = number;
		}
	}
}

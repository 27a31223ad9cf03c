// Replaces a part of the outside math library Ignytion, which can't be had here.
namespace Ignytion.Math.Core
{
	/// <summary>
	/// A side, seen along a direction.
	/// </summary>
	public enum HorizontalDirection
	{
		Left,
		Right
	}
}

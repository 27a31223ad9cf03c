// Replaces a part of the outside math library Ignytion, which can't be had here.
using System;

namespace Ignytion.Core.Extensions
{
	public static class EventHandlerExtensions
	{
		/// <summary>
		/// Raises the event when a handler is attached; does nothing when none is.
		/// </summary>
		public static void RaiseEvent<T>(this EventHandler<T> handler, object sender, T e) where T : EventArgs
		{
			if (handler != null)
			{
				handler(sender, e);
			}
		}
	}
}

namespace Ignytion.Core.Extensions.DoubleExtensions
{
	public static class DoubleExtensions
	{
		/// <summary>
		/// True when value lies between lower and upper, the ends included when inclusive is set.
		/// </summary>
		public static bool IsBetween(this double value, double lower, double upper, bool inclusive)
		{
			return inclusive ? value >= lower && value <= upper : value > lower && value < upper;
		}
	}
}

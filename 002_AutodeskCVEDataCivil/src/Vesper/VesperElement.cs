using System.Collections.Generic;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Common base of the scene model elements; an element holds child elements.
	/// </summary>
	public abstract class VesperElement
	{
		/// <summary>
		/// Child elements.
		/// </summary>
		public List<VesperElement> Elements { get; }

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		protected VesperElement()
		{
			Elements = new List<VesperElement>();
		}

		/// <summary>
		/// Adds a child element.
		/// </summary>
		/// <param name="element">Element to add</param>
		public void AddElement(VesperElement element)
		{
			Elements.Add(element);
		}
	}
}

using System.Globalization;
using System.Resources;
using System.Reflection;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// This class helps localize texts.
	/// </summary>
	public static class Localizer
	{
		#region STATIC MEMBERS

		/// <summary>
		/// Manager for the localized resources.
		/// </summary>
		private static readonly ResourceManager Manager = new ResourceManager(AssemblyRef.BaseResourceName + ".Global",
			Assembly.GetExecutingAssembly());

		#endregion

		/// <summary>
		/// Returns the text for the given name in the current UI culture language, if such a text is available. Otherwise, returns the text in the default language.
		/// </summary>
		/// <param name="name">Name of the text.</param>
		/// <returns>The requested text.</returns>
		public static string Get(string name)
		{
			// Returns null when the name exists in no culture. The lookup falls back through
			// parent cultures to the neutral resources. The base name must match the embedded
			// resource name.
			return Manager.GetString(name, CultureInfo.CurrentUICulture);
		}
	}
}

using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// Used to localize text in the application.  Uses Global.resx
    /// </summary>
    public static class Localizer
    {
        /// <summary>
        /// The base name must match the embedded Global.resx resource name in this assembly.
        /// </summary>
        private static readonly ResourceManager Manager = new ResourceManager(AssemblyRef.BaseResourceName + ".Global", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Get the text for the given resource key in the current UI culture
        /// </summary>
        /// <param name="name">Name of the resx key</param>
        /// <returns>localized text</returns>
        public static string Get(string name)
        {
            // Falls back to the neutral culture when no localized entry exists, and returns null
            // for an unknown key.
            return Manager.GetString(name, CultureInfo.CurrentUICulture);
        }
    }
}

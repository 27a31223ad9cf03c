/*
 * Declares the assembly's description, title, product and version metadata, plus a class holding
 * one constant: the base resource name string.
 */
using System.Reflection;

[assembly : AssemblyDescription("Autodesk Civil Data Processor")]
[assembly : AssemblyTitle("CVE.Data.Civil")]
[assembly : AssemblyProduct("CVE.Data.Civil")]
[assembly : AssemblyVersion("2014.0.0.0")]
[assembly : AssemblyFileVersion("2014.0.0.0")]
[assembly : AssemblyInformationalVersion("2014.0.0.0")]

class AssemblyRef
{
   public const string BaseResourceName = "Autodesk.CVE.Data.Civil.Resources";
}

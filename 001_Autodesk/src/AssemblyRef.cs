/*
 * Holds the base name of the Civil view resource set as a constant.
 */
using System.Resources;

internal class AssemblyRef
{
    public const string BaseResourceName = "Autodesk.Civil.CivilView.Resources";
}

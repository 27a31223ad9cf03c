/*
 * Names vertical curve kinds, Sag or Crest, between Undefined at 0 and Unknown at 3.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivProfileEntityVerticalCurveType
    {
        Undefined = 0,
        Sag = 1,
        Crest = 2,
        Unknown = 3
    }
}

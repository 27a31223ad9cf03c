/*
 * Names reasons for a Civilizer exception; Unknown is zero here, so an unassigned field reads as
 * Unknown rather than Undefined.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivilizerExceptionReason
    {
        Unknown = 0,
        ComLateBindingFailure = 1,
        UnexpectedSearchResult = 2,
        CivilObjectMissing = 3,
        ExtractedDataMissing = 4,
        LeftAndRightFirstSubassembliesMissing = 5,
        WritingToFile = 6,
        ReadingFromFile = 7
    }
}

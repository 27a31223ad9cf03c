/*
 * Names profile kinds from 0 to 13; EG and FG are separate members from Existing and Finished and
 * have different numbers.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivProfileType
    {
        Undefined = 0,
        EG = 1,
        FG = 2,
        Superimposed = 3,
        File = 4,
        CorridorFeature = 5,
        OffsetProfile = 6,
        CurbReturnProfile = 7,
        Design = 8,
        Existing = 9,
        Finished = 10,
        TopFinished = 11,
        BottomFinished = 12,
        Unknown = 13
    }
}

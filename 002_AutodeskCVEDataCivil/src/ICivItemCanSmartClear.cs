/*
 * Declares three clearing operations, each taking an initialize flag.
 */
namespace Autodesk.CVE.Data.Civil
{
    public interface ICivItemCanSmartClear
    {
        void Clear(bool initialize);
        void ClearReconstructedData(bool initialize);
        void ClearProcessData(bool initialize);
    }
}

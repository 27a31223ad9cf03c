/*
 * Declares binary reading and writing for a civil item.
 */
using System.IO;

namespace Autodesk.CVE.Data.Civil
{
    public interface ICivItemCanReadWrite
    {
        void Read(BinaryReader br, ExportParameters parameters, CivItem parent);
        void Write(BinaryWriter bw);
    }
}

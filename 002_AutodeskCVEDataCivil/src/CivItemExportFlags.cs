/*
 * Holds three extraction status flags that CivItem exposes and serializes. Read and Write handle
 * them as single booleans in one fixed order, so both methods must change together or the stream
 * falls out of step.
 */
using System.IO;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
  public class CivItemExportFlags
  {
    public bool IsFailedExtraction { get; set; }
    public bool IsExtracted { get; set; }
    public bool IsInScanExtracted { get; set; }

    #region Construction, Destruction, Initialization, Disposal

    public CivItemExportFlags()
    {
      Initialize();
    }

    public void Initialize()
    {
      IsFailedExtraction = false;
      IsExtracted = false;
      IsInScanExtracted = false;
    }

    public void Read(BinaryReader br)
    {
      // The order here matches Write: failed, extracted, in-scan extracted.
      IsFailedExtraction = br.ReadBoolean();
      IsExtracted = br.ReadBoolean();
      IsInScanExtracted = br.ReadBoolean();
    }

    public void Write(BinaryWriter bw)
    {
      bw.Write(IsFailedExtraction);
      bw.Write(IsExtracted);
      bw.Write(IsInScanExtracted);
    }
    #endregion
  }
}

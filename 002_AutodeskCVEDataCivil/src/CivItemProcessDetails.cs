/*
 * Stores an item's processing time in milliseconds as a float, reset to zero by Initialize and
 * serialized as the four-byte single that BinaryWriter writes for a float.
 */
using System.IO;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
  public class CivItemProcessDetails
  {
    public float ProcessTimeMs { get; set; }

    #region Construction, Destruction, Initialization, Disposal

    public CivItemProcessDetails()
    {
      Initialize();
    }

    public void Initialize()
    {
      ProcessTimeMs = 0;
    }

    public void Read(BinaryReader br)
    {
      ProcessTimeMs = br.ReadSingle();
    }

    public void Write(BinaryWriter bw)
    {
      bw.Write(ProcessTimeMs);
    }
    #endregion
  }
}

/*
 * Tracks an item's selection and its read, write and export progress. Read and Write cover four
 * flags in the order selected, exported, written, read. IsSelectedForVisualization is not in the
 * stream, so Read leaves whatever value it already had.
 */
using System.IO;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
  public class CivItemProcessFlags
  {
    public bool IsSelected { get; set; }
    public bool IsSelectedForVisualization { get; set; }
    public bool IsExported { get; set; }
    public bool IsWritten { get; set; }
    public bool IsRead { get; set; }

    #region Construction, Destruction, Initialization, Disposal

    public CivItemProcessFlags()
    {
      Initialize();
    }

    /// <summary>
    /// Unlike Read, this also clears IsSelectedForVisualization.
    /// </summary>
    public void Initialize()
    {
      IsSelected = false;
      IsSelectedForVisualization = false;
      IsExported = false;
      IsWritten = false;
      IsRead = false;
    }

    public void Read(BinaryReader br)
    {
      IsSelected = br.ReadBoolean();
      IsExported = br.ReadBoolean();
      IsWritten = br.ReadBoolean();
      IsRead = br.ReadBoolean();
    }

    public void Write(BinaryWriter bw)
    {
      bw.Write(IsSelected);
      bw.Write(IsExported);
      bw.Write(IsWritten);
      bw.Write(IsRead);
    }
    #endregion
  }
}

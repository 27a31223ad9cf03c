/*
 * Holds an item's naming and identity strings, all null after construction or Initialize. Read and
 * Write pass the five strings through IoHelper in the same order: name, display name, description,
 * layer name, handle. That order is the stream layout, so reordering either method breaks existing
 * data.
 */
using System.IO;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
  public class CivItemHead
  {
    public string Name { get; set; }
    public string DisplayName { get; set; }
    public string Description { get; set; }
    public string LayerName { get; set; }
    public string UniqueHandle { get; set; }

    #region Construction, Destruction, Initialization, Disposal

    public CivItemHead()
    {
      Initialize();
    }

    public void Initialize()
    {
      Name = null;
      DisplayName = null;
      Description = null;
      LayerName = null;
      UniqueHandle = null;
    }

    public void Read(BinaryReader br)
    {
      Name = IoHelper.ReadString(br);
      DisplayName = IoHelper.ReadString(br);
      Description = IoHelper.ReadString(br);
      LayerName = IoHelper.ReadString(br);
      UniqueHandle = IoHelper.ReadString(br);
    }

    public void Write(BinaryWriter bw)
    {
      IoHelper.Write(bw, Name);
      IoHelper.Write(bw, DisplayName);
      IoHelper.Write(bw, Description);
      IoHelper.Write(bw, LayerName);
      IoHelper.Write(bw, UniqueHandle);
    }
    #endregion
  }
}

/*
 * Writes an item's base state to a binary stream and reads it back in the same order: header, both
 * flag sets, process details, index, key, then a flag saying whether the minimum and maximum
 * boundary corners follow. Read also sets the parent and the parameters, which are not in the
 * stream.
 */
using System;
using System.IO;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
  public abstract partial class CivItem
  {
    #region Read/Write

    public virtual void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
    {
      Parameters = parameters;
      Parent = parent;

      _head.Read(br);
      _exportFlags.Read(br);
      _processFlags.Read(br);
      _processDetails.Read(br);

      Index = br.ReadInt32();
      Key = IoHelper.ReadString(br);

      // Boundary
      if (br.ReadBoolean()) // contains boundary
      {
        _boundary = new Boundary();
        var p1 = IoHelper.ReadVec3D(br);
        _boundary.Apply(p1);
        var p2 = IoHelper.ReadVec3D(br);
        _boundary.Apply(p2);
      }
    }

    public virtual void Write(BinaryWriter bw)
    {
      _head.Write(bw);
      _exportFlags.Write(bw);
      _processFlags.Write(bw);
      _processDetails.Write(bw);

      bw.Write(Index);
      IoHelper.Write(bw, Key);

      // Boundary
      if (_boundary == null)
        bw.Write(false);
      else
      {
        bw.Write(true); // contains boundary
        IoHelper.Write(bw, _boundary.MinVec3D);
        IoHelper.Write(bw, _boundary.MaxVec3D);
      }
    }

    #endregion
  }
}

/*
 * Adds the base versions of boundary computation and a readable dump of an item's state. Derived
 * items can override ComputeBoundary to fill the cached boundary. AsText reads the boundary
 * through the virtual Boundary property, so an override of that property is what gets printed.
 */
using System;
using System.Text;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
  public abstract partial class CivItem
  {
    #region Processing 

    /// <summary>
    /// The base item has no geometry, so it drops any cached boundary and returns null.
    /// </summary>
    public virtual Boundary ComputeBoundary()
    {
      _boundary = null;
      return _boundary;
    }
    #endregion

    #region As Text

    public virtual string AsText()
    {
      var stringBuilder = new StringBuilder();

      stringBuilder.Append("--- CivItem (Base) ---\n");

      // The failure banner comes before the fields so a failed extraction shows at the top of the
      // dump.
      if (_exportFlags.IsFailedExtraction)
        stringBuilder.Append("\n*** EXTRACTION FAILED ***\n\n");

      stringBuilder.AppendFormat("Item Type         : {0}\n", ItemType);
      stringBuilder.AppendFormat("Path              : {0}\n", ShortPath);
      stringBuilder.AppendFormat("Key/Index         : {0} / {1}\n", Key, Index);
      stringBuilder.AppendFormat("Process Time      : {0}\n", _processDetails.ProcessTimeMs);

      stringBuilder.AppendFormat("Head Name         : {0}\n", _head.Name);
      stringBuilder.AppendFormat("Head Disp. Name   : {0}\n", _head.DisplayName);
      stringBuilder.AppendFormat("Head Description  : {0}\n", _head.Description);
      stringBuilder.AppendFormat("Head Layer Name   : {0}\n", _head.LayerName);
      stringBuilder.AppendFormat("Head Handle       : {0}\n", _head.UniqueHandle);

      var boundary = Boundary;
      // Casting to object makes this a plain reference check, bypassing any equality operator that
      // Boundary may define.
      if ((object)boundary == null)
        stringBuilder.Append("Boundary          : null\n");
      else if (boundary.IsMinMax)
        stringBuilder.AppendFormat("Boundary IsMinMax : {0}\n", boundary.IsMinMax);
      else
      {
        stringBuilder.AppendFormat("Boundary Min      : {0}\n", boundary.MinVec3D);
        stringBuilder.AppendFormat("Boundary Max      : {0}\n", boundary.MaxVec3D);
        stringBuilder.AppendFormat("Boundary Mid      : {0}\n", boundary.MidVec3D);
        stringBuilder.AppendFormat("Boundary Size     : ({0}, {1}, {2})\n", boundary.SizeX, boundary.SizeY, boundary.SizeZ);
      }

      return stringBuilder.ToString();
    }
    #endregion
  }
}

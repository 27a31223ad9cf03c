/*
 * Abstract base for items in a parent-linked tree. Each item carries a header, export flags,
 * process flags and process details as four owned sub-objects, plus an index, a key, an optional
 * boundary and export parameters. The constructor runs Initialize, which resets the scalars and
 * links and calls Initialize on each sub-object in place, so the sub-object references never
 * change. The other parts of this partial class add clearing, serialization and text output on top
 * of this state.
 */
using System;
using System.Text;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
  public abstract partial class CivItem : ICivItemCanReadWrite, ICivItemCanSmartClear, IDisposable
  {
    protected bool Disposed;

    public virtual CivItemType ItemType { get { return CivItemType.Undefined; } }

    public virtual string FullName { get { return Localizer.Get("RefNameFullCivilItem"); } }
    public virtual string ShortName { get { return Localizer.Get("RefNameShortCivilItem"); } }

    public virtual bool CanVisualize { get { return false; } }

    public int Index { get; set; }
    public string Key { get; set; }

    public CivItemHead Head { get { return _head; } }
    public CivItemExportFlags ExportFlags { get { return _exportFlags; } }
    public CivItemProcessFlags ProcessFlags { get { return _processFlags; } }
    public CivItemProcessDetails ProcessDetails { get { return _processDetails; } }

    public virtual Boundary Boundary
    {
      get { return _boundary; }
      set { _boundary = value; }
    }

    public ExportParameters Parameters { get; set; }

    public CivItem Parent { get; set; }
    /// <summary>
    /// Walks Parent links upward and returns the first item whose Parent is null, so an item with
    /// no parent is its own root.
    /// </summary>
    public CivItem Root { get { for (var item = this; ; item = item.Parent) if (item.Parent == null) return item; } }
    /// <summary>
    /// Prepends each ancestor's name and a comma separator; a root A, a child B and this item C
    /// give "A, B, C".
    /// </summary>
    public string FullPath { get { var stringBuilder = new StringBuilder(FullName); for (var item = Parent; item != null; item = item.Parent) stringBuilder.Insert(0, item.FullName + ", "); return stringBuilder.ToString(); } }
    public string ShortPath { get { var stringBuilder = new StringBuilder(ShortName); for (var item = Parent; item != null; item = item.Parent) stringBuilder.Insert(0, item.ShortName + ", "); return stringBuilder.ToString(); } }

    protected CivItem()
    {
      Initialize();
    }

    protected void Initialize()
    {
      Index = 0;
      Key = null;

      Parent = null;
      Parameters = null;

      _boundary = null;

      // The sub-objects are readonly, so they are reset in place rather than replaced.
      _head.Initialize();
      _exportFlags.Initialize();
      _processFlags.Initialize();
      _processDetails.Initialize();
      InitializeReconstructedData();
      InitializeProcessData();
    }

    protected void InitializeReconstructedData()
    {
    }

    protected void InitializeProcessData()
    {
      _processDetails.ProcessTimeMs = 0;
    }

    #region Internal

    private readonly CivItemHead _head = new CivItemHead();
    private readonly CivItemExportFlags _exportFlags = new CivItemExportFlags();
    private readonly CivItemProcessFlags _processFlags = new CivItemProcessFlags();
    private readonly CivItemProcessDetails _processDetails = new CivItemProcessDetails();

    private Boundary _boundary;

    #endregion
  }
}

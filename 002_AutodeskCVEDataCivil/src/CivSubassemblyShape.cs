/*
 * Models a subassembly shape item that owns a list of links and a list of code strings. Read and
 * Write store these after the base item's data. Lookups by code use two dictionaries that are
 * filled only when GenerateLinkDataByCode runs and are emptied again by ClearProcessData. GetLinks
 * and GetLinkPointPairs upper-case the requested code with the invariant culture, so they only
 * find dictionary keys stored in upper case. Clear and dispose calls go through to every link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Autodesk.CVE.Data.Civil
{
  /// <summary>
  /// This class represents an AutoCAD Civil 3D subassembly shape.
  /// </summary>
  public class CivSubassemblyShape: CivItem
  {
    #region Member Variables

    private readonly List<string>              _codes                 = new List<string>();
    private readonly List<CivSubassemblyLink>  _links                 = new List<CivSubassemblyLink>();
    /// <summary>
    /// These per-code indexes are derived process data and are never written by Write; they stay
    /// empty until GenerateLinkDataByCode runs.
    /// </summary>
    private readonly Dictionary<string, IList<SubassemblyLinkPointPair>>  _linkPointPairsByCode = new Dictionary<string, IList<SubassemblyLinkPointPair>>();
    private readonly Dictionary<string, IList<CivSubassemblyLink>>        _linksByCode          = new Dictionary<string, IList<CivSubassemblyLink>>();

    #endregion

    #region Properties

    public override CivItemType ItemType
    {
      get { return CivItemType.SubassemblyShape; }
    }

    public override string FullName
    {
      get { return string.Format(Localizer.Get("RefNameFullCivilSubassemblyShape"), Head.Name); }
    }

    public override string ShortName
    {
      get { return string.Format(Localizer.Get("RefNameShortCivilSubassemblyShape"), Head.Name); }
    }

    public IList<CivSubassemblyLink> Links
    {
      get { return _links; }
    }

    public IList<string> Codes
    {
      get { return _codes; }
    }

    public int ShapeIndex { get; set; }

    public bool IsHidden { get; set; }

    private IDictionary<string, IList<CivSubassemblyLink>> LinksByCode
    {
      get { return _linksByCode; }
    }

    private IDictionary<string, IList<SubassemblyLinkPointPair>> LinkPointPairsByCode
    {
      get { return _linkPointPairsByCode; }
    }

    public string CodesAsDelimitedString
    {
      get
      {
        // For codes "TOP" and "BASE" this yields "TOP,BASE"; with no codes it yields an empty
        // string.
        if (_codes.Count == 0)
          return string.Empty;

        return string.Join(",", _codes);
      }
    }

    #endregion

    #region Constructor

    public CivSubassemblyShape()
    {
      Initialize();
    }

    #endregion

    #region Initialization and Cleanup Methods

    private void Initialize()
    {
      IsHidden = false;
      // This resets the inherited Index. ShapeIndex is a separate value and is not reset here.
      Index    = 0;

      InitializeReconstructedData();
      InitializeProcessData();

      base.Initialize();
    }

    private void InitializeReconstructedData()
    {
      base.InitializeReconstructedData();
    }

    private void InitializeProcessData()
    {
      base.InitializeProcessData();
    }

    /// <summary>
    /// Links are disposed only when disposing is true. The Disposed flag makes any later call do
    /// nothing.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!Disposed)
      {
        if (disposing)
        {
          foreach (CivSubassemblyLink link in _links)
            link.Dispose();

          Clear();
        }

        Disposed = true;
      }
    }

    public override void Clear(bool initialize)
    {
      // Each link is cleared before the list is emptied. Because of this order, the link loops
      // inside ClearReconstructedData and ClearProcessData below find no links when they are
      // called from here.
      foreach (CivSubassemblyLink link in _links)
        link.Clear();
      _links.Clear();

      _codes.Clear();

      ClearReconstructedData(initialize);
      ClearProcessData(initialize);

      // With initialize true, the defaults are restored before base.Clear runs.
      if (initialize)
        Initialize();

      base.Clear(initialize);
    }

    public override void ClearReconstructedData(bool initialize)
    {
      foreach (CivSubassemblyLink link in _links)
        link.ClearReconstructedData();

      if (initialize)
        InitializeReconstructedData();

      base.ClearReconstructedData(initialize);
    }

    public override void ClearProcessData(bool initialize)
    {
      foreach (CivSubassemblyLink link in _links)
        link.ClearProcessData();

      // After this, GetLinks and GetLinkPointPairs return empty lists until GenerateLinkDataByCode
      // is called again.
      _linksByCode.Clear();
      _linkPointPairsByCode.Clear();

      if (initialize)
        InitializeProcessData();

      base.ClearProcessData(initialize);
    }

    #endregion

    #region I/O Methods

    public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
    {
      // The field order must match Write exactly: base data, IsHidden, ShapeIndex, links, then
      // codes. Links are read with this shape passed as their parent.
      base.Read(br, parameters, parent);

      IsHidden   = br.ReadBoolean();
      ShapeIndex = br.ReadInt32();
      IoHelper.Read(br, _links, parameters, this);
      IoHelper.Read(br, _codes);
    }

    public override void Write(BinaryWriter bw)
    {
      base.Write(bw);

      bw.Write(IsHidden);
      bw.Write(ShapeIndex);
      IoHelper.Write(bw, _links);
      IoHelper.Write(bw, _codes);
    }

    public override String AsText()
    {
      var text = new StringBuilder();

      // Dumps diagnostic counts and values, including the sizes of the derived indexes, after the
      // base item's text.
      text.Append(base.AsText() + "\n");
      text.Append("--- Item Data ---\n");
      text.AppendFormat("# Links                : {0}\n", _links.Count);
      text.AppendFormat("# Codes                : {0}\n", _codes.Count);
      text.AppendFormat("# LinkPointPairsByCode : {0}\n", _linkPointPairsByCode.Count);
      text.AppendFormat("# LinksByCode          : {0}\n", _linksByCode.Count);
      text.AppendFormat("Codes                  : {0}\n", CodesAsDelimitedString);
      text.AppendFormat("IsHidden               : {0}\n", IsHidden);
      text.AppendFormat("ShapeIndex             : {0}\n", ShapeIndex);

      return text.ToString();
    }

    #endregion

    #region Links

    public void GenerateLinkDataByCode()
    {
      // The maps start empty so that repeated calls rebuild them. The link-by-code map must be
      // built first, because the point pairs are derived from it.
      _linksByCode.Clear();
      _linkPointPairsByCode.Clear();

      ProcessHelper.GenerateLinksByCode(_links, _linksByCode);
      ProcessHelper.GenerateLinkPointPairsByCode(_linksByCode, _linkPointPairsByCode);
    }

    public IList<CivSubassemblyLink> GetLinks(string code)
    {
      string codeUpper = code.ToUpperInvariant();
      // An unknown code returns a fresh empty list, so adding to it does not change the index. A
      // known code returns the stored list itself.
      if (!_linksByCode.ContainsKey(codeUpper))
      {
        return new List<CivSubassemblyLink>();
      }
      else
        return _linksByCode[codeUpper];
    }

    public IList<SubassemblyLinkPointPair> GetLinkPointPairs(string code)
    {
      string codeUpper = code.ToUpperInvariant();
      // This works like GetLinks: an unknown code gives a new empty list, and a known code gives
      // the stored list.
      if (!_linkPointPairsByCode.ContainsKey(codeUpper))
      {
        return new List<SubassemblyLinkPointPair>();
      }
      else
        return _linkPointPairsByCode[codeUpper];
    }

    #endregion
  }
}

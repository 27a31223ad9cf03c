using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace Autodesk.CVE.Data.Civil
{
  /// <summary>
  /// The CivSubassemblyLink class is a representation all the optional properties associated with a
  /// Civil 3D v4.0 SubassemblyLink object.
  /// </summary>
  public class CivSubassemblyLink : CivItem
  {
    #region Constants and Variables

    /// <summary>
    /// The codes and points are owned by this link. Read appends to them, and Clear empties them.
    /// </summary>
    private readonly List<String>              _codes  = new List<String>();
    private readonly List<CivSubassemblyPoint> _points = new List<CivSubassemblyPoint>();

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor for the CivSubassemblyLink class. This constructor will initialize all the
    /// member variables to their default values.
    /// </summary>
    [SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors" )]
    public CivSubassemblyLink()
    {
      Initialize();
    }

    /// <summary>
    /// Called from the constructor and from Clear(true). It sets IsHidden, then the data groups,
    /// then the base class.
    /// </summary>
    private void Initialize()
    {
      IsHidden = false;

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

    #endregion

    #region IDisposable Support

    /// <summary>
    /// Dispose of this object.
    /// </summary>
    /// <param name="disposing">True if Dispose() was called.</param>
    [SuppressMessage( "Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable" )]
    protected override void Dispose(Boolean disposing)
    {
      if (Disposed)
        return;

      if (disposing)
      {
        // Clear runs after the points are disposed, and this happens only on an explicit Dispose.
        foreach (var point in _points)
          point.Dispose();
        Clear();
      }

      Disposed = true;
    }

    /// <summary>
    /// This method clears this object.
    /// </summary>
    /// <param name="initialize">True if the method should call Initialize() after clearing, False
    /// otherwise.</param>
    public override void Clear(Boolean initialize)
    {
      // The points are cleared before the list is emptied, since once the list is emptied they can
      // no longer be reached.
      foreach (var point in _points)
        point.Clear();
      _points.Clear();
      _codes.Clear();
      ClearReconstructedData( initialize );
      ClearProcessData( initialize );

      if (initialize)
        Initialize();

      base.Clear( initialize );
    }

    /// <summary>
    /// This method clears all the reconstructed-data for this object.
    /// </summary>
    /// <param name="initialize">True if the method should clear with initialization or False
    /// otherwise.</param>
    public override void ClearReconstructedData(Boolean initialize)
    {
      foreach (var point in _points)
        point.ClearReconstructedData();

      if (initialize)
        InitializeReconstructedData();

      base.ClearReconstructedData( initialize );
    }

    /// <summary>
    /// This method clears all the process data for this object.
    /// </summary>
    /// <param name="initialize">True if the method should clear with initialization or False
    /// otherwise.</param>
    public override void ClearProcessData(Boolean initialize)
    {
      foreach (var point in _points)
        point.ClearProcessData();

      if (initialize)
        InitializeProcessData();

      base.ClearProcessData( initialize );
    }

    #endregion

    #region Methods

    #region Properties

    /// <summary>
    /// Returns the type of the data object this class represents.
    /// </summary>
    public override CivItemType ItemType
    {
      get
      {
        return CivItemType.SubassemblyLink;
      }
    }

    /// <summary>
    /// Returns the full reference name for this data object.
    /// </summary>
    public override String FullName
    {
      get
      {
        // The link's Index is argument {0} of the localized pattern.
        return String.Format( Localizer.Get( "RefNameFullCivilSubassemblyLink" ), Index );
      }
    }

    /// <summary>
    /// Returns the short reference name for this data object.
    /// </summary>
    public override String ShortName
    {
      get
      {
        return String.Format( Localizer.Get( "RefNameShortCivilSubassemblyLink" ), Index );
      }
    }

    /// <summary>
    /// Gets and sets whether this link is hidden or not.
    /// </summary>
    public Boolean IsHidden { get; set; }

    /// <summary>
    /// Returns the collection of codes used to create this link.
    /// </summary>
    public IList<String> Codes
    {
      get
      {
        return _codes;
      }
    }

    /// <summary>
    /// Returns the collection of points used to create this link.
    /// </summary>
    public IList<CivSubassemblyPoint> Points
    {
      get
      {
        return _points;
      }
    }

    /// <summary>
    /// String containing all the codes in this link, seperated by a comma.
    /// </summary>
    public String CodesAsDelimitedString
    {
      get
      {
        // An empty codes list gives String.Empty, and codes are joined with no spaces. For
        // example, codes A and B give "A,B".
        if (_codes.Count==0)
          return String.Empty;

        var sb = new System.Text.StringBuilder();
        for (var i = 0; i<_codes.Count; ++i)
        {
          sb.Append( _codes[i] );
          if (i<_codes.Count-1)
            sb.Append( "," );
        }
        return sb.ToString();
      }
    }
    #endregion

    #region Public
    /// <summary>
    /// This method reads all the member variables associated with this object from a file.
    /// </summary>
    /// <param name="br">The BinaryReader object to read from.</param>
    /// <param name="parameters">The export parameters.</param>
    /// <param name="parent">The parent of this object.</param>
    public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
    {
      // This order (base, IsHidden, codes, points) must match Write.
      base.Read( br, parameters, parent );

      IsHidden = br.ReadBoolean();
      IoHelper.Read( br, _codes );
      // The points get the parent passed to this link, not the link itself, so they share the
      // link's parent.
      IoHelper.Read( br, _points, parameters, parent );
    }

    /// <summary>
    /// This method writes all the member variables associated with this object to a file.
    /// </summary>
    /// <param name="bw">The BinaryWriter object to write to.</param>
    public override void Write(BinaryWriter bw)
    {
      // This must mirror Read field for field.
      base.Write( bw );

      bw.Write( IsHidden );
      IoHelper.Write( bw, _codes );
      IoHelper.Write( bw, _points );
    }

    /// <summary>
    /// This method returns this object as a readable string.
    /// </summary>
    /// <returns>A readable string.</returns>
    public override String AsText()
    {
      var sb = new System.Text.StringBuilder();

      sb.Append( base.AsText()+"\n--- Item Data ---\n" );
      sb.AppendFormat( "# Points    : {0}\n", _points.Count );
      sb.AppendFormat( "# Codes     : {0}\n", _codes.Count );
      sb.AppendFormat( "Codes       : {0}\n", CodesAsDelimitedString );
      sb.AppendFormat( "IsHidden    : {0}\n", IsHidden );

      if (_points.Count!=0)
      {
        sb.Append( "\n--- Points ---\n" );
        for (var i = 0; i<_points.Count; ++i)
        {
          var point = _points[i];
          // Each point row shows its list position, then PointIndex, IsHidden, IsLoopPoint, Soe
          // and the comma-joined codes.
          sb.AppendFormat( "[{0}] {1}, {2}, {3}, {4}, {5}\n", i, point.PointIndex, point.IsHidden,
                           point.IsLoopPoint, point.Soe, point.CodesAsDelimitedString );
        }
      }

      return sb.ToString();
    }

    /// <summary>
    /// This method returns whether the passed code is contained within this link.
    /// </summary>
    /// <param name="code">The code to query against.</param>
    /// <returns>True if the passed code is contained within this link, False otherwise.</returns>
    public Boolean HasCode(String code)
    {
      // The match is ordinal and ignores case, so "a" matches "A". An empty codes list always
      // gives false.
      return _codes.Any( c =>
      {
        return String.Compare( c, code, System.Globalization.CultureInfo.InvariantCulture,
                               System.Globalization.CompareOptions.OrdinalIgnoreCase )==0;
      } );
    }
    #endregion
    #endregion
  }
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Ignytion.Math;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Civil
{
  /// <summary>
  /// The CivSubassemblyPoint class is a representation all the optional properties associated with a
  /// Civil 3D v4.0 SubassemblyPoint object.
  /// </summary>
  public class CivSubassemblyPoint : CivItem
  {
    #region Constants and Variables

    /// <summary>
    /// The codes are owned by this point. Read appends to them, and Clear empties them.
    /// </summary>
    private readonly List<String> _codes = new List<String>();

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor for the CivSubassemblyPoint class. This constructor will initialize all the
    /// member variables to their default values.
    /// </summary>
    [SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors" )]
    public CivSubassemblyPoint()
    {
      Initialize();
    }

    /// <summary>
    /// PointIndex defaults to -1, which is distinct from every index that NumLinkPoints can count,
    /// and Soe starts at the zero vector.
    /// </summary>
    private void Initialize()
    {
      IsHidden    = false;
      IsLoopPoint = false;
      Soe         = Vec3D.Zero;
      PointIndex  = -1;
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

      // A point owns no children, so disposing is just Clear.
      if (disposing)
        Clear();

      Disposed = true;
    }

    /// <summary>
    /// This method clears this object.
    /// </summary>
    /// <param name="initialize">True if the method should call Initialize() after clearing, False
    /// otherwise.</param>
    public override void Clear(Boolean initialize)
    {
      // The codes are emptied before Initialize resets the scalars.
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
        return CivItemType.SubassemblyPoint;
      }
    }

    /// <summary>
    /// Returns the full reference name for this data object.
    /// </summary>
    public override String FullName
    {
      get
      {
        // The point's Index is argument {0} of the localized pattern.
        return String.Format( Localizer.Get( "RefNameFullCivilSubassemblyPoint" ), Index );
      }
    }

    /// <summary>
    /// Returns the short reference name for this data object.
    /// </summary>
    public override String ShortName
    {
      get
      {
        return String.Format( Localizer.Get( "RefNameShortCivilSubassemblyPoint" ), Index );
      }
    }

    /// <summary>
    /// Gets and sets whether this point is hidden or not.
    /// </summary>
    public Boolean IsHidden { get; set; }

    /// <summary>
    /// Gets and sets whether this point is a loop point or not.
    /// </summary>
    public Boolean IsLoopPoint { get; set; }

    /// <summary>
    /// Gets and sets the SOE of this point.
    /// </summary>
    public Vec3D Soe { get; set; }

    /// <summary>
    /// Gets and sets the point index.
    /// </summary>
    public Int32 PointIndex { get; set; }

    /// <summary>
    /// Returns the collection of codes used to create this point.
    /// </summary>
    public IList<String> Codes
    {
      get
      {
        return _codes;
      }
    }

    /// <summary>
    /// String containing all the codes in this point, seperated by a comma.
    /// </summary>
    public String CodesAsDelimitedString
    {
      get
      {
        // An empty codes list gives String.Empty, and the codes are joined with a comma and no
        // spaces.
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
      // This order (base, IsHidden, IsLoopPoint, PointIndex, Soe, codes) must match Write.
      base.Read( br, parameters, parent );

      IsHidden    = br.ReadBoolean();
      IsLoopPoint = br.ReadBoolean();
      PointIndex  = br.ReadInt32();
      Soe         = IoHelper.ReadVec3D( br );
      IoHelper.Read( br, _codes );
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
      bw.Write( IsLoopPoint );
      bw.Write( PointIndex );
      IoHelper.Write( bw, Soe );
      IoHelper.Write( bw, _codes );
    }

    /// <summary>
    /// This method returns this object as a readable string.
    /// </summary>
    /// <returns>A readable string.</returns>
    public override String AsText()
    {
      var sb = new System.Text.StringBuilder();

      sb.Append( base.AsText()+"\n--- Item Data ---\n" );
      sb.AppendFormat( "# Codes     : {0}\n", _codes.Count );
      sb.AppendFormat( "Codes       : {0}\n", CodesAsDelimitedString );
      sb.AppendFormat( "IsHidden    : {0}\n", IsHidden );
      sb.AppendFormat( "IsLoopPoint : {0}\n", IsLoopPoint );
      sb.AppendFormat( "SOE         : {0}\n", Soe );
      sb.AppendFormat( "PointIndex  : {0}\n", PointIndex );

      return sb.ToString();
    }

    /// <summary>
    /// This method returns whether the passed code is contained within this point.
    /// </summary>
    /// <param name="code">The code to query against.</param>
    /// <returns>True if the passed code is contained within this point, False otherwise.</returns>
    public Boolean HasCode(String code)
    {
      // The match is ordinal and ignores case. An empty codes list always gives false.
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

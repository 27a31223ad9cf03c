using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Ignytion.Math;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Civil
{
  /// <summary>
  /// The CivSubassembly class is a representation all the optional properties associated with a
  /// Civil 3D v4.0 Subassembly object.
  /// </summary>
  public class CivSubassembly : CivItem
  {
    #region Constants and Variables

    /// <summary>
    /// The links, points and shapes lists are owned by this subassembly. Clear empties them, and
    /// Read appends to them in place, so the fields stay readonly and are never replaced.
    /// </summary>
    private readonly List<CivSubassemblyLink>    _links                = new List<CivSubassemblyLink>();
    private readonly List<CivSubassemblyPoint>   _points               = new List<CivSubassemblyPoint>();
    private readonly List<CivSubassemblyShape>   _shapes               = new List<CivSubassemblyShape>();
    private readonly List<String>                _singlePointCodes     = new List<String>();
    private readonly List<CivSubassembly>        _subAssemblyHooksFrom = new List<CivSubassembly>();

    /// <summary>
    /// These three lookups are process data. GenerateLinkDataByCode fills them and ClearProcessData
    /// empties them. Until that generation runs, every GetLinks, GetPoints and GetLinkPointPairs
    /// call returns an empty list.
    /// </summary>
    private readonly Dictionary<String, IList<SubassemblyLinkPointPair>> _linkPointPairsByCode = new Dictionary<String, IList<SubassemblyLinkPointPair>>();
    private readonly Dictionary<String, IList<CivSubassemblyLink>>       _linksByCode           = new Dictionary<String, IList<CivSubassemblyLink>>();
    private readonly Dictionary<String, IList<CivSubassemblyPoint>>      _pointsByCode          = new Dictionary<String, IList<CivSubassemblyPoint>>();

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor for the CivSubassembly class. This constructor will initialize all the
    /// member variables to their default values.
    /// </summary>
    [SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors" )]
    public CivSubassembly()
    {
      // Initialize runs here and again from Clear(true), so one place sets the defaults for both a
      // new object and a reset one.
      Initialize();
    }

    /// <summary>
    /// Resets the scalar properties, then the reconstructed and process data, and finally the base
    /// class. IsDynamic, UseEmbeddedProject, HasParentAssembly and AssemblyHandle are not reset
    /// here, so they keep their type defaults only on a new object.
    /// </summary>
    private void Initialize()
    {
      IsSinglePoint                 = false;
      ToSide                        = default(HorizontalDirection);
      GeometryGenerateMode          = CivSubassemblyGeometryGenerateMode.Undefined;

      SubassemblyHookToHandle       = 0;
      AttachedToOffsetAssembly      = false;
      OffsetToAssembly              = Vec2D.Zero;
      OffsetToBaseline              = Vec2D.Zero;
      DefaultLoopInLayoutMode       = false;
      DefaultLoopOffsetInLayoutMode = 0.0;
      MacroOrClassName              = null;
      ProjectOrAssemblyName         = null;
      CodeSetStyleName              = null;
      ParamsBoolCount               = 0;
      ParamsDoubleCount             = 0;
      ParamsLongCount               = 0;
      ParamsStringCount             = 0;

      // The reconstructed links (hook target, owning assembly, group) are nulled separately from
      // the scalars, so ClearReconstructedData can drop them without touching the values that were
      // read.
      InitializeReconstructedData();
      InitializeProcessData();
      base.Initialize();
    }

    private void InitializeReconstructedData()
    {
      SubassemblyHookTo  = null;
      AssemblyBelongedTo = null;
      Group              = null;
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
        // Clear runs after the children are disposed, and the base state is torn down only on an
        // explicit Dispose, not from a finalizer.
        foreach (var link in _links)
          link.Dispose();
        foreach (var point in _points)
          point.Dispose();
        foreach (var shape in _shapes)
          shape.Dispose();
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
      // Each child is cleared before the lists are emptied, because once the lists are emptied
      // this object no longer reaches those children.
      foreach (var link in _links)
        link.Clear();
      foreach (var point in _points)
        point.Clear();
      foreach (var shape in _shapes)
        shape.Clear();
      _links.Clear();
      _points.Clear();
      _shapes.Clear();
      _singlePointCodes.Clear();

      // Reconstructed and process data are cleared before Initialize, so Initialize sets their
      // defaults after the contents are gone.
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
      foreach (var link in _links)
        link.ClearReconstructedData();
      foreach (var point in _points)
        point.ClearReconstructedData();
      foreach (var shape in _shapes)
        shape.ClearReconstructedData();

      // The back-references from hooking subassemblies are rebuilt by reconstruction, so they are
      // dropped here and not in Clear's own list handling.
      _subAssemblyHooksFrom.Clear();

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
      foreach (var link in _links)
        link.ClearProcessData();
      foreach (var point in _points)
        point.ClearProcessData();
      foreach (var shape in _shapes)
        shape.ClearProcessData();

      // Emptying the lookups makes later code queries return empty lists until
      // GenerateLinkDataByCode runs again.
      _linksByCode.Clear();
      _pointsByCode.Clear();
      _linkPointPairsByCode.Clear();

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
        return CivItemType.Subassembly;
      }
    }

    /// <summary>
    /// Returns the full reference name for this data object.
    /// </summary>
    public override String FullName
    {
      get
      {
        // Head must be set before this is read. The localized pattern gets the head name as
        // argument {0}.
        return String.Format( Localizer.Get( "RefNameFullCivilSubassembly" ), Head.Name );
      }
    }

    /// <summary>
    /// Returns the short reference name for this data object.
    /// </summary>
    public override String ShortName
    {
      get
      {
        return String.Format( Localizer.Get( "RefNameShortCivilSubassembly" ), Head.Name );
      }
    }

    /// <summary>
    /// Returns the value indicating whether this data object can be visualized in 3D.
    /// </summary>
    public override Boolean CanVisualize
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Returns the collection of single point codes.
    /// </summary>
    public IList<String> SinglePointCodes
    {
      get
      {
        return _singlePointCodes;
      }
    }

    /// <summary>
    /// Returns the collection of links used to create this subassembly.
    /// </summary>
    public IList<CivSubassemblyLink> Links
    {
      get
      {
        return _links;
      }
    }

    /// <summary>
    /// Returns the collection of points used to create this subassembly.
    /// </summary>
    public IList<CivSubassemblyPoint> Points
    {
      get
      {
        return _points;
      }
    }

    /// <summary>
    /// Returns the collection of shapes used to create this subassembly.
    /// </summary>
    public IList<CivSubassemblyShape> Shapes
    {
      get
      {
        return _shapes;
      }
    }

    /// <summary>
    /// Gets and sets the ToSide property of this subassembly.
    /// </summary>
    public HorizontalDirection ToSide { get; set; }

    /// <summary>
    /// Gets and sets the GeometryGenerateMode property of this subassembly.
    /// </summary>
    public CivSubassemblyGeometryGenerateMode GeometryGenerateMode { get; set; }

    /// <summary>
    /// Gets and sets the handle to the subassembly this subassembly hooks to.
    /// </summary>
    public Int64 SubassemblyHookToHandle { get; set; }

    /// <summary>
    /// Gets and sets the IsSinglePoint flag of this subassembly.
    /// </summary>
    public Boolean IsSinglePoint { get; set; }

    /// <summary>
    /// Gets and sets whether or not this subassembly is dynamic.
    /// </summary>
    public Boolean IsDynamic { get; set; }

    /// <summary>
    /// Gets and sets whether or not to use an embedded project for this subassembly.
    /// </summary>
    public Boolean UseEmbeddedProject { get; set; }

    /// <summary>
    /// Gets and sets whether or not this subassembly has a parent assembly.
    /// </summary>
    public Boolean HasParentAssembly { get; set; }

    /// <summary>
    /// Gets and sets the handle to the assembly this subassembly has for its parent.
    /// </summary>
    public Int64 AssemblyHandle { get; set; }

    /// <summary>
    /// Gets and sets whether or not this subassembly is attached to an offset assembly.
    /// </summary>
    public Boolean AttachedToOffsetAssembly { get; set; }

    /// <summary>
    /// Gets and sets the 2D offset from the assembly this subassembly is attached to.
    /// </summary>
    public Vec2D OffsetToAssembly { get; set; }

    /// <summary>
    /// Gets and sets the 2D offset from the baseline this subassembly is attached to.
    /// </summary>
    public Vec2D OffsetToBaseline { get; set; }

    /// <summary>
    /// Gets and sets whether or not to use a default loop in layout mode.
    /// </summary>
    public Boolean DefaultLoopInLayoutMode { get; set; }

    /// <summary>
    /// Gets and sets the offset if we're going to use a default loop in layout mode.
    /// </summary>
    public Double DefaultLoopOffsetInLayoutMode { get; set; }

    /// <summary>
    /// Gets and sets the macro or class name.
    /// </summary>
    public String MacroOrClassName { get; set; }

    /// <summary>
    /// Gets and sets the project or assembly name.
    /// </summary>
    public String ProjectOrAssemblyName { get; set; }

    /// <summary>
    /// Gets and sets the code set style name.
    /// </summary>
    public String CodeSetStyleName { get; set; }

    /// <summary>
    /// Gets and sets the boolean count param.
    /// </summary>
    public Int32 ParamsBoolCount { get; set; }

    /// <summary>
    /// Gets and sets the double count param.
    /// </summary>
    public Int32 ParamsDoubleCount { get; set; }

    /// <summary>
    /// Gets and sets the long count param.
    /// </summary>
    public Int32 ParamsLongCount { get; set; }

    /// <summary>
    /// Gets and sets the string count param.
    /// </summary>
    public Int32 ParamsStringCount { get; set; }

    /// <summary>
    /// Gets and sets the subassembly this subassembly hooks to.
    /// </summary>
    public CivSubassembly SubassemblyHookTo { get; set; }

    /// <summary>
    /// Gets and sets the assembly this subassembly belongs to.
    /// </summary>
    public CivAssembly AssemblyBelongedTo { get; set; }

    /// <summary>
    /// Gets the subassemblies which use this subassembly as a parent.
    /// </summary>
    public List<CivSubassembly> SubassemblyHooksFrom
    {
      // This returns the live list, not a copy. Callers may add the subassemblies that hook to
      // this one, and ClearReconstructedData empties it.
      get
      {
        return _subAssemblyHooksFrom;
      }
    }

    /// <summary>
    /// Gets and sets the group that contains this subassembly.
    /// </summary>
    public CivSubassemblyGroup Group { get; set; }

    /// <summary>
    /// Keys in these lookups are upper-case invariant, which matches how the GetLinks, GetPoints
    /// and GetLinkPointPairs methods normalize their argument.
    /// </summary>
    private IDictionary<String, IList<CivSubassemblyLink>> LinksByCode
    {
      get
      {
        return _linksByCode;
      }
    }

    private IDictionary<String, IList<CivSubassemblyPoint>> PointsByCode
    {
      get
      {
        return _pointsByCode;
      }
    }

    private IDictionary<String, IList<SubassemblyLinkPointPair>> LinkPointPairsByCode
    {
      get
      {
        return _linkPointPairsByCode;
      }
    }

    /// <summary>
    /// The number of link points used to build this subassembly.
    /// </summary>
    public Int32 NumLinkPoints
    {
      get
      {
        // Finds the highest point index across the two end points of every link, and reports one
        // more than that as the count. For example, a highest index of 4 gives 5. Every link must
        // have at least two points, or Points[1] throws.
        var maxIndex = 0;

        foreach (var subassemblyLink in _links)
          for (var i = 0; i < 2; ++i)
            if (subassemblyLink.Points[i].Index>maxIndex)
              maxIndex = subassemblyLink.Points[i].Index;

        if (maxIndex!=0)
          return maxIndex+1;
        else
          return maxIndex;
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
      // The field order below must match Write exactly, since the stream carries no field tags.
      // Reordering, adding or removing a field on one side only breaks every file after that
      // field.
      base.Read( br, parameters, parent );

      IsSinglePoint                         = br.ReadBoolean();
      SubassemblyHookToHandle               = br.ReadInt64();
      IsDynamic                             = br.ReadBoolean();
      UseEmbeddedProject                    = br.ReadBoolean();
      HasParentAssembly                     = br.ReadBoolean();
      AssemblyHandle                        = br.ReadInt64();
      AttachedToOffsetAssembly              = br.ReadBoolean();
      DefaultLoopInLayoutMode               = br.ReadBoolean();
      DefaultLoopOffsetInLayoutMode         = br.ReadDouble();
      ParamsBoolCount                       = br.ReadInt32();
      ParamsDoubleCount                     = br.ReadInt32();
      ParamsLongCount                       = br.ReadInt32();
      ParamsStringCount                     = br.ReadInt32();

      MacroOrClassName                      = IoHelper.ReadString( br );
      ProjectOrAssemblyName                 = IoHelper.ReadString( br );
      CodeSetStyleName                      = IoHelper.ReadString( br );
      OffsetToAssembly                      = IoHelper.ReadVec2D( br );
      OffsetToBaseline                      = IoHelper.ReadVec2D( br );
      // The enum is stored by name. Enum.Parse throws on a name that the current enum does not
      // define, and the match is case-sensitive.
      ToSide                                = (HorizontalDirection)Enum.Parse( typeof (HorizontalDirection),
                                                                               IoHelper.ReadString( br ) );
      GeometryGenerateMode                  = (CivSubassemblyGeometryGenerateMode)Enum.Parse( typeof (CivSubassemblyGeometryGenerateMode),
                                                                                              IoHelper.ReadString( br ) );

      // The collections come last and in this order: codes, points, links, shapes. Read passes
      // this subassembly as the parent of each element.
      IoHelper.Read( br, _singlePointCodes );
      IoHelper.Read( br, _points, parameters, this );
      IoHelper.Read( br, _links, parameters, this );
      IoHelper.Read( br, _shapes, parameters, this );
    }

    /// <summary>
    /// This method writes all the member variables associated with this object to a file.
    /// </summary>
    /// <param name="bw">The BinaryWriter object to write to.</param>
    public override void Write(BinaryWriter bw)
    {
      // This must mirror Read field for field, with the base data first.
      base.Write( bw );

      bw.Write( IsSinglePoint );
      bw.Write( SubassemblyHookToHandle );
      bw.Write( IsDynamic );
      bw.Write( UseEmbeddedProject );
      bw.Write( HasParentAssembly );
      bw.Write( AssemblyHandle );
      bw.Write( AttachedToOffsetAssembly );
      bw.Write( DefaultLoopInLayoutMode );
      bw.Write( DefaultLoopOffsetInLayoutMode );
      bw.Write( ParamsBoolCount );
      bw.Write( ParamsDoubleCount );
      bw.Write( ParamsLongCount );
      bw.Write( ParamsStringCount );

      IoHelper.Write( bw, MacroOrClassName );
      IoHelper.Write( bw, ProjectOrAssemblyName );
      IoHelper.Write( bw, CodeSetStyleName );
      IoHelper.Write( bw, OffsetToAssembly );
      IoHelper.Write( bw, OffsetToBaseline );
      // ToString writes the enum name, which Read turns back with Enum.Parse, so renaming an enum
      // member breaks older files.
      IoHelper.Write( bw, ToSide.ToString() );
      IoHelper.Write( bw, GeometryGenerateMode.ToString() );

      IoHelper.Write( bw, _singlePointCodes );
      IoHelper.Write( bw, _points );
      IoHelper.Write( bw, _links );
      IoHelper.Write( bw, _shapes );
    }

    /// <summary>
    /// This method returns this object as a readable string.
    /// </summary>
    /// <returns>A readable string.</returns>
    public override String AsText()
    {
      var sb = new System.Text.StringBuilder();

      // The counts come first. "# LinkPoints" uses NumLinkPoints, so each link must have two
      // points for this dump to succeed.
      sb.Append( base.AsText()+"\n--- Item Data ---\n" );
      sb.AppendFormat( "# Links                       : {0}\n", _links.Count );
      sb.AppendFormat( "# Points                      : {0}\n", _points.Count );
      sb.AppendFormat( "# Shapes                      : {0}\n", _shapes.Count );
      sb.AppendFormat( "# LinkPoints                  : {0}\n", NumLinkPoints );
      sb.AppendFormat( "ToSide                        : {0}\n", ToSide );
      sb.AppendFormat( "GeometryGenerateMode          : {0}\n", GeometryGenerateMode );
      sb.AppendFormat( "SubassemblyHookToHandle       : {0}\n", SubassemblyHookToHandle );
      sb.AppendFormat( "IsSinglePoint                 : {0}\n", IsSinglePoint );
      sb.AppendFormat( "IsDynamic                     : {0}\n", IsDynamic );
      sb.AppendFormat( "UseEmbeddedProject            : {0}\n", UseEmbeddedProject );
      sb.AppendFormat( "HasParentAssembly             : {0}\n", HasParentAssembly );
      sb.AppendFormat( "AssemblyHandle                : {0}\n", AssemblyHandle );
      sb.AppendFormat( "AttachedToOffsetAssembly      : {0}\n", AttachedToOffsetAssembly );
      sb.AppendFormat( "OffsetToAssembly              : {0}\n", OffsetToAssembly );
      sb.AppendFormat( "OffsetToBaseline              : {0}\n", OffsetToBaseline );
      sb.AppendFormat( "DefaultLoopInLayoutMode       : {0}\n", DefaultLoopInLayoutMode );
      sb.AppendFormat( "DefaultLoopOffsetInLayoutMode : {0}\n", DefaultLoopOffsetInLayoutMode );
      sb.AppendFormat( "MacroOrClassName              : {0}\n", MacroOrClassName );
      sb.AppendFormat( "ProjectOrAssemblyName         : {0}\n", ProjectOrAssemblyName );
      sb.AppendFormat( "CodeSetStyleName              : {0}\n", CodeSetStyleName );
      sb.AppendFormat( "ParamsBoolCount               : {0}\n", ParamsBoolCount );
      sb.AppendFormat( "ParamsDoubleCount             : {0}\n", ParamsDoubleCount );
      sb.AppendFormat( "ParamsLongCount               : {0}\n", ParamsLongCount );
      sb.AppendFormat( "ParamsStringCount             : {0}\n", ParamsStringCount );

      // The single point codes section is left out when the list is empty.
      if (SinglePointCodes.Count!=0)
      {
        sb.Append( "\n--- Single Point Codes ---\n" );
        foreach (var code in SinglePointCodes)
          sb.Append( code+"\n" );
      }

      return sb.ToString();
    }

    /// <summary>
    /// This method generates data used for fast lookups when asking for link and point data based
    /// on codes.
    /// </summary>
    public void GenerateLinkDataByCode()
    {
      // Clearing first makes regeneration idempotent, so calling it twice does not duplicate
      // entries.
      _linksByCode.Clear();
      _pointsByCode.Clear();
      _linkPointPairsByCode.Clear();

      ProcessHelper.GenerateLinksByCode( _links, _linksByCode );
      ProcessHelper.GeneratePointsByCode( _points, _pointsByCode );
      // Link–point pairs are derived from the link lookup, so they must be built after
      // GenerateLinksByCode.
      ProcessHelper.GenerateLinkPointPairsByCode( _linksByCode, _linkPointPairsByCode );

      // Each shape builds its own lookups too, so one call prepares the whole subassembly.
      foreach (var shape in _shapes)
        shape.GenerateLinkDataByCode();
    }

    /// <summary>
    /// This method returns the list of all the links that have the passed code.
    /// </summary>
    /// <param name="code">The code to look at.</param>
    /// <returns>The list of all the links that have the passed code.</returns>
    public IList<CivSubassemblyLink> GetLinks(String code)
    {
      // The code must not be null, since ToUpperInvariant is called on it. Matching ignores case
      // because the keys are upper case.
      var uCode = code.ToUpperInvariant();
      if (!_linksByCode.ContainsKey( uCode ))
      {
        // When nothing matches, this returns a new empty list each time, so adding to it does not
        // change the lookup. A match returns the stored list itself.
        return new List<CivSubassemblyLink>();
      }
      return _linksByCode[uCode];
    }

    /// <summary>
    /// This method returns the list of all the points that have the passed code.
    /// </summary>
    /// <param name="code">The code to look at.</param>
    /// <returns>The list of all the points that have the passed code.</returns>
    public IList<CivSubassemblyPoint> GetPoints(String code)
    {
      // Same rules as GetLinks: the code must be non-null, matching ignores case, and a miss
      // returns a new empty list.
      var uCode = code.ToUpperInvariant();
      if (!_pointsByCode.ContainsKey( uCode ))
      {
        return new List<CivSubassemblyPoint>();
      }
      return _pointsByCode[uCode];
    }

    /// <summary>
    /// This method returns the list of all the link point pairs that have the passed code.
    /// </summary>
    /// <param name="code">The code to look at.</param>
    /// <returns>The list of all the link point pairs that have the passed code.</returns>
    public IList<SubassemblyLinkPointPair> GetLinkPointPairs(String code)
    {
      // Same rules as GetLinks: the code must be non-null, matching ignores case, and a miss
      // returns a new empty list.
      var uCode = code.ToUpperInvariant();
      if (!_linkPointPairsByCode.ContainsKey( uCode ))
      {
        return new List<SubassemblyLinkPointPair>();
      }
      return _linkPointPairsByCode[uCode];
    }
    #endregion
    #endregion
  }
}

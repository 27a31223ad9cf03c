/*
 * Holds one corridor baseline: its serialized handles and station range, its sampled stations,
 * coordinates and directions, its main featurelines and regions, and the links and derived data
 * rebuilt after loading. Its state is split into three layers, each with an Initialize and Clear
 * pair. Serialized values are restored by Read and saved by Write in the same field order.
 * Reconstructed references are filled by Reconstruct from the root lookup table by handle. Process
 * data, such as the per-region index lists, is built lazily on first access. Each Clear method
 * passes down to the featurelines and regions before resetting this object and then its base, and
 * AsVesper turns the coordinates into a spline shape tagged with baseline and region metadata.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autodesk.CVE.Data.Vesper;
using Ignytion.Math.Core;
using Ignytion.Math.Geometry3D;

#pragma warning disable 1591
namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// <see cref="CivCorridorBaseline"/>
    /// </summary>
    public class CivCorridorBaseline : CivItem
    {
        /// <summary>
        /// Civil 3D handles of assemblies; serialized, and resolved into _assemblies by
        /// Reconstruct.
        /// </summary>
        private readonly List<long> _assemblyHandles;
        private readonly List<Vec3D> _coordinates;
        private readonly List<Vec3D> _directions;
        private readonly CivFeaturelineCollection _mainFeaturelines;
        private readonly List<CivCorridorBaselineRegion> _regions;
        private readonly List<double> _stations;
        /// <summary>
        /// Resolved assemblies; never serialized, filled only by Reconstruct and emptied by
        /// ClearReconstructedData.
        /// </summary>
        private readonly List<CivAssembly> _assemblies;

        /// <summary>
        /// Lazily built lists of indices into Stations, one list per region in Regions order; null
        /// means the lists have not been built yet.
        /// </summary>
        private List<IList<int>> _coordinatesByRegion;

        /// <summary>
        /// <see cref="CivCorridorBaseline.CivCorridorBaseline"/>
        /// </summary>
        public CivCorridorBaseline()
        {
            _assemblyHandles = new List<long>();
            _coordinates = new List<Vec3D>();
            _directions = new List<Vec3D>();
            _mainFeaturelines = new CivFeaturelineCollection();
            _regions = new List<CivCorridorBaselineRegion>();
            _stations = new List<double>();
            _assemblies = new List<CivAssembly>();

            // Sets defaults for the serialized, reconstructed and process layers, then for the
            // base class.
            Initialize();
        }

        /// <summary>
        /// <see cref="CivCorridorBaseline.ItemType"/>
        /// </summary>
        public override CivItemType ItemType
        {
            get { return CivItemType.CorridorBaseline; }
        }

        /// <summary>
        /// <see cref="CivCorridorBaseline.FullName"/>
        /// </summary>
        public override string FullName
        {
            // The localized template receives Index as its only format argument.
            get { return string.Format(Localizer.Get("RefNameFullCivilCorridorBaseline"), Index); }
        }

        /// <summary>
        /// <see cref="CivCorridorBaseline.ShortName"/>
        /// </summary>
        public override string ShortName
        {
            get { return string.Format(Localizer.Get("RefNameShortCivilCorridorBaseline"), Index); }
        }

        /// <summary>
        /// <see cref="CivCorridorBaseline.CanVisualize"/>
        /// </summary>
        public override bool CanVisualize
        {
            get { return true; }
        }

        /// <summary>
        /// Baseline type.
        /// </summary>
        public CivCorridorBaselineType BaselineType { get; set; }

        /// <summary>
        /// True, if already processed by Gaia.
        /// </summary>
        public bool IsProcessed { get; set; }

        /// <summary>
        /// Alignment handle
        /// </summary>
        public long AlignmentHandle { get; set; }
        /// <summary>
        /// Civil 3D Corridor handle.
        /// </summary>
        public long CorridorHandle { get; set; }
        /// <summary>
        /// Civil 3D Profile handle.
        /// </summary>
        public long ProfileHandle { get; set; }
        /// <summary>
        /// Profile name.
        /// </summary>
        public string ProfileName { get; set; }
        /// <summary>
        /// Start station.
        /// </summary>
        public double StartStation { get; set; }
        /// <summary>
        /// End station.
        /// </summary>
        public double EndStation { get; set; }
        /// <summary>
        /// Related Alignment.
        /// </summary>
        public CivAlignment Alignment { get; set; }
        /// <summary>
        /// Related Corridor.
        /// </summary>
        public CivCorridor Corridor { get; set; }
        /// <summary>
        /// Assemblies
        /// </summary>
        public IList<CivAssembly> Assemblies => _assemblies;
        /// <summary>
        /// Regions
        /// </summary>
        public IList<CivCorridorBaselineRegion> Regions => _regions;
        /// <summary>
        /// Mainline Featurelines
        /// </summary>
        public CivFeaturelineCollection MainFeaturelines => _mainFeaturelines;
        /// <summary>
        /// Stations
        /// </summary>
        public IList<double> Stations => _stations;
        /// <summary>
        /// Coordinates
        /// </summary>
        public IList<Vec3D> Coordinates => _coordinates;
        /// <summary>
        /// Directions
        /// </summary>
        public IList<Vec3D> Directions => _directions;

        /// <summary>
        /// Normalized coordinates by Region -Stations- NOTE: This does not include
        /// any offseted coordinates from Featurelines!!
        /// </summary>
        public IList<IList<int>> CoordinatesByRegion
        {
            get
            {
                // Only a null list triggers a build. An empty non-null list, as left by
                // ClearProcessData(false), is returned as is without rebuilding. With no regions
                // the build leaves the field as it was, so the result can still be null.
                if (_coordinatesByRegion == null)
                {
                    ProcessGenerateCoordinatesByRegion();
                }

                return _coordinatesByRegion;
            }
        }

        /// <summary>
        /// Gets the assembly handles.
        /// NOTE: This list will hold "ALL" handles contained within Civil3D, even
        /// if it is out side the range of this CorridorBaseline instance!
        /// </summary>
        public IList<long> AssemblyHandles => _assemblyHandles;

        /// <summary>
        /// True, is the first and last coordinate are the same.
        /// </summary>
        public bool IsClosed
        {
            get
            {
                // Zero or one coordinate never counts as closed; otherwise the first and last
                // points are compared with Vec3D's == operator.
                if (_coordinates.Count <= 1) return false;
                if (_coordinates[0] == _coordinates[_coordinates.Count - 1]) return true;
                return false;
            }
        }

        //--------------------------------------------------------------------------------------------------------------
        // Internal Functions
        //--------------------------------------------------------------------------------------------------------------

        private void Initialize()
        {
            //--------------------------
            // Init: Serialized Variables
            //--------------------------

            BaselineType = CivCorridorBaselineType.None;
            IsProcessed = false;
            AlignmentHandle = 0;
            CorridorHandle = 0;
            ProfileHandle = 0;
            StartStation = 0.0;
            EndStation = 0.0;

            //--------------------------
            // Init: Reconstructed Variables
            //--------------------------
            InitializeReconstructedData();
            
            //--------------------------
            // Init: Process Variables
            //--------------------------
            InitializeProcessData();
            
            //--------------------------
            // Init: Bases Class
            //--------------------------
            base.Initialize();
        }
        
        /// <summary>
        /// Resets the references that Reconstruct resolves; runs from Initialize and from
        /// ClearReconstructedData(true).
        /// </summary>
        private void InitializeReconstructedData()
        {
            Alignment = null;
            Corridor = null;

            base.InitializeReconstructedData();
        }

        private void InitializeProcessData()
        {
            // Setting null makes the next CoordinatesByRegion access rebuild the index lists.
            _coordinatesByRegion = null;

            base.InitializeProcessData();
        }

        /// <summary>
        /// The regions are disposed before Clear(false) runs, because Clear removes them from
        /// _regions.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    foreach (var region in _regions)
                        region.Dispose();

                    // Clears this baseline without re-initializing, because the object is being
                    // torn down.
                    Clear(false);
                }
                // Disposed is set even when disposing is false, so a second call does nothing.
                Disposed = true;
            }
        }

        public override void Clear(bool initialize)
        {
            // Regions are cleared and then removed from _regions.
            foreach (var region in _regions)
                region.Clear(initialize);
            _regions.Clear();

            // Serialized lists are emptied, but _assemblies is left to ClearReconstructedData,
            // which the next step calls.
            _mainFeaturelines.Clear(initialize);
            _stations.Clear();
            _coordinates.Clear();
            _directions.Clear();
            _assemblyHandles.Clear();

            ClearReconstructedData(initialize);
            ClearProcessData(initialize);

            // Initialize runs after every clear so its defaults are not overwritten, and it resets
            // the base before base.Clear runs.
            if (initialize)
            {
                Initialize();
            }

            base.Clear(initialize);
        }

        public override void ClearReconstructedData(bool initialize)
        {
            _mainFeaturelines.ClearReconstructedData(initialize);

            // _assemblies is emptied while _assemblyHandles is kept, so a later Reconstruct can
            // resolve the handles again.
            _assemblies.Clear();

            if (initialize)
            {
                InitializeReconstructedData();
            }

            base.ClearReconstructedData(initialize);
        }

        public override void ClearProcessData(bool initialize)
        {
            _mainFeaturelines.ClearProcessData(initialize);

            // The list is emptied in place; only initialize true sets it back to null so it is
            // rebuilt on next access.
            if (_coordinatesByRegion != null)
            {
                _coordinatesByRegion.Clear();
            }

            if (initialize)
            {
                InitializeProcessData();
            }

            base.ClearProcessData(initialize);
        }

        //--------------------------------------------------------------------------------------------------------------
        // Overridden Functions
        //--------------------------------------------------------------------------------------------------------------

        public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
        {
            // Fields are read in exactly the order Write emits them; any change here has to be
            // mirrored in Write.
            base.Read(br, parameters, parent);

            IsProcessed = br.ReadBoolean();
            AlignmentHandle = br.ReadInt64();
            CorridorHandle = br.ReadInt64();
            ProfileHandle = br.ReadInt64();
            StartStation = br.ReadDouble();
            EndStation = br.ReadDouble();

            ProfileName = IoHelper.ReadString(br);

            // The baseline type is stored as its enum name and parsed back; Enum.Parse throws if
            // the text names no CivCorridorBaselineType member.
            BaselineType = (CivCorridorBaselineType)System.Enum.Parse(typeof(CivCorridorBaselineType), IoHelper.ReadString(br));

            IoHelper.Read(br, _stations);
            IoHelper.Read(br, _assemblyHandles);
            IoHelper.Read(br, _coordinates);
            IoHelper.Read(br, _directions);
            _mainFeaturelines.Read(br, Parameters, this);

            // A region count prefix is followed by each region's own record; each region is read
            // with this baseline as its parent.
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var region = new CivCorridorBaselineRegion();
                region.Read(br, parameters, this);
                _regions.Add(region);
            }
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            // Same order as Read: flag, three handles, start and end station, profile name, type
            // name, the four lists, featurelines, then counted regions.
            bw.Write(IsProcessed);
            bw.Write(AlignmentHandle);
            bw.Write(CorridorHandle);
            bw.Write(ProfileHandle);
            bw.Write(StartStation);
            bw.Write(EndStation);

            IoHelper.Write(bw, ProfileName);
            IoHelper.Write(bw, BaselineType.ToString());
            
            IoHelper.Write(bw, _stations);
            IoHelper.Write(bw, _assemblyHandles);
            IoHelper.Write(bw, _coordinates);
            IoHelper.Write(bw, _directions);
            _mainFeaturelines.Write(bw);

            // The region count precedes the region records, matching the counted loop in Read.
            bw.Write(_regions.Count);
            foreach (var region in _regions)
            {
                region.Write(bw);
            }
        }

        /// <summary>
        /// <see cref="CivCorridorBaseline.ComputeBoundary"/>
        /// </summary>
        /// <returns></returns>
        public override Boundary ComputeBoundary()
        {
            // With no coordinates the boundary is cleared and null is returned, even if
            // featurelines or regions have extents.
            if (_coordinates.Count == 0)
            {
                Boundary = null;
                return null;
            }

            Boundary = new Boundary();
            // The box grows to take in each coordinate, then the main featurelines, then every
            // region's boundary.
            foreach (Vec3D vec in _coordinates) Boundary.Apply(vec);
            Boundary.Apply(_mainFeaturelines.ComputeBoundary());

            foreach (var region in _regions)
            {
                Boundary.Apply(region.ComputeBoundary());
            }
            return Boundary;
        }

        /// <summary>
        /// <see cref="CivCorridorBaseline.AsText"/>
        /// </summary>
        /// <returns></returns>
        public override string AsText()
        {
            var sb = new StringBuilder();
            sb.Append(base.AsText() + "\n--- Item Data ---\n");
            sb.AppendFormat("# Related Featureline Maps      : {0}\n", _mainFeaturelines.Maps.Count);
            sb.AppendFormat("# AssemblyHandles               : {0}\n", _assemblyHandles.Count);
            sb.AppendFormat("# Assemblies                    : {0}\n", _assemblies.Count);
            sb.AppendFormat("# Coordinates / Directions      : {0} / {1}\n", _coordinates.Count, _directions.Count);
            sb.AppendFormat("# Regions                       : {0}\n", _regions.Count);
            sb.AppendFormat("# Stations                      : {0}\n", _stations.Count);
            sb.AppendFormat("Start/End Station               : {0} / {1}\n", StartStation, EndStation);
            sb.AppendFormat("BaselineType                    : {0}\n", BaselineType);
            sb.AppendFormat("IsProcessed                     : {0}\n", IsProcessed);
            sb.AppendFormat("AlignmentHandle                 : {0}\n", AlignmentHandle);
            sb.AppendFormat("CorridorHandle                  : {0}\n", CorridorHandle);
            sb.AppendFormat("ProfileHandle / Name            : {0} / {1}\n", ProfileHandle, ProfileName);
            sb.Append("\n--- Stations ---\n");

            // Each station is listed with its index in the Stations list.
            for (int i = 0; i < _stations.Count; i++)
            {
                sb.AppendFormat("[{0}] {1}\n", i, _stations[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reconstructs all member variables to mimic CAD side.
        /// "user" calls this function.
        /// </summary>
        public void Reconstruct()
        {
            // Handles are turned into strings for the lookup table; a handle that is not found
            // leaves Alignment as it was.
            CivItem item = Root.Parameters.LookupTable.GetByHandle(AlignmentHandle.ToString());
            if (item != null)
            {
                Alignment = item as CivAlignment;
            }

            item = Root.Parameters.LookupTable.GetByHandle(CorridorHandle.ToString());
            if (item != null)
            {
                Corridor = item as CivCorridor;
            }

            // Each found handle appends its item to _assemblies without clearing first; the list
            // is emptied only by ClearReconstructedData.
            foreach (var handle in _assemblyHandles)
            {
                item = Root.Parameters.LookupTable.GetByHandle(handle.ToString());
                if (item != null)
                {
                    _assemblies.Add(item as CivAssembly);
                }
            }

            // Each region resolves its own assembly, corridor, offset baselines and applied
            // assemblies.
            foreach (CivCorridorBaselineRegion region in Regions)
            {
                region.Reconstruct();
            }
            _mainFeaturelines.Reconstruct(Root.Parameters.LookupTable);
            
            // Featureline process data is rebuilt last, after all handle references are resolved.
            ReconstructProcessData();
        }

        public void ReconstructProcessData()
        {
            // Need to pass "null" for parent to prevent confusion
            _mainFeaturelines.ReconstructProcessData(this, null);
        }

        /// <summary>
        /// Builds one index list per region, holding the positions i in the baseline's Stations
        /// whose value lies between the region's StartStation and EndStation, bounds included. For
        /// example, Stations [0, 10, 20, 30] and a region from 10 to 20 give [1, 2]. A station on a
        /// boundary shared by two regions lands in both lists.
        /// </summary>
        private void ProcessGenerateCoordinatesByRegion()
        {
            if (_coordinatesByRegion != null)
            {
                // The old list is emptied before the early return, so a rebuild with no regions
                // leaves it empty rather than holding entries for regions that are gone.
                _coordinatesByRegion.Clear();
            }

            if (Regions.Count == 0) return;

            _coordinatesByRegion = new List<IList<int>>(Regions.Count);
            foreach (CivCorridorBaselineRegion region in Regions)
            {
                // Regions with fewer than two stations get an empty entry, so entry k always
                // belongs to Regions[k].
                if (region.Stations.Count < 2) { _coordinatesByRegion.Add(new List<int>()); continue; }

                var coordinateIndices = new List<int>();
                // The region's own Stations count only decides whether it gets indices; the
                // indices come from the baseline's Stations and the region's start and end.
                for (int i = 0; i < Stations.Count; i++)
                {
                    if (Stations[i] >= region.StartStation && Stations[i] <= region.EndStation) coordinateIndices.Add(i);
                }

                _coordinatesByRegion.Add(coordinateIndices);
            }
        }

        /// <summary>
        /// As Vesper - NULL, if not valid.
        /// </summary>
        /// <returns></returns>
        public VesperShape AsVesper()
        {
            // A spline needs at least two coordinates.
            if (_coordinates.Count <= 1)
            {
                return null;
            }

            // The shape name and the corridor fields of the tag come from the parent corridor, so
            // a baseline without a CivCorridor parent yields no shape.
            var corridor = Parent as CivCorridor;
            if (corridor == null)
            {
                return null;
            }

            VesperShape shape = new VesperShape();
            // For example, corridor "Main" and Index 2 give the name "Main,BL2".
            shape.Name = corridor.Head.Name + ",BL" + Index.ToString();
            bool isClosed = IsClosed;
            // A closed baseline repeats its first point at the end, so that duplicate is dropped
            // and the spline's closed flag closes the loop instead; five coordinates forming a
            // closed loop give four knots.
            int takeCount = _coordinates.Count;
            if (isClosed)
            {
                takeCount--;
            }
            VesperSpline spline = new VesperSpline(isClosed);
            for (int i = 0; i < takeCount; i++)
            {
                spline.Knots.Add(new VesperSplineKnot(_coordinates[i]));
            }
            shape.Splines.Add(spline);
            
            string alignmentName = string.Empty;
            // The alignment name is looked up by handle instead of through Alignment, so it does
            // not depend on Reconstruct having run; if the lookup fails, the name stays empty.
            CivAlignment alignment = Root.Parameters.LookupTable.GetByHandle(
                                                     this.AlignmentHandle.ToString()) as CivAlignment;
            if (alignment != null)
            {
                alignmentName = alignment.Head.Name;
            }
            // TotalKnotCount is read after the spline has been added, so it includes this spline's
            // knots.
            VesperTagCivil3DCorridorBaseLine baselineTag = new VesperTagCivil3DCorridorBaseLine(
                shape.TotalKnotCount,
                0,
                Index,
                -1,
                -1,
                0,
                Head.Name, 
                Head.Description,
                alignmentName,
                ProfileName,
                corridor.Head.UniqueHandle,
                corridor.Head.Name,
                corridor.Head.LayerName,
                Root.Parameters.LinkCodesAsDelimitedString,
                string.Empty,
                _regions.Count,
                StartStation,
                EndStation);

            shape.AddElement(baselineTag);

            // One region tag per region is nested under the baseline tag; the assembly name is
            // looked up by handle and stays empty if not found.
            foreach (CivCorridorBaselineRegion region in _regions)
            {
                string assemblyName = string.Empty;
                var assembly = Root.Parameters.LookupTable.GetByHandle(region.AssemblyHandle.ToString()) as CivAssembly;
                if (assembly != null)
                {
                    assemblyName = assembly.Head.Name;
                }

                VesperTagCivil3DCorridorRegion regionTag = new VesperTagCivil3DCorridorRegion(
                    region.Index,
                    region.AppliedAssemblies.Count,
                    region.Head.Name,
                    region.Head.Description,
                    assemblyName,
                    region.StartStation,
                    region.EndStation);
                baselineTag.AddElement(regionTag);
            }
            return shape;
        }
    }
}

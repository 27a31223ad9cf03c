/*
 * Holds one region of a corridor baseline: its station range, the handles of its assembly and
 * corridor, its sampled and additional stations, and its child offset baselines and applied
 * assemblies. It uses the same three layers as the baseline. Serialized fields are moved by Read
 * and Write in matching order, references are resolved by Reconstruct through the root lookup
 * table, and each layer is reset by its Clear method. Clear, Dispose and the partial clears handle
 * offset baselines first and applied assemblies second. Its boundary comes only from its offset
 * baselines.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ignytion.Math.Geometry3D;

#pragma warning disable 1591
namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// <see cref="CivCorridorBaselineRegion"/>
    /// </summary>
    public class CivCorridorBaselineRegion : CivItem
    {
        private readonly List<double> _additionalStations;
        private readonly List<CivAppliedAssembly> _appliedAssemblies;
        /// <summary>
        /// Child offset baselines read with this region as parent; this region clears, disposes and
        /// removes them.
        /// </summary>
        private readonly List<CivCorridorOffsetBaseline> _offsetBaselines;
        private readonly List<double> _stations;

        /// <summary>
        /// <see cref="CivCorridorBaselineRegion.CivCorridorBaselineRegion"/>
        /// </summary>
        public CivCorridorBaselineRegion()
        {
            _additionalStations = new List<double>();
            _appliedAssemblies = new List<CivAppliedAssembly>();
            _offsetBaselines = new List<CivCorridorOffsetBaseline>();
            _stations = new List<double>();

            // Sets defaults before first use; the same routine runs again on Clear(true).
            Initialize();
        }

        /// <summary>
        /// <see cref="CivCorridorBaselineRegion.ItemType"/>
        /// </summary>
        public override CivItemType ItemType
        {
            get { return CivItemType.CorridorBaselineRegion; }
        }

        /// <summary>
        /// <see cref="CivCorridorBaselineRegion.FullName"/>
        /// </summary>
        public override string FullName
        {
            get { return string.Format(Localizer.Get("RefNameFullCivilCorridorBaselineRegion"), Index); }
        }

        /// <summary>
        /// <see cref="CivCorridorBaselineRegion.ShortName"/>
        /// </summary>
        public override string ShortName
        {
            get { return string.Format(Localizer.Get("RefNameShortCivilCorridorBaselineRegion"), Index); }
        }

        /// <summary>
        /// <see cref="CivCorridorBaselineRegion.CanVisualize"/>
        /// </summary>
        public override bool CanVisualize
        {
            get { return true; }
        }

        /// <summary>
        /// True, if already processed by Gaia.
        /// </summary>
        public bool IsProcessed { get; set; }
        /// <summary>
        /// Start station.
        /// </summary>
        public double StartStation { get; set; }
        /// <summary>
        /// End station.
        /// </summary>
        public double EndStation { get; set; }
        /// <summary>
        /// Assembly Civil 3D handle
        /// </summary>        
        public long AssemblyHandle { get; set; }
        /// <summary>
        /// Corridor Civil 3D handle
        /// </summary> 
        public long CorridorHandle { get; set; }
        /// <summary>
        /// Related Assembly.
        /// </summary>
        public CivAssembly Assembly { get; set; }
        /// <summary>
        /// Related Corridor.
        /// </summary>
        public CivCorridor Corridor { get; set; }
        /// <summary>
        /// Additional stations.
        /// </summary>
        public IList<double> AdditionalStations => _additionalStations;

        /// <summary>
        /// Applied Assemblies
        /// </summary>
        public IList<CivAppliedAssembly> AppliedAssemblies => _appliedAssemblies;
        /// <summary>
        /// OffsetBaselines(Featurelines)
        /// </summary>
        public IList<CivCorridorOffsetBaseline> OffsetBaselines => _offsetBaselines;
        /// <summary>
        /// Stations
        /// </summary>
        public IList<double> Stations => _stations;

        //--------------------------------------------------------------------------------------------------------------
        // Internal Functions
        //--------------------------------------------------------------------------------------------------------------

        private void Initialize()
        {
            //--------------------------
            // Init: Serialized Variables
            //--------------------------
            IsProcessed = false;
            StartStation = 0.0;
            EndStation = 0.0;
            CorridorHandle = 0;
            AssemblyHandle = 0;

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
        /// Resets Assembly and Corridor, which only Reconstruct fills.
        /// </summary>
        private void InitializeReconstructedData()
        {
            Assembly = null;
            Corridor = null;

            base.InitializeReconstructedData();
        }

        /// <summary>
        /// The region has no process data of its own, so this only resets the base, keeping the
        /// same Initialize pattern as the baseline.
        /// </summary>
        private void InitializeProcessData()
        {
            base.InitializeProcessData();
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // The children are disposed before Clear(false), which removes them from
                    // both lists.
                    foreach (var offsetBaseline in _offsetBaselines)
                        offsetBaseline.Dispose();

                    foreach (var assembly in _appliedAssemblies)
                        assembly.Dispose();

                    Clear(false);
                }
                // Disposed is set even when disposing is false, so a second call does nothing.
                Disposed = true;
            }
        }

        public override void Clear(bool initialize)
        {
            // Children are cleared with the same flag before they are removed from their lists.
            foreach (var offsetBaseline in _offsetBaselines)
                offsetBaseline.Clear(initialize);
            foreach (var assembly in _appliedAssemblies)
                assembly.Clear(initialize);

            // Like the baseline, a region removes its children after clearing them, so Dispose
            // disposes them before Clear(false) runs.
            _offsetBaselines.Clear();
            _appliedAssemblies.Clear();
            _stations.Clear();
            _additionalStations.Clear();

            // The child lists are already empty by now, so the child loops in
            // ClearReconstructedData and ClearProcessData do nothing when called from Clear.
            ClearReconstructedData(initialize);
            ClearProcessData(initialize);

            // Initialize runs after all clears and before base.Clear, restoring the region's
            // serialized defaults.
            if (initialize)
            {
                Initialize();
            }

            base.Clear(initialize);
        }

        public override void ClearReconstructedData(bool initialize)
        {
            // Unlike Clear, this keeps the children and stations and drops only resolved
            // references, so a later Reconstruct can fill them again.
            foreach (var offsetBaseline in _offsetBaselines)
                offsetBaseline.ClearReconstructedData(initialize);
            foreach (var assembly in _appliedAssemblies)
                assembly.ClearReconstructedData(initialize);

            if (initialize)
            {
                InitializeReconstructedData();
            }

            base.ClearReconstructedData(initialize);
        }

        public override void ClearProcessData(bool initialize)
        {
            foreach (var offsetBaseline in _offsetBaselines)
                offsetBaseline.ClearProcessData(initialize);

            foreach (var assembly in _appliedAssemblies)
                assembly.ClearProcessData(initialize);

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
            // Order mirrors Write: flag, start and end stations, assembly handle, corridor handle,
            // both station lists, then counted offset baselines and counted applied assemblies.
            base.Read(br, parameters, parent);

            IsProcessed = br.ReadBoolean();
            StartStation = br.ReadDouble();
            EndStation = br.ReadDouble();
            AssemblyHandle = br.ReadInt64();
            CorridorHandle = br.ReadInt64();

            IoHelper.Read(br, _stations);
            IoHelper.Read(br, _additionalStations);

            // Each child list is prefixed by its count, and each child is read with this region as
            // its parent.
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var offsetBaseline = new CivCorridorOffsetBaseline();
                offsetBaseline.Read(br, parameters, this);
                _offsetBaselines.Add(offsetBaseline);
            }

            count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var appliedAssembly = new CivAppliedAssembly();
                appliedAssembly.Read(br, parameters, this);
                _appliedAssemblies.Add(appliedAssembly);
            }
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            // Must match Read field for field; reordering either side misreads every field that
            // follows.
            bw.Write(IsProcessed);
            bw.Write(StartStation);
            bw.Write(EndStation);
            bw.Write(AssemblyHandle);
            bw.Write(CorridorHandle);

            IoHelper.Write(bw, _stations);
            IoHelper.Write(bw, _additionalStations);

            bw.Write(_offsetBaselines.Count);
            foreach (var offsetBaseline in _offsetBaselines)
            {
                offsetBaseline.Write(bw);
            }

            bw.Write(_appliedAssemblies.Count);
            foreach (var appliedAssembly in _appliedAssemblies)
            {
                appliedAssembly.Write(bw);
            }
        }

        /// <summary>
        /// <see cref="CivCorridorBaselineRegion.ComputeBoundary"/>
        /// </summary>
        /// <returns></returns>
        public override Boundary ComputeBoundary()
        {
            // Without offset baselines there is no boundary; the stations add nothing to it.
            if (_offsetBaselines.Count == 0)
            {
                Boundary = null;
                return null;
            }

            Boundary = new Boundary();
            foreach (CivCorridorOffsetBaseline offsetBaseline in _offsetBaselines)
            {
                Boundary.Apply(offsetBaseline.ComputeBoundary());
            }

            return Boundary;
        }

        /// <summary>
        /// <see cref="CivCorridorBaselineRegion.AsText"/>
        /// </summary>
        /// <returns></returns>
        public override string AsText()
        {
            var sb = new StringBuilder();
            sb.Append(base.AsText() + "\n--- Item Data ---\n");
            sb.AppendFormat("# Stations                      : {0}\n", _stations.Count);
            sb.AppendFormat("# Additional Stations           : {0}\n", _additionalStations.Count);
            sb.AppendFormat("# Applied Assemblies            : {0}\n", _appliedAssemblies.Count);
            sb.AppendFormat("# Offset Baselines              : {0}\n", _offsetBaselines.Count);
            sb.AppendFormat("Start/End Station               : {0} / {1}\n", StartStation, EndStation);
            sb.AppendFormat("IsProcessed                     : {0}\n", IsProcessed);
            sb.AppendFormat("CorridorHandle                  : {0}\n", CorridorHandle);
            sb.Append("\n--- Stations ---\n");

            for (int i = 0; i < _stations.Count; i++)
            {
                sb.AppendFormat("[{0}] {1}\n", i, _stations[i]);
            }

            // The additional-station section is printed only when there is at least one, each
            // entry with its index.
            if (_additionalStations.Count > 0)
            {
                sb.Append("\n--- Additional Stations ---\n");

                for (int i = 0; i < _additionalStations.Count; i++)
                {
                    sb.AppendFormat("[{0}] {1}\n", i, _additionalStations[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reconstructs all member variables to mimic CAD side.
        /// "user" calls this function.
        /// </summary>
        public void Reconstruct()
        {
            // A handle that is not found leaves Assembly or Corridor unchanged; a found item of
            // another type becomes null through the as cast.
            CivItem item = Root.Parameters.LookupTable.GetByHandle(AssemblyHandle.ToString());
            if (item != null)
            {
                Assembly = item as CivAssembly;
            }

            item = Root.Parameters.LookupTable.GetByHandle(CorridorHandle.ToString());
            if (item != null)
            {
                Corridor = item as CivCorridor;
            }

            // Children resolve their own references after this region's, offset baselines first.
            foreach (CivCorridorOffsetBaseline offsetBaseLine in _offsetBaselines)
            {
                offsetBaseLine.Reconstruct();
            }
            foreach (CivAppliedAssembly appliedAssembly in _appliedAssemblies)
            {
                appliedAssembly.Reconstruct();
            }
        }
    }
}

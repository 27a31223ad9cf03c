namespace Autodesk.CVE.Data.Civil
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Ignytion.Core.Extensions;
    using Ignytion.Math.Core;

    /// <summary>
    /// Applied subassembly instance within civil corridor
    /// </summary>
    public class CivAppliedSubassembly : CivItem
    {
        /// <summary>
        /// Item type
        /// </summary>
        public override CivItemType ItemType { get { return CivItemType.AppliedSubassembly; } }

        /// <summary>
        /// Full reference path
        /// </summary>
        public override string FullName { get { return string.Format(Localizer.Get("RefNameFullCivilAppliedSubassembly"), this.Index); } }

        /// <summary>
        /// Short reference path
        /// </summary>
        public override string ShortName { get { return string.Format(Localizer.Get("RefNameShortCivilAppliedSubassembly"), this.Index); } }

        /// <summary>
        /// BaselineHookedToHandle
        /// </summary>
        public long BaselineHookedToHandle { get; set; }

        /// <summary>
        /// Subassembly handle
        /// </summary>
        public long SubassemblyHandle { get; set; }

        /// <summary>
        /// Corridor handle
        /// </summary>
        public long CorridorHandle { get; set; }

        /// <summary>
        /// Computed links
        /// </summary>
        public IList<CivCalcLink> Links { get { return this.links; } }

        /// <summary>
        /// Computed points
        /// </summary>
        public IList<CivCalcPoint> Points { get { return this.points; } }

        /// <summary>
        /// Computed shapes
        /// </summary>
        public IList<CivCalcShape> Shapes { get { return this.shapes; } }

        /// <summary>
        /// SOE the Subassembly lives in with its BaselineHookedTo
        /// </summary>
        public Vec3D OriginSoeToBaseline { get; set; }

        /// <summary>
        /// Baseline hooked to (Reconstructed)
        /// </summary>
        public CivAlignment BaselineHookedTo { get; set; }

        /// <summary>
        /// Subassembly (Reconstructed)
        /// </summary>
        public CivAssembly Subassembly { get; set; }

        /// <summary>
        /// Corridor (Reconstructed)
        /// </summary>
        public CivCorridor Corridor { get; set; }

        /// <summary>
        /// Collection of computed links
        /// </summary>
        private readonly List<CivCalcLink> links = new List<CivCalcLink>();

        /// <summary>
        /// Collection of computed points
        /// </summary>
        private readonly List<CivCalcPoint> points = new List<CivCalcPoint>();

        /// <summary>
        /// Collection of computed shapes
        /// </summary>
        private readonly List<CivCalcShape> shapes = new List<CivCalcShape>();

        /// <summary>
        /// Points and link pairs 
        /// </summary>
        private readonly Dictionary<string, IList<CalcLinkPointPair>> linkPointPairsByCode = new Dictionary<string, IList<CalcLinkPointPair>>();

        /// <summary>
        /// Links by code 
        /// </summary>
        private readonly Dictionary<string, IList<CivCalcLink>> linksByCode = new Dictionary<string, IList<CivCalcLink>>();

        /// <summary>
        /// Links by code property
        /// </summary>
        private IDictionary<string, IList<CivCalcLink>> LinksByCode { get { return this.linksByCode; } }

        /// <summary>
        /// Points by code 
        /// </summary>
        private readonly Dictionary<string, IList<CivCalcPoint>> pointsByCode = new Dictionary<string, IList<CivCalcPoint>>();

        /// <summary>
        /// Points by code property
        /// </summary>
        private IDictionary<string, IList<CivCalcPoint>> PointsByCode { get { return this.pointsByCode; } }

        /// <summary>
        /// Link point pairs by code property
        /// </summary>
        private IDictionary<string, IList<CalcLinkPointPair>> LinkPointPairsByCode { get { return this.linkPointPairsByCode; } }

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CivAppliedSubassembly()
        {
            this.Initialize();
        }

        #endregion Constructors

        #region Methods

        #region init

        /// <summary>
        /// Initialize 
        /// </summary>
        private void Initialize()
        {
            this.BaselineHookedToHandle = 0;
            this.CorridorHandle = 0;
            this.SubassemblyHandle = 0;
            // The origin starts at zero, so an item that was never read sits at the baseline
            // origin.
            this.OriginSoeToBaseline = Vec3D.Zero;

            // Reconstructed references are cleared before process data, as in the assembly.
            this.InitializeReconstructedData();
            this.InitializeProcessData();

            base.Initialize();
        }

        /// <summary>
        /// Initialize reconstructed data
        /// </summary>
        private void InitializeReconstructedData()
        {
            this.BaselineHookedTo = null;
            this.Subassembly = null;
            this.Corridor = null;

            base.InitializeReconstructedData();
        }

        /// <summary>
        /// Initialize process data
        /// </summary>
        private void InitializeProcessData()
        {
            base.InitializeProcessData();
        }

        #endregion init

        /// <summary>
        /// Dispose subassembly with full control
        /// </summary>
        /// <param name="disposing">Disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Repeat Dispose calls stop here, so children are never disposed twice.
            if (this.Disposed) return;

            if (disposing)
            {
                // The children are disposed before Clear(false) empties links, points and shapes.
                foreach (var link in this.links)
                {
                    link.Dispose();
                }

                foreach (var point in this.points)
                {
                    point.Dispose();
                }

                foreach (var shape in this.shapes)
                {
                    shape.Dispose();
                }

                this.Clear(false);
            }

            this.Disposed = true;
        }

        /// <summary>
        /// Clear
        /// </summary>
        /// <param name="initialize">Perform initialize during method execution, if true, Initialize will be invoked</param>
        public override void Clear(bool initialize)
        {
            // Each child is cleared while its reference is still held; emptying the lists first
            // would skip them.
            foreach (var link in this.links)
            {
                link.Clear(initialize);
            }

            foreach (var point in this.points)
            {
                point.Clear(initialize);
            }

            foreach (var shape in this.shapes)
            {
                shape.Clear(initialize);
            }

            this.links.Clear();
            this.points.Clear();
            this.shapes.Clear();

            // These run after the lists are emptied, so they reset only this item's own fields and
            // lookups.
            this.ClearReconstructedData(initialize);
            this.ClearProcessData(initialize);

            if (initialize)
            {
                // Initialize zeroes the handles and origin, matching a newly built item.
                this.Initialize();
            }

            base.Clear(initialize);
        }

        /// <summary>
        /// For clearing of reconstructed data
        /// </summary>
        /// <param name="initialize">Perform initialize during method execution, if true, Initialize will be invoked</param>
        public override void ClearReconstructedData(bool initialize)
        {
            foreach (var link in this.links)
            {
                link.ClearReconstructedData(initialize);
            }

            foreach (var point in this.points)
            {
                point.ClearReconstructedData(initialize);
            }

            foreach (var shape in this.shapes)
            {
                shape.ClearReconstructedData(initialize);
            }

            // With initialize false the baseline, subassembly and corridor references keep their
            // values.
            if (initialize)
            {
                this.InitializeReconstructedData();
            }

            base.ClearReconstructedData(initialize);
        }

        /// <summary>
        /// For clearing of process data
        /// </summary>
        /// <param name="initialize">Perform initialize during method execution, if true, Initialize will be invoked</param>
        public override void ClearProcessData(bool initialize)
        {
            foreach (var link in this.links)
            {
                link.ClearProcessData(initialize);
            }

            foreach (var point in this.points)
            {
                point.ClearProcessData(initialize);
            }

            foreach (var shape in this.shapes)
            {
                shape.ClearProcessData(initialize);
            }

            // Lookups are derived from the links and points, so they are dropped with the process
            // data.
            this.linksByCode.Clear();
            this.pointsByCode.Clear();
            this.linkPointPairsByCode.Clear();

            if (initialize)
            {
                this.InitializeProcessData();
            }

            base.ClearProcessData(initialize);
        }

        /// <summary>
        /// Read from binary file
        /// </summary>
        /// <param name="br">Binary reader</param>
        /// <param name="parameters">Export parameters</param>
        /// <param name="parent">Parent</param>
        public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
        {
            // The field order must match Write: base data, three handles, origin, links, points,
            // shapes.
            base.Read(br, parameters, parent);

            this.BaselineHookedToHandle = br.ReadInt64();
            this.SubassemblyHandle = br.ReadInt64();
            this.CorridorHandle = br.ReadInt64();

            // The origin vector comes between the handles and the lists; reading it anywhere else
            // shifts every later field.
            this.OriginSoeToBaseline = IoHelper.ReadVec3D(br);

            IoHelper.Read(br, this.links, parameters, this);
            IoHelper.Read(br, this.points, parameters, this);
            // Shapes are read last and appended to any shapes already in the list.
            IoHelper.Read(br, this.shapes, parameters, this);
        }

        /// <summary>
        /// Write to binary file
        /// </summary>
        /// <param name="bw">Binary writer</param>
        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            bw.Write(this.BaselineHookedToHandle);
            bw.Write(this.SubassemblyHandle);
            bw.Write(this.CorridorHandle);

            // The origin is written before the lists to keep the layout Read expects.
            IoHelper.Write(bw, this.OriginSoeToBaseline);

            IoHelper.Write(bw, this.links);
            IoHelper.Write(bw, this.points);
            IoHelper.Write(bw, this.shapes);
        }

        /// <summary>
        /// Output to text as string
        /// </summary>
        /// <returns>String</returns>
        public override string AsText()
        {
            var sb = new StringBuilder();

            sb.Append(base.AsText() + "\n--- Item Data ---\n");

            sb.AppendFormat("# Links                : {0}\n", this.links.Count);
            sb.AppendFormat("# Points               : {0}\n", this.points.Count);
            sb.AppendFormat("# Shapes               : {0}\n", this.shapes.Count);
            sb.AppendFormat("# LinkPointPairsByCode : {0}\n", this.linkPointPairsByCode.Count);
            sb.AppendFormat("# LinksByCode          : {0}\n", this.linksByCode.Count);
            sb.AppendFormat("# PointsByCode         : {0}\n", this.pointsByCode.Count);

            // This uses the item's own Parameters rather than Root.Parameters as Reconstruct does;
            // a handle missing from the table prints "N/A in LUT" instead of failing.
            var item = this.Parameters.LookupTable.GetByHandle(this.SubassemblyHandle.ToString());
            if (item != null) sb.AppendFormat("SubassemblyHandle      : {0} / {1}\n", this.SubassemblyHandle, item.FullPath);
            else sb.AppendFormat("SubassemblyHandle      : {0} / N/A in LUT\n", this.SubassemblyHandle);

            item = this.Parameters.LookupTable.GetByHandle(this.BaselineHookedToHandle.ToString());
            if (item != null) sb.AppendFormat("BaselineHookedToHandle : {0} / {1}\n", this.BaselineHookedToHandle, item.FullPath);
            else sb.AppendFormat("BaselineHookedToHandle : {0} / N/A in LUT\n", this.BaselineHookedToHandle);

            sb.AppendFormat("CorridorHandle         : {0}\n", this.CorridorHandle);
            sb.AppendFormat("OriginSoeToBaseline    : {0}\n", this.OriginSoeToBaseline);

            return sb.ToString();
        }

        /// <summary>
        /// Reconstruct data based on recorded handles
        /// </summary>
        public void Reconstruct()
        {
            // Assembly
            var item = this.Root.Parameters.LookupTable.GetByHandle(this.SubassemblyHandle.ToString());
            // An unknown handle leaves Subassembly unchanged; an item of another type sets it to
            // null.
            if (item != null)
            {
                this.Subassembly = item as CivAssembly;
            }

            // Corridor
            item = this.Root.Parameters.LookupTable.GetByHandle(this.CorridorHandle.ToString());
            if (item != null)
            {
                this.Corridor = item as CivCorridor;
            }

            // BaselineHookedTo
            item = this.Root.Parameters.LookupTable.GetByHandle(this.BaselineHookedToHandle.ToString());
            // The baseline resolves only to an alignment; any other item type gives null.
            if (item != null)
            {
                this.BaselineHookedTo = item as CivAlignment;
            }

            // Points
            foreach (var point in this.points)
            {
                // Children use the same lookup table, so it must be filled before this call.
                point.Reconstruct();
            }

            // Links
            foreach (var link in this.links)
            {
                link.Reconstruct();
            }

            // Shapes
            foreach (var shape in this.shapes)
            {
                shape.Reconstruct();
            }
        }

        /// <summary>
        /// Generate links by code including pairs of points in the links
        /// </summary>
        public void GenerateLinkDataByCode()
        {
            // Lookups are cleared first so repeated calls do not stack entries.
            this.linksByCode.Clear();
            this.pointsByCode.Clear();
            this.linkPointPairsByCode.Clear();

            ProcessHelper.GenerateLinksByCode(
                this.links,
                this.linksByCode);
            ProcessHelper.GeneratePointsByCode(
                this.points,
                this.pointsByCode);
            // Pairs come from linksByCode and so must follow GenerateLinksByCode.
            ProcessHelper.GenerateLinkPointPairsByCode(
                this.linksByCode,
                this.linkPointPairsByCode);

            // Shapes build their own lookups; these tables hold only this subassembly's links and
            // points.
            foreach (var shape in this.shapes)
            {
                shape.GenerateLinkDataByCode();
            }
        }

        /// <summary>
        /// Get list of links based on the specified code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>List of links</returns>
        public IList<CivCalcLink> GetLinks(string code)
        {
            // Codes are matched in upper case; a null code throws.
            var key = code.ToUpperInvariant();

            if (!this.linksByCode.ContainsKey(key))
            {
                // Missing codes get a new empty list, so edits to it are lost.
                return new List<CivCalcLink>();
            }

            // The stored list is returned as is, so callers share it with the lookup.
            return this.linksByCode[key];
        }

        /// <summary>
        /// Get list of points based on the specified code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>List of points</returns>
        public IList<CivCalcPoint> GetPoints(string code)
        {
            var key = code.ToUpperInvariant();

            if (!this.pointsByCode.ContainsKey(key))
            {
                return new List<CivCalcPoint>();
            }

            return this.pointsByCode[key];
        }

        /// <summary>
        /// Get list of link and point pairs based on the specified code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>List of link/point pair</returns>
        public IList<CalcLinkPointPair> GetLinkPointPairs(string code)
        {
            // Pairs exist only after GenerateLinkDataByCode has run.
            var key = code.ToUpperInvariant();

            if (!this.linkPointPairsByCode.ContainsKey(key))
            {
                return new List<CalcLinkPointPair>();
            }

            return this.linkPointPairsByCode[key];
        }

        #endregion Methods
    }
}

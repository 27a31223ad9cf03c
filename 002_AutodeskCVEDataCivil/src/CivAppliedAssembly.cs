namespace Autodesk.CVE.Data.Civil
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Ignytion.Core.Extensions;

    /// <summary>
    /// Applied assembly instance within civil corridor
    /// </summary>
    public class CivAppliedAssembly : CivItem
    {
        /// <summary>
        /// Item type
        /// </summary>
        public override CivItemType ItemType { get { return CivItemType.AppliedAssembly; } }

        /// <summary>
        /// Full reference name
        /// </summary>
        public override string FullName { get { return string.Format(Localizer.Get("RefNameFullCivilAppliedAssembly"), this.Index); } }

        /// <summary>
        /// Short reference name
        /// </summary>
        public override string ShortName { get { return string.Format(Localizer.Get("RefNameShortCivilAppliedAssembly"), this.Index); } }

        /// <summary>
        /// Station
        /// </summary>
        public double Station { get; set; }

        /// <summary>
        /// Assembly handle
        /// </summary>
        public long AssemblyHandle { get; set; }

        /// <summary>
        /// Corridor handle
        /// </summary>
        public long CorridorHandle { get; set; }

        /// <summary>
        /// Computed links
        /// </summary>
        public IList<CivCalcLink> Links { get { return links; } }

        /// <summary>
        /// Computed points
        /// </summary>
        public IList<CivCalcPoint> Points { get { return points; } }

        /// <summary>
        /// Subassemblies
        /// </summary>
        public List<CivAppliedSubassembly> Subassemblies { get { return subassemblies; } }

        /// <summary>
        /// The assembly that this instance originated from (Reconstructed)
        /// </summary>
        public CivAssembly Assembly { get; set; }

        /// <summary>
        /// The corridor that this instance belongs to (Reconstructed)
        /// </summary>
        public CivCorridor Corridor { get; set; }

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

        /// <summary>
        /// Collection of computed links
        /// </summary>
        private readonly List<CivCalcLink> links = new List<CivCalcLink>();

        /// <summary>
        /// Collection of computed points
        /// </summary>
        private readonly List<CivCalcPoint> points = new List<CivCalcPoint>();

        /// <summary>
        /// Collection of subassemblies
        /// </summary>
        private readonly List<CivAppliedSubassembly> subassemblies = new List<CivAppliedSubassembly>();

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CivAppliedAssembly()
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
            // Handles of zero mean nothing has been read yet; Reconstruct then finds no item for
            // them and leaves the references null.
            this.Station = 0.0;
            this.CorridorHandle = 0;
            this.AssemblyHandle = 0;
            // Reconstructed references are reset before process data so a cleared item never keeps
            // links to objects from an earlier load.
            this.InitializeReconstructedData();
            this.InitializeProcessData();

            // The base initialization runs last, after this class has set its own fields.
            base.Initialize();
        }

        /// <summary>
        /// Initialize reconstructed data
        /// </summary>
        private void InitializeReconstructedData()
        {
            this.Assembly = null;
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
        /// Dispose assembly with full control
        /// </summary>
        /// <param name="disposing">Disposing</param>
        protected override void Dispose(bool disposing)
        {
            // A second Dispose call returns here, so children are never disposed twice.
            if (this.Disposed) return;

            if (disposing)
            {
                // The children are disposed before Clear(false) empties the links, points and
                // subassemblies lists.
                foreach (var link in this.links)
                {
                    link.Dispose();
                }

                foreach (var point in this.points)
                {
                    point.Dispose();
                }

                foreach (var subassembly in this.Subassemblies)
                {
                    subassembly.Dispose();
                }

                this.Clear(false);
            }

            // The flag is set even when disposing is false, so a finalizer pass also blocks a
            // later Dispose from touching children.
            this.Disposed = true;
        }

        /// <summary>
        /// Clear
        /// </summary>
        /// <param name="initialize">Perform initialize during method execution, if true, Initialize will be invoked</param>
        public override void Clear(bool initialize)
        {
            // Children are cleared before the lists are emptied; the other order would lose the
            // references and leave the children's data in place.
            foreach (var link in this.links)
            {
                link.Clear(initialize);
            }

            foreach (var point in this.points)
            {
                point.Clear(initialize);
            }

            foreach (var subassembly in this.subassemblies)
            {
                subassembly.Clear(initialize);
            }

            this.links.Clear();
            this.points.Clear();
            this.subassemblies.Clear();

            // These run after the lists are emptied, so their child loops see no items and only
            // reset this item's own fields and lookup tables.
            this.ClearReconstructedData(initialize);
            this.ClearProcessData(initialize);

            if (initialize)
            {
                // Initialize resets handles and station to zero, so Clear(true) leaves an item
                // equal to a newly constructed one.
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

            foreach (var subassembly in this.subassemblies)
            {
                subassembly.ClearReconstructedData(initialize);
            }

            // Only with initialize true are Assembly and Corridor set back to null; with false
            // they keep their last values.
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

            foreach (var subassembly in this.subassemblies)
            {
                subassembly.ClearProcessData(initialize);
            }

            // The code lookups are built from the links and points and become stale once those
            // change, so they count as process data and are dropped here.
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
            // The field order here must match Write exactly: base data, station, assembly handle,
            // corridor handle, links, points, then subassemblies.
            base.Read(br, parameters, parent);

            this.Station = br.ReadDouble();
            this.AssemblyHandle = br.ReadInt64();
            this.CorridorHandle = br.ReadInt64();

            // Items are appended, not replacing existing ones, so reading into an item that still
            // holds data mixes old and new children.
            IoHelper.Read(br, this.links, parameters, this);
            IoHelper.Read(br, this.points, parameters, this);

            // Subassemblies are stored as a plain count followed by each item; a negative count
            // skips the loop and reads none.
            int subassembliesCount = br.ReadInt32();
            for (int i = 0; i < subassembliesCount; ++i)
            {
                var subassembly = new CivAppliedSubassembly();
                // Passing this as parent ties each subassembly to this assembly, which its own
                // Reconstruct relies on through Root.
                subassembly.Read(br, parameters, this);
                this.subassemblies.Add(subassembly);
            }
        }

        /// <summary>
        /// Write to binary file
        /// </summary>
        /// <param name="bw">Binary writer</param>
        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            bw.Write(this.Station);
            bw.Write(this.AssemblyHandle);
            bw.Write(this.CorridorHandle);

            IoHelper.Write(bw, this.links);
            IoHelper.Write(bw, this.points);

            // The count goes first so Read knows how many subassemblies follow.
            bw.Write(this.subassemblies.Count);
            foreach (var subassembly in this.subassemblies)
            {
                subassembly.Write(bw);
            }
        }

        /// <summary>
        /// Output to text as string
        /// </summary>
        /// <returns>String</returns>
        public override string AsText()
        {
            // Lookup counts show zero until GenerateLinkDataByCode has been called.
            var sb = new StringBuilder();

            sb.Append(base.AsText() + "\n--- Item Data ---\n");

            sb.AppendFormat("# Subassemblies        : {0}\n", this.subassemblies.Count);
            sb.AppendFormat("# Links                : {0}\n", this.links.Count);
            sb.AppendFormat("# Points               : {0}\n", this.points.Count);
            sb.AppendFormat("# LinkPointPairsByCode : {0}\n", this.linkPointPairsByCode.Count);
            sb.AppendFormat("# LinksByCode          : {0}\n", this.linksByCode.Count);
            sb.AppendFormat("# PointsByCode         : {0}\n", this.pointsByCode.Count);
            sb.AppendFormat("Station                : {0}\n", this.Station);
            sb.AppendFormat("AssemblyHandle         : {0}\n", this.AssemblyHandle);
            sb.AppendFormat("CorridorHandle         : {0}\n", this.CorridorHandle);

            return sb.ToString();
        }

        /// <summary>
        /// Reconstruct data based on recorded handles
        /// </summary>
        public void Reconstruct()
        {
            // Assembly
            var item = this.Root.Parameters.LookupTable.GetByHandle(this.AssemblyHandle.ToString());
            // An unknown handle leaves Assembly unchanged; a found item of another type sets it to
            // null through the as cast.
            if (item != null)
            {
                this.Assembly = item as CivAssembly;
            }

            // Corridor
            item = this.Root.Parameters.LookupTable.GetByHandle(this.CorridorHandle.ToString());
            if (item != null)
            {
                this.Corridor = item as CivCorridor;
            }

            // Points
            foreach (var point in this.points)
            {
                // Children resolve their own handles through the same lookup table, so it must be
                // filled before Reconstruct is called.
                point.Reconstruct();
            }

            // Links
            foreach (var link in this.links)
            {
                link.Reconstruct();
            }

            // Subassemblies
            foreach (var subassembly in this.subassemblies)
            {
                subassembly.Reconstruct();
            }
        }

        /// <summary>
        /// Generate links by code including pairs of points in the links
        /// </summary>
        public void GenerateLinkDataByCode()
        {
            // Lookups are rebuilt from scratch each call, so calling twice does not double the
            // entries.
            this.linksByCode.Clear();
            this.pointsByCode.Clear();
            this.linkPointPairsByCode.Clear();

            ProcessHelper.GenerateLinksByCode(
                this.links,
                this.linksByCode);
            ProcessHelper.GeneratePointsByCode(
                this.points,
                this.pointsByCode);
            // Pairs are derived from linksByCode, so this call must come after
            // GenerateLinksByCode.
            ProcessHelper.GenerateLinkPointPairsByCode(
                this.linksByCode,
                this.linkPointPairsByCode);

            // Each subassembly keeps its own lookups; this assembly's tables cover only its own
            // links and points.
            foreach (var subassembly in this.subassemblies)
            {
                subassembly.GenerateLinkDataByCode();
            }
        }

        /// <summary>
        /// Get list of links based on the specified code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>List of links</returns>
        public IList<CivCalcLink> GetLinks(string code)
        {
            // Keys are matched in upper case, so "Top" and "TOP" find the same entry; a null code
            // throws here.
            var key = code.ToUpperInvariant();

            if (!this.linksByCode.ContainsKey(key))
            {
                // A missing code returns a new empty list each time, so adding to it never changes
                // the lookup.
                return new List<CivCalcLink>();
            }

            // A found code returns the stored list itself, so changes to it alter the lookup until
            // the next rebuild.
            return this.linksByCode[key];
        }

        /// <summary>
        /// Get list of points based on the specified code
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>List of points</returns>
        public IList<CivCalcPoint> GetPoints(string code)
        {
            // Same upper-case key rule as GetLinks; the result is empty until
            // GenerateLinkDataByCode has run.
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
            // Pairs exist only for codes seen on links during the last GenerateLinkDataByCode
            // call.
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

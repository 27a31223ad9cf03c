namespace Autodesk.CVE.Data.Civil
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Ignytion.Core.Extensions;

    /// <summary>
    /// Computed link class
    /// We limit this to codes rather than full set of link properties
    /// </summary>
    public class CivCalcLink : CivItem
    {
        /// <summary>
        /// Item type
        /// </summary>
        public override CivItemType ItemType { get { return CivItemType.CalculatedLink; } }

        /// <summary>
        /// Full reference name
        /// </summary>
        public override string FullName { get { return string.Format(Localizer.Get("RefNameFullCivilCalcLink"), this.Index); } }

        /// <summary>
        /// Short reference name
        /// </summary>
        public override string ShortName { get { return string.Format(Localizer.Get("RefNameShortCivilCalcLink"), this.Index); } }

        /// <summary>
        /// Points for this link
        /// </summary>
        public IList<CivCalcPoint> Points { get { return this.points; } }

        /// <summary>
        /// Codes for this link
        /// </summary>
        public IList<string> Codes { get { return this.codes; } }

        /// <summary>
        /// Subassembly handle
        /// </summary>
        public long SubassemblyBelongedToHandle { get; set; }

        /// <summary>
        /// Corridor handle
        /// </summary>
        public long CorridorHandle { get; set; }

        /// <summary>
        /// Subassembly (Reconstructed)
        /// </summary>
        public CivSubassembly Subassembly { get; set; }

        /// <summary>
        /// Corridor (Reconstructed)
        /// </summary>
        public CivCorridor Corridor { get; set; }

        /// <summary>
        /// Marks that the content of the item can be visualized in 3d
        /// </summary>
        public override bool CanVisualize
        {
            get
            {
                return true; // Always supported
            }
        }

        /// <summary>
        /// Codes formatted as delimited string
        /// </summary>
        public string CodesAsDelimitedString
        {
            get
            {
                // No codes gives an empty string rather than null.
                if (this.codes.Count == 0) return string.Empty;

                var sb = new StringBuilder();

                for (int i = 0; i < this.codes.Count; ++i)
                {
                    sb.Append(this.codes[i]);

                    // The comma goes only between items, so codes "A","B" give "A,B" with no
                    // trailing comma.
                    if (i < this.codes.Count - 1)
                    {
                        sb.Append(",");
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// List of codes
        /// </summary>
        private readonly List<string> codes = new List<string>();

        /// <summary>
        /// Collection of points
        /// </summary>
        private readonly List<CivCalcPoint> points = new List<CivCalcPoint>();

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CivCalcLink()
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
            this.SubassemblyBelongedToHandle = 0;
            this.CorridorHandle = 0;
            this.InitializeReconstructedData();
            this.InitializeProcessData();

            base.Initialize();
        }

        /// <summary>
        /// Initialize reconstructed data
        /// </summary>
        private void InitializeReconstructedData()
        {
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
        /// Dispose link with full control
        /// </summary>
        /// <param name="disposing">Disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (this.Disposed) return;

            if (disposing)
            {
                // The points are disposed before Clear(false) empties their list.
                foreach (var point in this.points)
                {
                    point.Dispose();
                }

                this.Clear(false);
            }

            // The flag is set in both paths, so a later Dispose does nothing.
            this.Disposed = true;
        }

        /// <summary>
        /// Clear
        /// </summary>
        /// <param name="initialize">Perform initialize during method execution, if true, Initialize will be invoked</param>
        public override void Clear(bool initialize)
        {
            // Points are cleared while their references are still held, before the list is
            // emptied.
            foreach (var point in this.points)
            {
                point.Clear(initialize);
            }

            this.points.Clear();
            // Codes are dropped too; a cleared link then matches no code in HasCode.
            this.codes.Clear();

            this.ClearReconstructedData(initialize);
            this.ClearProcessData(initialize);

            if (initialize)
            {
                // Initialize resets both handles to zero.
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
            foreach (var point in this.points)
            {
                point.ClearReconstructedData(initialize);
            }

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
            foreach (var point in this.points)
            {
                point.ClearProcessData(initialize);
            }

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
            base.Read(br, parameters, parent);

            this.SubassemblyBelongedToHandle = br.ReadInt64();
            this.CorridorHandle = br.ReadInt64();

            // Codes come between the handles and the points; Write keeps the same order.
            IoHelper.Read(br, this.codes);

            // Points are appended with this link as parent, so reading twice mixes old and new
            // points.
            IoHelper.Read(br, this.points, parameters, this);
        }

        /// <summary>
        /// Write to binary file
        /// </summary>
        /// <param name="bw">Binary writer</param>
        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            bw.Write(this.SubassemblyBelongedToHandle);
            bw.Write(this.CorridorHandle);

            IoHelper.Write(bw, this.codes);

            IoHelper.Write(bw, this.points);
        }

        /// <summary>
        ///  Output to text as string
        /// </summary>
        /// <returns>String</returns>
        public override string AsText()
        {
            var sb = new StringBuilder();

            sb.Append(base.AsText() + "\n--- Item Data ---\n");

            sb.AppendFormat("# Points                    : {0}\n", this.points.Count);
            sb.AppendFormat("# Codes                     : {0}\n", this.codes.Count);
            sb.AppendFormat("Codes                       : {0}\n", this.CodesAsDelimitedString);
            sb.AppendFormat("SubassemblyBelongedToHandle : {0}\n", this.SubassemblyBelongedToHandle);
            sb.AppendFormat("CorridorHandle              : {0}\n", this.CorridorHandle);

            // Each point's detail is printed inline with its index starting from zero.
            for (int i = 0; i < this.points.Count; ++i)
            {
                var point = this.points[i];

                sb.AppendFormat("\n--- Point {0}---\n", i);
                sb.AppendFormat("# Codes                     : {0}\n", point.Codes.Count);
                sb.AppendFormat("Codes                       : {0}\n", point.CodesAsDelimitedString);
                sb.AppendFormat("SoeToBaseline               : {0}\n", point.SoeToBaseline);
                sb.AppendFormat("SoeToSubassembly            : {0}\n", point.SoeToSubassembly);
                sb.AppendFormat("NormalToSubassembly         : {0}\n", point.NormalToSubassembly);
                sb.AppendFormat("NormalToBaseline            : {0}\n", point.NormalToBaseline);
                sb.AppendFormat("XyzFromBaseline             : {0}\n", point.XyzFromBaseline);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reconstruct data based on recorded handles
        /// </summary>
        public void Reconstruct()
        {
            // Subassembly
            var item = this.Root.Parameters.LookupTable.GetByHandle(this.SubassemblyBelongedToHandle.ToString());
            // An unknown handle leaves Subassembly unchanged; an item of another type sets it to
            // null.
            if (item != null)
            {
                this.Subassembly = item as CivSubassembly;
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
                // Points resolve their own handles from the same lookup table.
                point.Reconstruct();
            }
        }

        /// <summary>
        /// Search the code collection
        /// </summary>
        /// <param name="code">Code to look for</param>
        /// <returns>True if found</returns>
        public bool HasCode(string code)
        {
            // The match ignores case, so "top" finds "TOP"; no codes gives false.
            return this.codes.Any(c => string.Compare(c, code, CultureInfo.InvariantCulture, CompareOptions.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Search the code collection
        /// </summary>
        /// <param name="codes">List of codes to look for</param>
        /// <returns>True if found</returns>
        public bool HasCode(IList<string> codes)
        {
            // True when any requested code equals any stored code, ignoring case; an empty list
            // gives false and a null list throws.
            return codes.SelectMany(code => this.codes, (code, c) => new { code, c })
                      .Where(pair => string.Compare(pair.c, pair.code, CultureInfo.InvariantCulture, CompareOptions.OrdinalIgnoreCase) == 0)
                      .Select(pair => pair.code)
                      .Any();
        }

        #endregion Methods
    }
}

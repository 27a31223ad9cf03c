/*
 * Represents a calculated shape built from calculated links: it keeps its codes, its area, the
 * handles of the owning subassembly and corridor, and the list of links it owns. Read and Write
 * carry the handles, codes and links in one fixed order, with each link read under this shape as
 * parent. Reconstruct resolves the handles and then each link, and GenerateLinkDataByCode builds
 * two code-keyed maps that GetLinks and GetLinkPointPairs answer from. Clear and Dispose walk down
 * into the links before emptying the shape's own lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Autodesk.CVE.Data.Civil
{
    public class CivCalcShape : CivItem
    {
        private readonly List<string> _codes = new List<string>();
        /// <summary>
        /// Links owned by the shape; Dispose disposes them, and Clear clears each one and then
        /// empties the list.
        /// </summary>
        private readonly List<CivCalcLink> _links = new List<CivCalcLink>();

        /// <summary>
        /// Point pairs grouped by code and derived from _linksByCode; empty until
        /// GenerateLinkDataByCode runs and emptied again by ClearProcessData.
        /// </summary>
        private readonly Dictionary<string, IList<CalcLinkPointPair>> _linkPointPairsByCode =
            new Dictionary<string, IList<CalcLinkPointPair>>();

        /// <summary>
        /// Links grouped by code; filled only by GenerateLinkDataByCode.
        /// </summary>
        private readonly Dictionary<string, IList<CivCalcLink>> _linksByCode = new Dictionary<string, IList<CivCalcLink>>();

        public CivCalcShape()
        {
            Initialize();
        }

        #region Base Item Properties:

        public override CivItemType ItemType
        {
            get { return CivItemType.CalculatedShape; }
        }

        public override string FullName
        {
            get { return String.Format(Localizer.Get("RefNameFullCivilCalcShape"), Index); }
        }

        public override string ShortName
        {
            get { return String.Format(Localizer.Get("RefNameShortCivilCalcShape"), Index); }
        }

        #endregion

        #region Item Data:

        public IList<CivCalcLink> Links
        {
            get { return _links; }
        }

        public IList<string> Codes
        {
            get { return _codes; }
        }

        /// <summary>
        /// Not part of Read or Write, so it keeps the zero set by Initialize unless other code
        /// assigns it.
        /// </summary>
        public double Area { get; set; }

        public long SubassemblyBelongedToHandle { get; set; }
        public long CorridorHandle { get; set; }

        #endregion

        #region Reconstructed Data:

        public CivSubassembly Subassembly { get; set; }
        public CivCorridor Corridor { get; set; }

        #endregion

        #region Process Data:

        private IDictionary<string, IList<CivCalcLink>> LinksByCode
        {
            get { return _linksByCode; }
        }

        private IDictionary<string, IList<CalcLinkPointPair>> LinkPointPairsByCode
        {
            get { return _linkPointPairsByCode; }
        }

        #endregion

        #region Convenience properties:

        /// <summary>
        /// Comma-joined codes with no spaces, e.g. "A,B"; empty when there are no codes.
        /// </summary>
        public string CodesAsDelimitedString
        {
            get
            {
                if (_codes.Count == 0)
                {
                    return string.Empty;
                }

                var sb = new StringBuilder();

                for (var index = 0; index < _codes.Count; index++)
                {
                    sb.Append(_codes[index]);

                    if (index < _codes.Count - 1)
                    {
                        sb.Append(",");
                    }
                }

                return sb.ToString();
            }
        }

        #endregion

        private void Initialize()
        {
            SubassemblyBelongedToHandle = 0;
            CorridorHandle = 0;

            Area = 0;

            InitializeReconstructedData();
            InitializeProcessData();

            base.Initialize();
        }

        private void InitializeReconstructedData()
        {
            Subassembly = null;
            Corridor = null;

            base.InitializeReconstructedData();
        }

        private void InitializeProcessData()
        {
            base.InitializeProcessData();
        }

        /// <summary>
        /// Disposed is set whether or not disposing is true, so repeat calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Links are disposed before Clear(false) empties _links.
                    foreach (var link in _links)
                    {
                        link.Dispose();
                    }

                    Clear(false);
                }

                Disposed = true;
            }
        }

        /// <summary>
        /// Clears each link with the same flag before dropping them; because _links is already
        /// empty when ClearReconstructedData and ClearProcessData run, their loops reach no links
        /// here and only the shape's own fields and maps are reset.
        /// </summary>
        public override void Clear(bool initialize)
        {
            foreach (var link in _links)
            {
                link.Clear(initialize);
            }

            _links.Clear();

            _codes.Clear();

            ClearReconstructedData(initialize);
            ClearProcessData(initialize);

            if (initialize)
            {
                Initialize();
            }

            base.Clear(initialize);
        }

        public override void ClearReconstructedData(bool initialize)
        {
            foreach (var link in _links)
            {
                link.ClearReconstructedData(initialize);
            }

            if (initialize)
            {
                InitializeReconstructedData();
            }

            base.ClearReconstructedData(initialize);
        }

        /// <summary>
        /// Resets each link's process data and both code maps, so GetLinks and GetLinkPointPairs
        /// return empty lists until GenerateLinkDataByCode runs again.
        /// </summary>
        public override void ClearProcessData(bool initialize)
        {
            foreach (var link in _links)
            {
                link.ClearProcessData(initialize);
            }

            _linksByCode.Clear();
            _linkPointPairsByCode.Clear();

            if (initialize)
            {
                InitializeProcessData();
            }

            base.ClearProcessData(initialize);
        }

        /// <summary>
        /// Field order must match Write: base fields, the subassembly handle, the corridor handle,
        /// the codes, then the links, which are read with this shape as their parent.
        /// </summary>
        public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
        {
            base.Read(br, parameters, parent);

            SubassemblyBelongedToHandle = br.ReadInt64();
            CorridorHandle = br.ReadInt64();

            IoHelper.Read(br, _codes);
            IoHelper.Read(br, _links, parameters, this);
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            bw.Write(SubassemblyBelongedToHandle);
            bw.Write(CorridorHandle);

            IoHelper.Write(bw, _codes);
            IoHelper.Write(bw, _links);
        }


        public override string AsText()
        {
            var sb = new StringBuilder();

            sb.Append(base.AsText() + "\n");

            sb.Append("--- Item Data ---\n");

            sb.AppendFormat("# Links                     : {0}\n", _links.Count);
            sb.AppendFormat("# Codes                     : {0}\n", _codes.Count);

            sb.AppendFormat("# LinkPointPairsByCode      : {0}\n", _linkPointPairsByCode.Count);
            sb.AppendFormat("# LinksByCode               : {0}\n", _linksByCode.Count);

            sb.AppendFormat("Codes                       : {0}\n", CodesAsDelimitedString);
            sb.AppendFormat("Area                        : {0}\n", Area);

            sb.AppendFormat("SubassemblyBelongedToHandle : {0}\n", SubassemblyBelongedToHandle);
            sb.AppendFormat("CorridorHandle              : {0}\n", CorridorHandle);

            return sb.ToString();
        }

        /// <summary>
        /// A handle that finds nothing leaves the link as it was; one that finds an item of another
        /// type sets it to null. Each link then resolves its own references.
        /// </summary>
        public void Reconstruct()
        {
            var item = Root.Parameters.LookupTable.GetByHandle(SubassemblyBelongedToHandle.ToString());

            if (item != null)
            {
                Subassembly = item as CivSubassembly;
            }

            item = Root.Parameters.LookupTable.GetByHandle(CorridorHandle.ToString());

            if (item != null)
            {
                Corridor = item as CivCorridor;
            }

            foreach (var link in _links)
            {
                link.Reconstruct();
            }
        }


        #region Process Methods:

        /// <summary>
        /// Both maps are emptied first so a rerun does not mix old groups with new ones; the point
        /// pairs are built from the links map, so the two calls must stay in this order.
        /// </summary>
        public void GenerateLinkDataByCode()
        {
            _linksByCode.Clear();
            _linkPointPairsByCode.Clear();

            ProcessHelper.GenerateLinksByCode(_links, _linksByCode);
            ProcessHelper.GenerateLinkPointPairsByCode(_linksByCode, _linkPointPairsByCode);
        }

        /// <summary>
        /// Upper-cases the code with the invariant culture, so it finds only keys stored in upper
        /// case; "crown" looks up "CROWN". A miss returns a new empty list, while a hit returns the
        /// map's own list, so changes to it change the map. A null code throws.
        /// </summary>
        public IList<CivCalcLink> GetLinks(string code)
        {
            var codeUpper = code.ToUpperInvariant();

            return !_linksByCode.ContainsKey(codeUpper) ? new List<CivCalcLink>() : _linksByCode[codeUpper];
        }

        /// <summary>
        /// Same lookup rule as GetLinks, applied to the point-pair map.
        /// </summary>
        public IList<CalcLinkPointPair> GetLinkPointPairs(string code)
        {
            var codeUpper = code.ToUpperInvariant();

            return !_linkPointPairsByCode.ContainsKey(codeUpper)
                ? new List<CalcLinkPointPair>()
                : _linkPointPairsByCode[codeUpper];
        }


        #endregion
    }
}

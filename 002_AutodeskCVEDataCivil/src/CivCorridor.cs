/*
 * Represents a corridor: its state flags, triangle side limit, code set style name, the
 * featureline code entries and the baselines it owns. Read and Write move these through a binary
 * stream in a fixed order, with each list preceded by its Int32 count and each baseline reading
 * itself under this corridor as parent. ComputeBoundary merges the baselines' boundaries and
 * Reconstruct hands on to each baseline. Clear and Dispose reach into the baselines before
 * emptying the lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.CVE.Data.Civil
{
    public class CivCorridor : CivItem
    {
        private readonly List<CivCorridorBaseline> _baselines = new List<CivCorridorBaseline>();
        private readonly List<CivFeaturelineCodeInfo> _featurelineCodeInfo = new List<CivFeaturelineCodeInfo>();

        public CivCorridor()
        {
            Initialize();
        }

        #region Base Item Properties:

        public override CivItemType ItemType
        {
            get { return CivItemType.Corridor; }
        }

        public override string FullName
        {
            // Both display names format the base item's Head name, so Head must be set before they
            // are read.
            get { return String.Format(Localizer.Get("RefNameFullCivilCorridor"), Head.Name); }
        }

        public override string ShortName
        {
            get { return String.Format(Localizer.Get("RefNameShortCivilCorridor"), Head.Name); }
        }

        #endregion

        #region Item Data:

        /// <summary>
        /// Neither Read nor Write touches this value; only AsText shows it.
        /// </summary>
        public int NumAppliedAssemblies { get; set; }
        public bool IsOutOfDate { get; set; }
        /// <summary>
        /// Read from the stream but not reset by Initialize.
        /// </summary>
        public bool HasBaselines { get; set; }

        public bool RebuildAutomatic { get; set; }
        public double MaximumTriangleSideLength { get; set; }
        public string CodeSetStyleName { get; set; }

        public IList<CivFeaturelineCodeInfo> FeaturelineCodeInfo
        {
            get { return _featurelineCodeInfo; }
        }

        public IList<CivCorridorBaseline> Baselines
        {
            get { return _baselines; }
        }

        #endregion

        /// <summary>
        /// Resets the flags, the triangle limit and the style name, then the base state;
        /// Clear(true) also runs this.
        /// </summary>
        private void Initialize()
        {
            IsOutOfDate = false;

            RebuildAutomatic = false;
            MaximumTriangleSideLength = 0;
            CodeSetStyleName = null;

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
        /// Cleanup runs once; the Disposed flag is set even when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // The baselines are disposed before Clear(false) empties _baselines.
                    foreach (var baseline in _baselines)
                    {
                        baseline.Dispose();
                    }

                    Clear(false);
                }

                Disposed = true;
            }
        }

        /// <summary>
        /// Each baseline is cleared before the list is dropped, and the featureline entries are
        /// removed with it. With initialize true the corridor's own fields return to their start
        /// values.
        /// </summary>
        public override void Clear(bool initialize)
        {
            foreach (var baseline in _baselines)
            {
                baseline.Clear();
            }

            _baselines.Clear();

            _featurelineCodeInfo.Clear();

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
            if (initialize)
            {
                InitializeReconstructedData();
            }

            base.ClearReconstructedData(initialize);
        }

        public override void ClearProcessData(bool initialize)
        {
            if (initialize)
            {
                InitializeProcessData();
            }

            base.ClearProcessData(initialize);
        }

        /// <summary>
        /// Read order, which Write mirrors: base fields, IsOutOfDate, HasBaselines,
        /// RebuildAutomatic, the double limit, the style name, then a count with that many
        /// featureline entries, then a count with that many baselines. Both lists are appended to,
        /// so reading into a corridor that was not cleared keeps the old entries.
        /// </summary>
        public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
        {
            base.Read(br, parameters, parent);

            IsOutOfDate = br.ReadBoolean();

            HasBaselines = br.ReadBoolean();
            RebuildAutomatic = br.ReadBoolean();

            MaximumTriangleSideLength = br.ReadDouble();

            CodeSetStyleName = IoHelper.ReadString(br);

            var numFlaggedCodes = br.ReadInt32();

            for (var index = 0; index < numFlaggedCodes; index++)
            {
                // C# evaluates arguments left to right, so the string is read before the two
                // flags, matching the stream layout.
                _featurelineCodeInfo.Add(
                    new CivFeaturelineCodeInfo(IoHelper.ReadString(br), br.ReadBoolean(), br.ReadBoolean()));
            }

            var numBaselines = br.ReadInt32();

            for (var index = 0; index < numBaselines; index++)
            {
                var baseline = new CivCorridorBaseline();
                baseline.Read(br, parameters, this);
                _baselines.Add(baseline);
            }
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            bw.Write(IsOutOfDate);

            bw.Write(HasBaselines);
            bw.Write(RebuildAutomatic);

            bw.Write(MaximumTriangleSideLength);

            IoHelper.Write(bw, CodeSetStyleName);

            // Each entry writes its own fields and must lay them out as a string then two flags,
            // the way Read consumes them.
            bw.Write(_featurelineCodeInfo.Count);

            foreach (var info in _featurelineCodeInfo)
            {
                info.Write(bw);
            }

            bw.Write(_baselines.Count);

            foreach (var baseline in _baselines)
            {
                baseline.Write(bw);
            }
        }

        /// <summary>
        /// With no baselines the boundary is set to null; otherwise a new boundary is extended by
        /// each baseline's boundary in turn. The result is both stored in Boundary and returned.
        /// </summary>
        public override Ignytion.Math.Geometry3D.Boundary ComputeBoundary()
        {
            if (_baselines.Count == 0)
            {
                Boundary = null;
            }
            else
            {
                Boundary = new Ignytion.Math.Geometry3D.Boundary();

                foreach (var baseline in _baselines)
                {
                    Boundary.Apply(baseline.ComputeBoundary());
                }
            }

            return Boundary;
        }

        public override string AsText()
        {
            var sb = new StringBuilder();

            sb.Append(base.AsText() + "\n");

            sb.Append("--- Item Data ---\n");

            sb.AppendFormat("# Baselines               : {0}\n", _baselines.Count);
            sb.AppendFormat("# FeaturelineCodeInfo     : {0}\n", _featurelineCodeInfo.Count);
            sb.AppendFormat("# NumAppliedAssemblies    : {0}\n", NumAppliedAssemblies);

            sb.AppendFormat("IsOutOfDate               : {0}\n", IsOutOfDate);

            sb.AppendFormat("RebuildAutomatic          : {0}\n", RebuildAutomatic);

            sb.AppendFormat("MaximumTriangleSideLength : {0}\n", MaximumTriangleSideLength);

            sb.AppendFormat("CodeSetStyleName          : {0}\n", CodeSetStyleName);

            // The section is left out when there are no entries; each line prints the index, drawn
            // flag, connected flag, then the code, e.g. "[0] : True, False, CROWN".
            if (_featurelineCodeInfo.Count != 0)
            {
                sb.Append("\n--- Featureline Code Info ---\n");

                for (var index = 0; index < _featurelineCodeInfo.Count; index++)
                {
                    sb.AppendFormat("[{0}] : {1}, {2}, {3}\n", index, _featurelineCodeInfo[index].IsDrawn,
                        _featurelineCodeInfo[index].IsConnected,
                        _featurelineCodeInfo[index].Code);
                }
            }


            return sb.ToString();
        }

        /// <summary>
        /// Resolves references for each baseline in list order.
        /// </summary>
        public void Reconstruct()
        {
            foreach (var baseline in Baselines)
            {
                baseline.Reconstruct();
            }
        }
    }
}

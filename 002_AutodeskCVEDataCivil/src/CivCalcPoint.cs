/*
 * Represents one calculated point that belongs to a subassembly and a corridor: it holds the
 * point's codes, the two owner handles and five vectors, and moves them to and from a binary
 * stream in a fixed field order. Read fills the handles, and Reconstruct later turns them into
 * object links through the root's lookup table, so the handles and a populated table must exist
 * before Reconstruct is called. Clear, Initialize and Dispose reset the item in layers, each
 * finishing by handing on to the base item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Ignytion.Core.Extensions;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Civil
{
    public class CivCalcPoint : CivItem
    {
        /// <summary>
        /// Codes attached to the point; filled by Read, matched without regard to case by HasCode
        /// and emptied by Clear.
        /// </summary>
        private readonly List<string> _codes = new List<string>();

        public CivCalcPoint()
        {
            Initialize();
        }

        #region Base Item Properties:

        public override CivItemType ItemType
        {
            get { return CivItemType.CalculatedPoint; }
        }

        public override string FullName
        {
            get { return String.Format(Localizer.Get("RefNameFullCivilCalcPoint"), Index); }
        }

        public override string ShortName
        {
            get { return String.Format(Localizer.Get("RefNameShortCivilCalcPoint"), Index); }
        }

        #endregion

        #region Item Data:

        public IList<string> Codes
        {
            get { return _codes; }
        }

        /// <summary>
        /// Handle of the owning subassembly as stored in the stream; zero after Initialize.
        /// Reconstruct passes its decimal text form to the lookup table.
        /// </summary>
        public long SubassemblyBelongedToHandle { get; set; }
        public long CorridorHandle { get; set; }

        public Vec3D SoeToBaseline { get; set; }
        public Vec3D SoeToSubassembly { get; set; }
        public Vec3D NormalToSubassembly { get; set; }
        public Vec3D NormalToBaseline { get; set; }

        public Vec3D XyzFromBaseline { get; set; }

        #endregion

        #region Reconstructed Data:

        /// <summary>
        /// Set only by Reconstruct; stays null when the handle does not resolve or resolves to an
        /// item of another type.
        /// </summary>
        public CivSubassembly Subassembly { get; set; }
        public CivCorridor Corridor { get; set; }

        #endregion

        #region Convenience properties:

        /// <summary>
        /// Joins the codes with a bare comma and no spaces, e.g. codes "A", "B", "C" give "A,B,C";
        /// a single code comes back alone and an empty list gives an empty string.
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

                    // Skips the comma after the last entry so the text has no trailing separator.
                    if (index < _codes.Count - 1)
                    {
                        sb.Append(",");
                    }
                }

                return sb.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Sets both handles to zero and every vector to Vec3D.Zero, clears the object links, then
        /// lets the base item reset its own state last.
        /// </summary>
        private void Initialize()
        {
            SubassemblyBelongedToHandle = 0;
            CorridorHandle = 0;

            NormalToBaseline = Vec3D.Zero;
            NormalToSubassembly = Vec3D.Zero;

            SoeToBaseline = Vec3D.Zero;
            SoeToSubassembly = Vec3D.Zero;

            XyzFromBaseline = Vec3D.Zero;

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
        /// Runs the cleanup once: Clear(false) runs only on an explicit dispose, while the flag is
        /// set either way so a second call does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    Clear(false);
                }

                Disposed = true;
            }
        }

        /// <summary>
        /// Empties the codes and the reconstructed and process data; with initialize true it also
        /// puts the handles and vectors back to their start values, with false they keep what Read
        /// stored.
        /// </summary>
        public override void Clear(bool initialize)
        {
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
        /// Reads in the same order Write writes: base fields, the two Int64 handles, the two
        /// normals, the two SOE vectors, the position, then the codes. Changing the order on one
        /// side without the other misaligns every field that follows.
        /// </summary>
        public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
        {
            base.Read(br, parameters, parent);

            SubassemblyBelongedToHandle = br.ReadInt64();
            CorridorHandle = br.ReadInt64();

            NormalToBaseline = IoHelper.ReadVec3D(br);
            NormalToSubassembly = IoHelper.ReadVec3D(br);

            SoeToBaseline = IoHelper.ReadVec3D(br);
            SoeToSubassembly = IoHelper.ReadVec3D(br);

            XyzFromBaseline = IoHelper.ReadVec3D(br);

            IoHelper.Read(br, _codes);
        }

        public override void Write(BinaryWriter bw)
        {
            base.Write(bw);

            bw.Write(SubassemblyBelongedToHandle);
            bw.Write(CorridorHandle);

            IoHelper.Write(bw, NormalToBaseline);
            IoHelper.Write(bw, NormalToSubassembly);

            IoHelper.Write(bw, SoeToBaseline);
            IoHelper.Write(bw, SoeToSubassembly);

            IoHelper.Write(bw, XyzFromBaseline);

            IoHelper.Write(bw, _codes);
        }

        public override string AsText()
        {
            var sb = new StringBuilder();

            sb.Append(base.AsText() + "\n");

            sb.Append("--- Item Data ---\n");

            sb.AppendFormat("# Codes                     : {0}\n", _codes.Count);
            sb.AppendFormat("Codes                       : {0}\n", CodesAsDelimitedString);
            sb.AppendFormat("SubassemblyBelongedToHandle : {0}\n", SubassemblyBelongedToHandle);
            sb.AppendFormat("CorridorHandle              : {0}\n", CorridorHandle);
            sb.AppendFormat("SoeToBaseline               : {0}\n", SoeToBaseline);
            sb.AppendFormat("SoeToSubassembly            : {0}\n", SoeToSubassembly);
            sb.AppendFormat("NormalToSubassembly         : {0}\n", NormalToSubassembly);
            sb.AppendFormat("NormalToBaseline            : {0}\n", NormalToBaseline);
            sb.AppendFormat("XyzFromBaseline             : {0}\n", XyzFromBaseline);

            return sb.ToString();
        }

        /// <summary>
        /// Looks both handles up by their text form; a miss leaves the current link untouched,
        /// while a hit of the wrong type sets it to null through the as cast.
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
        }

        public bool HasCode(string code)
        {
            // Ordinal comparison that ignores case, so "abc" matches "ABC"; with no codes the
            // result is false.
            return _codes.Any(c => String.Compare(c, code, CultureInfo.InvariantCulture, CompareOptions.OrdinalIgnoreCase) == 0);
        }
    }
}

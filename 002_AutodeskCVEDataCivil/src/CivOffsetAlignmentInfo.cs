/*
 * Holds how an offset alignment relates to its parent alignment: start and end station locks,
 * nominal offset, the parent handle, and the lock mode, update mode and side. Initialize resets
 * every field to false, zero or Undefined. It is public, so an existing instance can be cleared
 * again. Read and Write use one fixed binary sequence: two booleans, a double, a 64-bit handle,
 * then three enum names. AsText prints the values under a header line.
 */
using System.IO;
using System.Text;

namespace Autodesk.CVE.Data.Civil
{
    public class CivOffsetAlignmentInfo
    {
        public bool LockToStartStation { get; set; }

        public bool LockToEndStation { get; set; }

        public double NominalOffset { get; set; }

        /// <summary>
        /// Handle (id) to the parent alignment
        /// </summary>
        public long ParentAlignmentHandle { get; set; }

        public CivAlignmentLockModeType LockMode { get; set; }
        public CivAlignmentUpdateModeType UpdateMode { get; set; }
        public CivEntitySideType Side { get; set; }

        public CivOffsetAlignmentInfo()
        {
            Initialize();
        }
        public void Initialize()
        {
            // The constructor relies on this method for its defaults. A later Read overwrites all
            // seven properties, so no earlier value remains.
            LockToStartStation = false;
            LockToEndStation = false;

            NominalOffset = 0.0;
            ParentAlignmentHandle = 0;

            UpdateMode = CivAlignmentUpdateModeType.Undefined;
            LockMode = CivAlignmentLockModeType.Undefined;
            Side = CivEntitySideType.Undefined;
        }

        #region EntityDataUtility

        public void Read(BinaryReader br)
        {
            LockToStartStation = br.ReadBoolean();
            LockToEndStation = br.ReadBoolean();
            NominalOffset = br.ReadDouble();
            // ReadInt64 reads the 8 bytes that BinaryWriter.Write(long) produces at the matching
            // position in Write.
            ParentAlignmentHandle = br.ReadInt64();
            // The names are read in the order UpdateMode, LockMode, Side, which is not declaration
            // order. Swapping two of them would hand Enum.Parse a name meant for another enum,
            // which throws if that enum does not define it.
            UpdateMode = (CivAlignmentUpdateModeType)System.Enum.Parse(typeof(CivAlignmentUpdateModeType), IoHelper.ReadString(br));
            LockMode = (CivAlignmentLockModeType)System.Enum.Parse(typeof(CivAlignmentLockModeType), IoHelper.ReadString(br));
            Side = (CivEntitySideType)System.Enum.Parse(typeof(CivEntitySideType), IoHelper.ReadString(br));
        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(LockToStartStation);
            bw.Write(LockToEndStation);
            bw.Write(NominalOffset);
            bw.Write(ParentAlignmentHandle);
            // This order must stay the same as in Read.
            IoHelper.Write(bw, UpdateMode.ToString());
            IoHelper.Write(bw, LockMode.ToString());
            IoHelper.Write(bw, Side.ToString());
        }

        #endregion

        #region Core.IAsText

        public string AsText()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("\n--- Offset Alignment Info ---\n");
            sb.AppendFormat("Lock Start/End      : {0} / {1}\n", LockToStartStation, LockToEndStation);
            sb.AppendFormat("NominalOffset       : {0}\n", NominalOffset);
            sb.AppendFormat("ParentAlignmentId   : {0}\n", ParentAlignmentHandle);
            sb.AppendFormat("UpdateMode          : {0}\n", UpdateMode);
            sb.AppendFormat("LockMode            : {0}\n", LockMode);
            sb.AppendFormat("Side                : {0}\n", Side);

            return sb.ToString();
        }

        #endregion
    }
}

using System;
using System.IO;
using System.Text;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Class CivFeaturelineCodeInfo
	/// </summary>
	public class CivFeaturelineCodeInfo
	{
		#region Public Properties

		public String Code { get; set; }

		public Boolean IsConnected { get; set; }

		public Boolean IsDrawn { get; set; }

		#endregion

		#region Constructors and Deconstructors

		/// <summary>
		/// Constructor
		/// </summary>
		public CivFeaturelineCodeInfo()
        {
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="code"></param>
		/// <param name="isConnected"></param>
		/// <param name="isDrawn"></param>
		public CivFeaturelineCodeInfo(String code, Boolean isConnected, Boolean isDrawn)
		{
			Code = code;
			IsConnected = isConnected;
			IsDrawn = isDrawn;
		}

		#endregion

		#region Read/Write

		/// <summary>
		/// Read function
		/// </summary>
		/// <param name="br"></param>
		public void Read(BinaryReader br)
		{
			// Code, then the connected flag, then the drawn flag; this order must stay the same as
			// in Write.
			Code = IoHelper.ReadString(br);
			IsConnected = br.ReadBoolean();
			IsDrawn = br.ReadBoolean();
		}

		/// <summary>
		/// Write function
		/// </summary>
		/// <param name="bw"></param>
		public void Write(BinaryWriter bw)
		{
			IoHelper.Write(bw, Code);
			bw.Write(IsConnected);
			bw.Write(IsDrawn);
		}

		#endregion

		#region Output

		/// <summary>
		/// AsText function
		/// </summary>
		/// <returns></returns>
		public String AsText()
		{
			StringBuilder text = new StringBuilder();
			text.AppendFormat("Code         : {0}\n", Code);
			text.AppendFormat("IsConnected  : {0}\n", IsConnected);
			text.AppendFormat("IsDrawn      : {0}\n", IsDrawn);
			return text.ToString();
		}

		#endregion
	}
}

namespace Autodesk.Belretec
{
	/// <summary>
	/// These are compile-time constants, so the values are embedded into the code that reads them
	/// at build time.
	/// </summary>
	internal class AssemblyInformation
	{
		public const string BuildTag = "";
		public const string Comments = "";
		public const string CompanyName = "Autodesk, Inc.";
		public const string ProductName = "AutoCAD® Civil 3D® Extension for Civil View";
		public const string LegalTrademarks = "";
		public const string ProductVersion = "2014.0.0";
		public const string CopyrightNotice = "© Autodesk, Inc. 1998-2013. All rights reserved.";
		public const string FileVersion = "2014.0.0";
	}
}

namespace Autodesk.CVE.Data.Civil.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Global {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Global() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.CVE.Data.Civil.Resources.Global", typeof(Global).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExceptionBadHeader {
            get {
                return ResourceManager.GetString("ExceptionBadHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExceptionErrorArgumentInfoNull {
            get {
                return ResourceManager.GetString("ExceptionErrorArgumentInfoNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExceptionErrorInformationAccess {
            get {
                return ResourceManager.GetString("ExceptionErrorInformationAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExceptionErrorPermissionDenied {
            get {
                return ResourceManager.GetString("ExceptionErrorPermissionDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExceptionErrorSerializationInfoNull {
            get {
                return ResourceManager.GetString("ExceptionErrorSerializationInfoNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExceptionReadingFile {
            get {
                return ResourceManager.GetString("ExceptionReadingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExceptionWritingFile {
            get {
                return ResourceManager.GetString("ExceptionWritingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExMsgUSRAlignmentInExportSiteScan {
            get {
                return ResourceManager.GetString("ExMsgUSRAlignmentInExportSiteScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExMsgUSRSubassemblyHookToInReparentSubassemblies {
            get {
                return ResourceManager.GetString("ExMsgUSRSubassemblyHookToInReparentSubassemblies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilAlignment {
            get {
                return ResourceManager.GetString("RefNameFullCivilAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilAppliedAssembly {
            get {
                return ResourceManager.GetString("RefNameFullCivilAppliedAssembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilAppliedSubassembly {
            get {
                return ResourceManager.GetString("RefNameFullCivilAppliedSubassembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilAssembly {
            get {
                return ResourceManager.GetString("RefNameFullCivilAssembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilCalcLink {
            get {
                return ResourceManager.GetString("RefNameFullCivilCalcLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilCalcPoint {
            get {
                return ResourceManager.GetString("RefNameFullCivilCalcPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilCalcShape {
            get {
                return ResourceManager.GetString("RefNameFullCivilCalcShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilCorridor {
            get {
                return ResourceManager.GetString("RefNameFullCivilCorridor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilCorridorBaseline {
            get {
                return ResourceManager.GetString("RefNameFullCivilCorridorBaseline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilCorridorBaselineRegion {
            get {
                return ResourceManager.GetString("RefNameFullCivilCorridorBaselineRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilCorridorOffsetBaseline {
            get {
                return ResourceManager.GetString("RefNameFullCivilCorridorOffsetBaseline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilData {
            get {
                return ResourceManager.GetString("RefNameFullCivilData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilFeatureline {
            get {
                return ResourceManager.GetString("RefNameFullCivilFeatureline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilFeaturelineCollection {
            get {
                return ResourceManager.GetString("RefNameFullCivilFeaturelineCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilFeaturelineMap {
            get {
                return ResourceManager.GetString("RefNameFullCivilFeaturelineMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilItem {
            get {
                return ResourceManager.GetString("RefNameFullCivilItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilPipe {
            get {
                return ResourceManager.GetString("RefNameFullCivilPipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilPipeNetwork {
            get {
                return ResourceManager.GetString("RefNameFullCivilPipeNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilPipeStructure {
            get {
                return ResourceManager.GetString("RefNameFullCivilPipeStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilPointGroup {
            get {
                return ResourceManager.GetString("RefNameFullCivilPointGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilProfile {
            get {
                return ResourceManager.GetString("RefNameFullCivilProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilSite {
            get {
                return ResourceManager.GetString("RefNameFullCivilSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilSiteFeatureline {
            get {
                return ResourceManager.GetString("RefNameFullCivilSiteFeatureline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilSubassembly {
            get {
                return ResourceManager.GetString("RefNameFullCivilSubassembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilSubassemblyLink {
            get {
                return ResourceManager.GetString("RefNameFullCivilSubassemblyLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilSubassemblyPoint {
            get {
                return ResourceManager.GetString("RefNameFullCivilSubassemblyPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilSubassemblyShape {
            get {
                return ResourceManager.GetString("RefNameFullCivilSubassemblyShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameFullCivilSurface {
            get {
                return ResourceManager.GetString("RefNameFullCivilSurface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilAlignment {
            get {
                return ResourceManager.GetString("RefNameShortCivilAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilAppliedAssembly {
            get {
                return ResourceManager.GetString("RefNameShortCivilAppliedAssembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilAppliedSubassembly {
            get {
                return ResourceManager.GetString("RefNameShortCivilAppliedSubassembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilAssembly {
            get {
                return ResourceManager.GetString("RefNameShortCivilAssembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilCalcLink {
            get {
                return ResourceManager.GetString("RefNameShortCivilCalcLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilCalcPoint {
            get {
                return ResourceManager.GetString("RefNameShortCivilCalcPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilCalcShape {
            get {
                return ResourceManager.GetString("RefNameShortCivilCalcShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilCorridor {
            get {
                return ResourceManager.GetString("RefNameShortCivilCorridor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilCorridorBaseline {
            get {
                return ResourceManager.GetString("RefNameShortCivilCorridorBaseline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilCorridorBaselineRegion {
            get {
                return ResourceManager.GetString("RefNameShortCivilCorridorBaselineRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilCorridorOffsetBaseline {
            get {
                return ResourceManager.GetString("RefNameShortCivilCorridorOffsetBaseline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilData {
            get {
                return ResourceManager.GetString("RefNameShortCivilData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilFeatureline {
            get {
                return ResourceManager.GetString("RefNameShortCivilFeatureline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilFeaturelineCollection {
            get {
                return ResourceManager.GetString("RefNameShortCivilFeaturelineCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilFeaturelineMap {
            get {
                return ResourceManager.GetString("RefNameShortCivilFeaturelineMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilItem {
            get {
                return ResourceManager.GetString("RefNameShortCivilItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilPipe {
            get {
                return ResourceManager.GetString("RefNameShortCivilPipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilPipeNetwork {
            get {
                return ResourceManager.GetString("RefNameShortCivilPipeNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilPipeStructure {
            get {
                return ResourceManager.GetString("RefNameShortCivilPipeStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilPointGroup {
            get {
                return ResourceManager.GetString("RefNameShortCivilPointGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilProfile {
            get {
                return ResourceManager.GetString("RefNameShortCivilProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilSite {
            get {
                return ResourceManager.GetString("RefNameShortCivilSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilSiteFeatureline {
            get {
                return ResourceManager.GetString("RefNameShortCivilSiteFeatureline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilSubassembly {
            get {
                return ResourceManager.GetString("RefNameShortCivilSubassembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilSubassemblyLink {
            get {
                return ResourceManager.GetString("RefNameShortCivilSubassemblyLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilSubassemblyPoint {
            get {
                return ResourceManager.GetString("RefNameShortCivilSubassemblyPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilSubassemblyShape {
            get {
                return ResourceManager.GetString("RefNameShortCivilSubassemblyShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RefNameShortCivilSurface {
            get {
                return ResourceManager.GetString("RefNameShortCivilSurface", resourceCulture);
            }
        }
    }
}

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// Settings of this session, shown and changed by DevOptionsForm and read by the extraction.
    /// The corridor settings start as ExportParameters starts its options of the same names.
    /// </summary>
    public static class AppGlobals
    {
        static AppGlobals()
        {
            SelectedCorridorCodeExtraction = true;
        }

        public static bool CommandLineOutput { get; set; }
        public static bool OfferCorridorRebuild { get; set; }
        public static bool DoublePrecision { get; set; }
        public static bool ExportVesper { get; set; }
        public static bool PerformSceneShift { get; set; }
        public static bool SelectedCorridorCodeExtraction { get; set; }
        public static bool IncludeAppliedAssemblyPoints { get; set; }
        public static bool IncludeAppliedSubassemblyShapes { get; set; }
        public static bool IncludeAppliedSubassemblyPoints { get; set; }
        public static bool IncludeAlignmentEntityData { get; set; }
        public static bool IncludeAlignmentSubEntityData { get; set; }
        public static bool IncludeProfileEntityData { get; set; }
        public static bool IncludeProfilePVIData { get; set; }
    }
}

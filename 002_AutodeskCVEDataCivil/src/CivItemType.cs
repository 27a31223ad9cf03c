namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Values group by family: assembly parts 1-7, alignment and profile 8-9, surface 10-13, point
    /// group and site 14-16, pipe 17-19, corridor 20-26, calculated 27-29. Every value is set
    /// explicitly, so reordering or grouping the members keeps the numbers. Adding a member in the
    /// middle of a family needs a new number, not a shift.
    /// </summary>
    public enum CivItemType
    {
        /// <summary>
        /// Undefined is 0, what an unassigned field of this type holds, so an item whose kind was
        /// never set reads as Undefined, not as Assembly.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Civil assembly.
        /// </summary>
        Assembly = 1,
        /// <summary>
        /// Civil applied assembly.
        /// </summary>
        AppliedAssembly = 2,
        /// <summary>
        /// Civil applied subassembly.
        /// </summary>
        AppliedSubassembly = 3,
        /// <summary>
        /// Civil subassembly.
        /// </summary>
        Subassembly = 4,
        /// <summary>
        /// Civil subassembly link.
        /// </summary>
        SubassemblyLink = 5,
        /// <summary>
        /// Civil subassembly point.
        /// </summary>
        SubassemblyPoint = 6,
        /// <summary>
        /// Civil subassembly shape.
        /// </summary>
        SubassemblyShape = 7,
        /// <summary>
        /// Civil alignment.
        /// </summary>
        Alignment = 8,
        /// <summary>
        /// Civil profile.
        /// </summary>
        Profile = 9,
        /// <summary>
        /// Civil surface.
        /// </summary>
        Surface = 10,
        /// <summary>
        /// Civil surface grid.
        /// </summary>
        SurfaceGrid = 11,
        /// <summary>
        /// Civil surface grid volume.
        /// </summary>
        SurfaceGridVolume = 12,
        /// <summary>
        /// Civil surface volume.
        /// </summary>
        SurfaceVolume = 13,
        /// <summary>
        /// Civil point group.
        /// </summary>
        PointGroup = 14,
        /// <summary>
        /// Civil site.
        /// </summary>
        Site = 15,
        /// <summary>
        /// Civil site feature line.
        /// </summary>
        SiteFeatureline = 16,
        /// <summary>
        /// Civil pipe.
        /// </summary>
        Pipe = 17,
        /// <summary>
        /// Civil pipe network.
        /// </summary>
        PipeNetwork = 18,
        /// <summary>
        /// Civil pipe structure.
        /// </summary>
        PipeStructure = 19,
        /// <summary>
        /// Civil corridor.
        /// </summary>
        Corridor = 20,
        /// <summary>
        /// Civil corridor feature line.
        /// </summary>
        CorridorFeatureline = 21,
        /// <summary>
        /// Civil corridor feature line map.
        /// </summary>
        CorridorFeaturelineMap = 22,
        /// <summary>
        /// Civil corridor feature line collection.
        /// </summary>
        CorridorFeaturelineCollection = 23,
        /// <summary>
        /// Civil corridor baseline.
        /// </summary>
        CorridorBaseline = 24,
        /// <summary>
        /// Civil corridor baseline region.
        /// </summary>
        CorridorBaselineRegion = 25,
        /// <summary>
        /// Civil corridor baseline offset.
        /// </summary>
        CorridorOffsetBaseline = 26,
        /// <summary>
        /// Civil calculated link.
        /// </summary>
        CalculatedLink = 27,
        /// <summary>
        /// Civil calculated point.
        /// </summary>
        CalculatedPoint = 28,
        /// <summary>
        /// Civil calculated shape.
        /// </summary>
        CalculatedShape = 29
    }
}

/*
 * Declares three enums whose members all have explicit integer values: an icon list numbered 0 to
 * 63, a three-way node check state, and a registry hive choice. Any code that stores these enums
 * or casts them to and from int depends on those fixed numbers.
 */
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using System.Drawing;

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// The values run without gaps from 0 to 63 in alphabetical order, except SurfaceOutOfDate,
    /// which is placed last at 63. C# accepts duplicate enum values silently, so a new member needs
    /// an unused number.
    /// </summary>
    public enum ExportIcons
    {
        Alignment = 0,
        AlignmentCurbReturn = 1,
        AlignmentOffset = 2,
        AlignmentUtility = 3,

        Angle = 4,
        Assembly = 5,

        Boundary = 6,
        BreakLine = 7,
        Building = 8,
        BuildingAlt = 9,

        Calculate = 10,
        Camera = 11,
        Contour = 12,
        Corridor = 13,
        CorridorOutOfDate = 14,

        Drawing = 15,
        DrawingObject = 16,

        Edit = 17,
        Exclamation = 18,

        FeatureLine = 19,
        Figure = 20,
        FolderClosed = 21,
        FolderOpen = 22,

        Idea = 23,
        Information = 24,
        Intersection = 25,

        Keyboard = 26,

        Layer = 27,
        Layers = 28,
        Lock = 29,

        Magnify = 30,
        Marking = 31,
        Mask = 32,
        Material = 33,

        ObjectFile = 34,
        Off = 35,
        On = 36,

        Pipe = 37,
        PipeNetwork = 38,
        Plot = 39,
        Plots = 40,
        Point = 41,
        PointGroup = 42,
        Profile = 43,
        ProfileSurface = 44,
        ProfileView = 45,

        Save = 46,
        Section = 47,
        SectionView = 48,
        Settings = 49,
        Site = 50,
        Style = 51,
        StyleFolder = 52,
        StyleNew = 53,
        Styles = 54,
        Subassembly = 55,
        Surface = 56,
        SurfaceDefinition = 57,
        Survey = 58,
        SweptObject = 59,

        Truck = 60,

        Warning = 61,
        World = 62,

        SurfaceOutOfDate = 63
    };

    /// <summary>
    /// Internal and limited to three values, 0 to 2; TriState is the third state next to checked
    /// and unchecked.
    /// </summary>
    internal enum ProspectorNodeState
    {
        Checked = 0,
        UnChecked = 1,
        TriState = 2
    }

    /// <summary>
    /// Values 0 to 5 are explicit; DD takes 0, so it is the value a default-initialized field
    /// holds.
    /// </summary>
    public enum RegistryHive
    {
        DD = 0,
        HKCR = 1,
        HKCC = 2,
        HKCU = 3,
        HKLM = 4,
        HKU = 5
    }
}

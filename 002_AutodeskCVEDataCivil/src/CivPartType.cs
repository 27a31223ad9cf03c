/*
 * Names pipe network part kinds and shapes in one numbered list from 0 to 19, with no Unknown
 * member.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivPartType
    {
        UndefinedPartType = 0,
        Channel = 1,
        Conduit = 2,
        Pipe = 3,
        StructEquipment = 4,
        StructGeneral = 5,
        StructInletOutlet = 6,
        StructJunction = 7,
        StructNull = 8,
        Wire = 9,
        /// <summary>
        /// None is 10 here, not zero; zero belongs to UndefinedPartType, which is what an
        /// unassigned field reads as.
        /// </summary>
        None = 10,
        Circular = 11,
        HorizontalOval = 12,
        VerticalOval = 13,
        Rectangular = 14,
        Vault = 15,
        Egg = 16,
        HorizontalEllipse = 17,
        VerticalEllipse = 18,
        RedundantIntersection = 19
    }
}

/*
 * Carries a material id with U and V map repeat values, set once by the constructor; MaterialMask
 * builds one per rule and the matcher returns it as is.
 */
namespace Autodesk.CVE.Data.Civil
{
   public class MaterialProperties
   {
      #region Public Properties

      public int MaterialId { get; private set; }
      public double UMapRepeat { get; private set; }
      public double VMapRepeat { get; private set; }

      public MaterialProperties(int materialId, double uRepeat, double vRepeat)
      {
         MaterialId = materialId;
         UMapRepeat = uRepeat;
         VMapRepeat = vRepeat;
      }

      #endregion
   }
}

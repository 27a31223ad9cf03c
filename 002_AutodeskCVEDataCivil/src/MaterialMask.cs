/*
 * Pairs a name pattern and match type with material properties and compiles the pattern into an
 * anchored, upper-case regex when the mask is constructed; MaterialMatcher later tests upper-cased
 * names against Expression.
 */
using System;

namespace Autodesk.CVE.Data.Civil
{
   public class MaterialMask
   {
      #region Public Methods

      public System.Text.RegularExpressions.Regex Expression { get; private set; }
      public string Mask { get; private set; }
      public string MatchType { get; private set; }
      public string Comment { get; private set; }
      public MaterialProperties Properties { get; private set; }

      public MaterialMask(string mask, string matchType, int materialId, double uMapRepeat,
         double vMapRepeat, string comment)
      {
         Initialize(mask, matchType, materialId,
            uMapRepeat, vMapRepeat, comment);

      }

      #endregion

      #region Private Methods

      void Initialize(string mask, string matchType, int materialId, double uMapRepeat,
         double vMapRepeat, string comment)
      {
         Properties = new MaterialProperties(materialId, uMapRepeat, vMapRepeat);

         Mask = mask;
         MatchType = matchType;
         Comment = comment;

         Expression = GetRegex();
      }

      /// <summary>
      /// Wildcards map as # to one digit, ? to any one character and * to any run; other characters
      /// are not escaped and keep their regex meaning.
      /// </summary>
      System.Text.RegularExpressions.Regex GetRegex()
      {
         if (string.IsNullOrEmpty(Mask))
         {
            // An empty pattern matches every input, so a mask with no text applies to any name.
            return new System.Text.RegularExpressions.Regex("");
         }

         string exprData = "^" + Mask + "$";

         if ((exprData.IndexOf('#') == -1)
             && (exprData.IndexOf('*') == -1)
             && (exprData.IndexOf('?') == -1))
         {
            // Example: mask "road" becomes \b^ROAD$\b, matching only the exact name ROAD.
            return new System.Text.RegularExpressions.Regex(@"\b" + exprData.ToUpperInvariant() + @"\b");
         }
         else
         {
            // Upper-casing happens before the replacements so the inserted \d stays lower-case;
            // upper-casing afterwards would turn it into \D. Example: "eg#*" becomes ^EG\d.*$,
            // matching EG1 and EG12A.
            return new System.Text.RegularExpressions.Regex(exprData.ToUpperInvariant()
               .Replace("#", "\\d")
               .Replace("?", ".")
               .Replace("*", ".*"));
         }
      }
      #endregion

   }
}

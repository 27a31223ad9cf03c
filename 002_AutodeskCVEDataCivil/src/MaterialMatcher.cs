/*
 * Holds an ordered list of MaterialMask rules, loads and saves them as a semicolon-separated text
 * file, and resolves material properties for names against them. Match tries surface, material,
 * layer and style rules in that order, while MatchClass and MatchLink check only subassembly or
 * link rules; in every case the first rule in list order whose regex matches the upper-cased name
 * wins. ReadConfiguration replaces the whole list, so rules added through Masks or by
 * ExportParameters.Read are lost when it runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Autodesk.CVE.Data.Civil
{
   /// <summary>
   /// Defines a object which manages matching information to derive material
   /// properties from rules defined in a text file
   /// </summary>
   public class MaterialMatcher
   {
      #region Public Properties

      public string ConfigurationFile { get; set; }
      /// <summary>
      /// Live list: ExportParameters.Read adds masks to it directly, and rule order here decides
      /// which of several matching rules wins.
      /// </summary>
      public IList<MaterialMask> Masks { get { return m_masks; } }

      /// <summary>
      /// Compared against each mask's upper-cased match type, so "layer" in a file matches
      /// MatchTypeLayer.
      /// </summary>
      public const string MatchTypeSurface = "SURFACE";
      public const string MatchTypeMaterial = "MATERIAL";
      public const string MatchTypeLayer = "LAYER";
      public const string MatchTypeStyle = "STYLE";
      public const string MatchTypeSubAssembly = "SUBASSEMBLY";
      public const string MatchTypeLink = "LINK";

      #endregion

      #region Public Methods

      public MaterialMatcher()
      {
         ConfigurationFile = string.Empty;
      }

      /// <summary>
      /// Each name is upper-cased because every mask regex is built from an upper-cased pattern. A
      /// null name throws only once a rule of its category is reached, since &amp;&amp; skips the
      /// ToUpperInvariant call otherwise.
      /// </summary>
      public MaterialProperties Match(string surfaceName, string layerName,
         string materialName, string styleName, MaterialProperties defaultData)
      {
         /* Lookup priorities: More precise matches should be preferred, 
          * therefore the match requirements are nested into one another.
          * If more than one rule applies, the one with the better resolution
          * gets higher priority, i.e. Surface over Material, Material over Layer
          * and Layer over Style.
          */

         string matchType;

         foreach (MaterialMask mm in m_masks)
         {
            matchType = mm.MatchType.ToUpperInvariant();
            if ((matchType == MatchTypeSurface)
                && (mm.Expression.IsMatch(surfaceName.ToUpperInvariant())))
            {
               return mm.Properties;
            }
         }

         foreach (MaterialMask mm in m_masks)
         {
            matchType = mm.MatchType.ToUpperInvariant();
            if ((matchType == MatchTypeMaterial)
                && (mm.Expression.IsMatch(materialName.ToUpperInvariant())))
            {
               return mm.Properties;
            }
         }

         foreach (MaterialMask mm in m_masks)
         {
            matchType = mm.MatchType.ToUpperInvariant();
            if ((matchType == MatchTypeLayer)
                && (mm.Expression.IsMatch(layerName.ToUpperInvariant())))
            {
               return mm.Properties;
            }
         }

         foreach (MaterialMask mm in m_masks)
         {
            matchType = mm.MatchType.ToUpperInvariant();
            if ((matchType == MatchTypeStyle)
                && (mm.Expression.IsMatch(styleName.ToUpperInvariant())))
            {
               return mm.Properties;
            }
         }

         // No rule matched in any category, so the caller's own default is returned unchanged,
         // null included.
         return defaultData;
      }

      /// <summary>
      /// Unlike Match there is no default: null means no subassembly rule matched.
      /// </summary>
      public MaterialProperties MatchClass(string className)
      {
         foreach (MaterialMask mm in m_masks)
         {
            string matchType = mm.MatchType.ToUpperInvariant();
            if ((matchType == MatchTypeSubAssembly)
                && (mm.Expression.IsMatch(className.ToUpperInvariant())))
            {
               return mm.Properties;
            }
         }

         return null;
      }

      public MaterialProperties MatchLink(string linkCode)
      {
         foreach (MaterialMask mm in m_masks)
         {
            var matchType = mm.MatchType.ToUpperInvariant();
            if ((matchType == MatchTypeLink)
                && (mm.Expression.IsMatch(linkCode.ToUpperInvariant())))
            {
               return mm.Properties;
            }
         }

         return null;
      }

      /// <summary>
      /// Sets ConfigurationFile and clears the list before any check, so an empty name, a missing
      /// file or a read error returns false with no rules loaded, apart from lines already parsed
      /// before an exception.
      /// </summary>
      public bool ReadConfiguration(string fileName)
      {
         ConfigurationFile = fileName;
         m_masks.Clear();

         if (string.IsNullOrEmpty(ConfigurationFile))
            return false;

         if (!File.Exists(fileName))
            return false;

         TextReader textReader = null;
         try
         {
            // ASCII is only the fallback: byte order mark detection is on, so files written by
            // WriteConfiguration in UTF-16 with a byte order mark are read back as UTF-16.
            textReader = new StreamReader(ConfigurationFile, Encoding.ASCII, true, 128);
            char[] sep = { ';' };
            string line;
            while ((line = textReader.ReadLine()) != null)
            {
               if (string.IsNullOrEmpty(line))
                  continue;

               var trimmed = line.Trim();
               // A line whose first non-blank character is ';' is a comment.
               if (trimmed.StartsWith(";"))
                  continue;

               // Empty fields are dropped before counting, so "A ; 3 ;; 1 ; LAYER" has four parts
               // and is skipped.
               var dataParts = line.Split(sep, StringSplitOptions.RemoveEmptyEntries);
               if (dataParts.Length < 5)
                  continue;
               MaterialMask mm = CreateMaskFromParts(dataParts);
               if (mm != null)
                  m_masks.Add(mm);
            }

            textReader.Close();
         }
         catch
         {
            if (textReader != null) textReader.Close();
            return false;
         }

         return true;
      }

      /// <summary>
      /// Expects mask;materialId;uRepeat;vRepeat;matchType[;comment] and returns null, which skips
      /// the line, when the id or a repeat does not parse. Parsing uses the invariant culture, so
      /// decimals need '.' whatever the machine's settings.
      /// </summary>
      private static MaterialMask CreateMaskFromParts(string[] data)
      {
         // Stored lower-case here; comparisons and WriteConfiguration upper-case it again.
         string matchType = data[4].ToLowerInvariant().Trim();
         int matId = -1;
         double uRepeat = 1.0;
         double vRepeat = 1.0;
         try
         {
            matId = int.Parse(data[1].Trim(), CultureInfo.InvariantCulture);
            uRepeat = double.Parse(data[2].Trim(), CultureInfo.InvariantCulture);
            vRepeat = double.Parse(data[3].Trim(), CultureInfo.InvariantCulture);
         }
         catch
         {
            return null;
         }

         string comment = string.Empty;
         // Fields after the sixth are ignored.
         if (data.Length >= 6) comment = data[5].Trim();

         return new MaterialMask(data[0].Trim(), matchType, matId, uRepeat, vRepeat, comment);
      }

      /// <summary>
      /// Overwrites the file in UTF-16 with one line per mask, e.g. "EG* ; 3 ; 1 ; 2.5; LAYER ;
      /// road", keeping the field order ReadConfiguration parses; any exception returns false. The
      /// file name is recorded even when writing fails.
      /// </summary>
      public bool WriteConfiguration(string fileName)
      {
         ConfigurationFile = fileName;
         try
         {
            using (TextWriter textWriter = new StreamWriter(ConfigurationFile, false,
               Encoding.Unicode))
            {
               foreach (MaterialMask mm in m_masks)
               {
                  string sLine = string.Format(CultureInfo.InvariantCulture, "{0} ; {1} ; {2} ; {3}; {4}",
                     mm.Mask,
                     mm.Properties.MaterialId,
                     mm.Properties.UMapRepeat,
                     mm.Properties.VMapRepeat,
                     mm.MatchType.ToUpperInvariant());

                  // The comment is appended only when present, so a five-field line reads back
                  // with an empty comment.
                  if (!string.IsNullOrEmpty(mm.Comment))
                  {
                     sLine += string.Format(" ; {0}", mm.Comment);
                  }

                  textWriter.WriteLine(sLine);
               }
            }
         }
         catch
         {
            return false;
         }

         return true;
      }

      #endregion

      #region Private Fields

      readonly List<MaterialMask> m_masks = new List<MaterialMask>();

      #endregion
   }

}

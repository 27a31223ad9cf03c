/*
 * Holds the settings for a civil data export: inclusion flags, a global offset, alignment
 * intervals, elevation, epsilon, requested link codes, a lookup table and optional material rules.
 * Write emits the serialized fields to a BinaryWriter in a fixed order, and Read consumes them in
 * that same order, so the two must always change together. The lookup table and the process
 * dynamic offset pair stay in memory only and never enter that stream. AsText renders the current
 * values as a console report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Civil
{
   public class ExportParameters
   {
      /// <summary>
      /// Returns the live list, so codes added by callers are what Write serializes and what
      /// LinkCodesAsDelimitedString and AsText report.
      /// </summary>
      public List<string> LinkCodes { get { return m_linkCodes; } }

      /// <summary>
      /// Only its cached handle and key counts appear in AsText; the binary form neither writes nor
      /// reads it.
      /// </summary>
      public CivItemLookupTable LookupTable { get { return m_lookupTable; } }

      public bool UseGlobalOffset { get; set; }

      /// <summary>
      /// Serialized as three doubles whether or not UseGlobalOffset is set, but AsText prints it
      /// only when that flag is true.
      /// </summary>
      public Vec3D GlobalOffset { get; set; }

      public bool SelectedCorridorCodeExtraction { get; set; }

      public bool IncludeAppliedAssemblyPoints { get; set; }

      public bool IncludeAppliedSubassemblyShapes { get; set; }

      public bool IncludeAppliedSubassemblyPoints { get; set; }

      public double AlignmentIntervalTangent { get; set; }

      public double AlignmentIntervalCurve { get; set; }

      public double AlignmentIntervalSpiral { get; set; }

      public double DefaultElevation { get; set; }

      /// <summary>
      /// Not set by the constructor, so it stays 0.0 until Read or a caller assigns it.
      /// </summary>
      public double AccuracyEpsilon { get; set; }

      /// <summary>
      /// Null means no material rules: Write then emits a single false flag, and Read leaves this
      /// property unchanged when it reads that flag.
      /// </summary>
      public MaterialMatcher Materials { get; set; }

      public bool UseProcessDynamicOffset { get; set; }

      /// <summary>
      /// Defaults to the zero vector; neither it nor UseProcessDynamicOffset is written, read or
      /// shown by AsText.
      /// </summary>
      public Vec3D ProcessDynamicOffset { get; set; }

      #region Internal members

      // internal list of link codes
      readonly List<string> m_linkCodes = new List<string>();

      // Lookup table containing name/handle pairing information
      readonly CivItemLookupTable m_lookupTable = new CivItemLookupTable();

      // returns a CSV of link codes requested suitable for console output
      public string LinkCodesAsDelimitedString
      {
         // Joins the codes with commas and no spaces, e.g. ["A", "B", "C"] gives "A,B,C"; the
         // index check adds a comma only before another code, so nothing trails the last one.
         get
         {
            // if we have none, return empty string
            if (m_linkCodes.Count == 0)
               return string.Empty;

            // otherwise, gather them up with commas
            var sb = new StringBuilder();
            for (int i = 0; i < m_linkCodes.Count; i++)
            {
               sb.Append(m_linkCodes[i]);

               if (i < m_linkCodes.Count - 1)
                  sb.Append(",");
            }

            return sb.ToString();
         }
      }

      #endregion

      #region Public members

      // ctor
      public ExportParameters()
      {
         // defaults of all parameters
         DefaultElevation = 0.0;
         // Tangent interval defaults to 5.0, curve and spiral intervals to 2.5; Read overwrites
         // every default here except the two process dynamic offset members.
         AlignmentIntervalTangent = 5.0;
         AlignmentIntervalCurve = 2.5;
         AlignmentIntervalSpiral = 2.5;
         UseProcessDynamicOffset = false;
         SelectedCorridorCodeExtraction = true;
         IncludeAppliedAssemblyPoints = false;
         IncludeAppliedSubassemblyShapes = false;
         IncludeAppliedSubassemblyPoints = false;
         ProcessDynamicOffset = new Vec3D(0, 0, 0);
      }

      /// <summary>
      /// Must consume exactly the sequence Write produces: four inclusion flags, the offset flag
      /// and three offset doubles, three interval doubles, elevation, epsilon, a count-prefixed
      /// list of strings, then a material presence flag. Link codes are appended to the existing
      /// list rather than replacing it, so reading twice into one object keeps both sets.
      /// </summary>
      public void Read(BinaryReader br)
      {
         SelectedCorridorCodeExtraction = br.ReadBoolean();
         IncludeAppliedAssemblyPoints = br.ReadBoolean();
         IncludeAppliedSubassemblyShapes = br.ReadBoolean();
         IncludeAppliedSubassemblyPoints = br.ReadBoolean();

         UseGlobalOffset = br.ReadBoolean();
         // C# evaluates constructor arguments left to right, so the three doubles land in X, Y, Z
         // in the order Write emitted them.
         GlobalOffset = new Vec3D(br.ReadDouble(), br.ReadDouble(), br.ReadDouble());

         AlignmentIntervalTangent = br.ReadDouble();
         AlignmentIntervalCurve = br.ReadDouble();
         AlignmentIntervalSpiral = br.ReadDouble();

         DefaultElevation = br.ReadDouble();
         AccuracyEpsilon = br.ReadDouble();

         int count = br.ReadInt32();
         for (int i = 0; i < count; i++)
            m_linkCodes.Add(IoHelper.ReadString(br));

         if (br.ReadBoolean())
         {
            Materials = new MaterialMatcher();
            Materials.ConfigurationFile = IoHelper.ReadString(br);
            count = br.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
               // Arguments are read left to right, matching Write's per-mask order: mask, match
               // type, material id, U repeat, V repeat, comment. The MaterialMask constructor
               // builds each mask's regex.
               Materials.Masks.Add(new MaterialMask(IoHelper.ReadString(br),
                                                    IoHelper.ReadString(br),
                                                    br.ReadInt32(),
                                                    br.ReadDouble(),
                                                    br.ReadDouble(),
                                                    IoHelper.ReadString(br)));
            }
         }
      }

      public void Write(BinaryWriter bw)
      {
         // get all options
         bw.Write(SelectedCorridorCodeExtraction);
         bw.Write(IncludeAppliedAssemblyPoints);
         bw.Write(IncludeAppliedSubassemblyShapes);
         bw.Write(IncludeAppliedSubassemblyPoints);

         bw.Write(UseGlobalOffset);
         bw.Write(GlobalOffset.X);
         bw.Write(GlobalOffset.Y);
         bw.Write(GlobalOffset.Z);

         bw.Write(AlignmentIntervalTangent);
         bw.Write(AlignmentIntervalCurve);
         bw.Write(AlignmentIntervalSpiral);

         bw.Write(DefaultElevation);
         bw.Write(AccuracyEpsilon);

         bw.Write(m_linkCodes.Count);
         foreach (var linkCode in m_linkCodes)
            IoHelper.Write(bw, linkCode);

         // With no material rules only the false flag is written and the stream ends there; Read
         // relies on that flag to skip the material section.
         if (Materials == null)
         {
            bw.Write(false);
            return;
         }

         bw.Write(true);
         IoHelper.Write(bw, Materials.ConfigurationFile);
         bw.Write(Materials.Masks.Count);

         foreach (MaterialMask mask in Materials.Masks)
         {
            IoHelper.Write(bw, mask.Mask);
            IoHelper.Write(bw, mask.MatchType);
            bw.Write(mask.Properties.MaterialId);
            bw.Write(mask.Properties.UMapRepeat);
            bw.Write(mask.Properties.VMapRepeat);
            IoHelper.Write(bw, mask.Comment);
         }
      }

      /// <summary>
      /// Builds a multi-line report with '\n' endings from the same fields Write uses plus the
      /// lookup table counts; AppendFormat gets no culture argument, so numbers follow the current
      /// culture.
      /// </summary>
      public string AsText()
      {
         var sb = new StringBuilder();

         sb.Append("--- Export Parameters ---\n");
         sb.AppendFormat("Link Codes                      : {0}\n", LinkCodesAsDelimitedString);
         sb.AppendFormat("LUT Cached Handles              : {0}\n", m_lookupTable.NumCachedHandles);
         sb.AppendFormat("LUT Cached Keys                 : {0}\n", m_lookupTable.NumCachedKeys);
         sb.AppendFormat("Default Elevation               : {0}\n", DefaultElevation);
         sb.AppendFormat("Alignment Interval for Tangents : {0}\n", AlignmentIntervalTangent);
         sb.AppendFormat("Alignment Interval for Curves   : {0}\n", AlignmentIntervalCurve);
         sb.AppendFormat("Alignment Interval for Spirals  : {0}\n", AlignmentIntervalSpiral);
         sb.AppendFormat("Accuracy Epsilon                : {0}\n", AccuracyEpsilon);
         sb.AppendFormat("SelectedCorridorCodeExtraction  : {0}\n", SelectedCorridorCodeExtraction);
         sb.AppendFormat("IncludeAppliedAssemblyPoints    : {0}\n", IncludeAppliedAssemblyPoints);
         sb.AppendFormat("IncludeAppliedSubassemblyShapes : {0}\n", IncludeAppliedSubassemblyShapes);
         sb.AppendFormat("IncludeAppliedSubassemblyPoints : {0}\n", IncludeAppliedSubassemblyPoints);

         sb.AppendFormat("Use Global Offset               : {0}\n", UseGlobalOffset);
         if (UseGlobalOffset)
            sb.AppendFormat("Global Offset                   : {0}\n", GlobalOffset);

         // A null matcher, a null mask list and an empty mask list all print the same "not
         // included" line.
         if (Materials == null || Materials.Masks == null)
            sb.Append("Materials                       : not included\n");
         else if (Materials.Masks.Count == 0)
            sb.Append("Materials                       : not included\n");
         else
         {
            sb.Append("\n--- Included Materials ---\n");
            sb.AppendFormat("File : {0}\n", Materials.ConfigurationFile);
            foreach (MaterialMask mat in Materials.Masks)
            {
               // Prints mask, material id, U repeat, V repeat, then match type last; the comment
               // is left out, unlike in Write.
               sb.AppendFormat("{0}; {1}; {2}; {3}; {4}\n",
                               mat.Mask,
                               mat.Properties.MaterialId,
                               mat.Properties.UMapRepeat,
                               mat.Properties.VMapRepeat,
                               mat.MatchType);
            }
         }

         return sb.ToString();
      }

      #endregion
   }
}

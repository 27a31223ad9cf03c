/*
 * Reads site feature lines from the running AutoCAD Civil 3D drawing over COM late binding and
 * copies them into the CivSite model. Each public method calls Bind to get the application and
 * active document afresh. It then walks doc.Sites by index and matches drawing objects to model
 * objects by comparing handles converted with FromHexHandle against UniqueHandle values.
 * GetSiteFeaturelines fills the Featurelines lists that the site overload of Extract later
 * searches. Errors during the walk are rewrapped in CivilizerException, and both Extract overloads
 * set IsFailedExtraction before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.BELRETEC.Interop.UiLand;
using Autodesk.BELRETEC.Interop.Land;
using Autodesk.AutoCAD.Interop;
using Autodesk.CVE.Data.Civil;

namespace Autodesk.Civil.CivilView
{
    public class ComApi : CivItemEvents
    {
        /// <summary>
        /// Looked up with Marshal.GetActiveObject, which throws when no running instance is
        /// registered under this ProgID.
        /// </summary>
        const string AcadProgId = "AutoCAD.Application";
        /// <summary>
        /// Versioned ProgID resolved through the AutoCAD application, so it has to match the
        /// installed land application's registration.
        /// </summary>
        const string BelretecAppProgId = "BelretecXUiLand.BelretecApplication.11.0";
        /// <summary>
        /// Attaches to the running AutoCAD instance and its Civil 3D land application and active
        /// document; any failure, including the null checks below, surfaces as a wrapped
        /// ComLateBindingFailure.
        /// </summary>
        private static void Bind( out
            IAcadApplication acadApp,
            out IBelretecApplication belretecApp,
            out IBelretecDocument belretecDoc)
        {
            try
            {
                // The as cast yields null instead of throwing when the object lacks
                // IAcadApplication, and the check below turns that null into an exception.
                acadApp = Marshal.GetActiveObject(AcadProgId) as IAcadApplication;
                if (acadApp == null)
                {
                    throw new CivilizerException(
                        Localizer.Get("ExMsgFailedToGetAcadApp"),
                        CivilizerExceptionReason.ComLateBindingFailure);
                }
                belretecApp = acadApp.GetInterfaceObject(BelretecAppProgId) as IBelretecApplication;
                if (belretecApp == null)
                {
                    throw new CivilizerException(
                        Localizer.Get("ExMsgFailedToGetBelretecApp"),
                       CivilizerExceptionReason.ComLateBindingFailure);
                }
                belretecDoc = belretecApp.ActiveDocument as IBelretecDocument;
                if (belretecDoc == null)
                {
                    throw new CivilizerException(
                        Localizer.Get("ExMsgFailedToGetBelretecDoc"),
                        CivilizerExceptionReason.ComLateBindingFailure);
                }
            }
            catch (Exception ex)
            {
                // This catch also receives the CivilizerExceptions thrown above, so their specific
                // messages end up as the inner exception under the generic binding message.
                throw new CivilizerException(
                    Localizer.Get("ExMsgFailedToGetComBinding"),
                   ex, CivilizerExceptionReason.ComLateBindingFailure);
            }
        }

        public void GetSiteFeaturelines(ExportParameters parameters, IList<CivSite> existingSites)
        {
            // Empty input returns before Bind, so no COM connection is attempted and no events
            // fire.
            if (existingSites.Count == 0) { return; }

            IAcadApplication acad;
            IBelretecApplication app;
            IBelretecDocument doc;
            // Bind sits outside the try, so binding failures reach the caller without the
            // GetSiteFeatureLines wrapper.
            Bind(out acad, out app, out doc);

            // All drawing sites are resolved through the first site's root lookup table, so each
            // matching site must be registered in that one table.
            var lookupTable = existingSites[0].Root.Parameters.LookupTable;

            try
            {

                for (var i = 0; i < doc.Sites.Count; i++)
                {
                    var site = doc.Sites.Item(i);
                    int featureLineCount = site.FeatureLines.Count;
                    // Sites without feature lines are skipped before their handle is looked up, so
                    // they need not exist in the lookup table.
                    if (featureLineCount > 0)
                    {
                        string siteHandle = site.Handle.FromHexHandle();
                        CivSite civSite = lookupTable.GetByHandle(siteHandle) as CivSite;
                        // A drawing site with feature lines but no model entry aborts the whole
                        // walk, and the catch below rewraps this exception as well.
                        if (civSite == null)
                        {
                            throw new CivilizerException(
                                Localizer.Get("ExMsgUSRSiteInGetSiteFeaturelines"),
                                CivilizerExceptionReason.UnexpectedSearchResult);
                        }
                        // featureLineIndex rises in step with k, so the first feature line gets 0,
                        // the second 1, and so on.
                        int featureLineIndex = -1;
                        for (var k = 0; k < featureLineCount; k++)
                        {
                            featureLineIndex++;
                            var featureline = site.FeatureLines.Item(k);
                            CivSiteFeatureline civSiteFeature = featureline.CreateCivilizedObject(civSite, featureLineIndex, parameters);
                            // Each converted feature line is appended and then announced by its
                            // FullName, so listeners see items in drawing order.
                            civSite.Featurelines.Add(civSiteFeature);
                            OnItemFound(new CivItemFoundEventArgs(civSiteFeature.FullName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new CivilizerException("GetSiteFeatureLines", ex);
            }
        }
        public void Extract(ExportParameters parameters, CivSiteFeatureline featureLine)
        {
            IAcadApplication acad;
            IBelretecApplication app;
            IBelretecDocument doc;
            Bind(out acad, out app, out doc);

            // The model's parent site handle selects which drawing site is searched, and all other
            // sites are passed over.
            string siteParentHandle = featureLine.Parent.Head.UniqueHandle;
            try
            {
                for (var i = 0; i < doc.Sites.Count; i++)
                {
                    BelretecSite site = doc.Sites.Item(i);
                    int featureLineCount = site.FeatureLines.Count;
                    if (featureLineCount > 0)
                    {
                        string siteHandle = site.Handle.FromHexHandle();
                        if (siteParentHandle == siteHandle)
                        {
                            for (var k = 0; k < featureLineCount; k++)
                            {
                                BelretecLandFeatureLine drawingFeatureLine = site.FeatureLines.Item(k);
                                string handleAsValue = drawingFeatureLine.Handle.FromHexHandle();
                                // The loop keeps scanning after a match, so every drawing feature
                                // line carrying this handle is extracted.
                                if (featureLine.Head.UniqueHandle == handleAsValue)
                                {
                                    // The event fires before extraction with a value of 0, so
                                    // listeners hear of the item even if Extract then throws.
                                    OnExtraction(new CivItemExtractionEventArgs(featureLine.FullName, 0));
                                    drawingFeatureLine.Extract(featureLine, parameters);
                                    // This flag is set only after Extract returns; a throw leaves
                                    // it false, and the catch below marks the failure instead.
                                    featureLine.ExportFlags.IsExtracted = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Marks the item as failed for any error after binding; binding failures occur
                // before this block and leave the flag unset.
                featureLine.ExportFlags.IsFailedExtraction = true;
                throw new CivilizerException("Extract(CivilSiteFeatureline)", ex);
            }
        }
        public void Extract(ExportParameters parameters, CivSite site)
        {
            IAcadApplication acad;
            IBelretecApplication app;
            IBelretecDocument doc;
            Bind(out acad, out app, out doc);

            // All feature lines of one site are handled in a single pass over the drawing, rather
            // than one drawing walk per feature line as in the overload above.
            string siteHandle = site.Head.UniqueHandle;
            try
            {
                for (var i = 0; i < doc.Sites.Count; i++)
                {
                    BelretecSite belretecSite = doc.Sites.Item(i);
                    int featureLineCount = belretecSite.FeatureLines.Count;
                    if (featureLineCount > 0)
                    {
                        string belretecSiteHandle = belretecSite.Handle.FromHexHandle();
                        if (siteHandle == belretecSiteHandle)
                        {
                            for (var k = 0; k < featureLineCount; k++)
                            {
                                BelretecLandFeatureLine drawingFeatureLine = belretecSite.FeatureLines.Item(k);
                                string handleAsValue = drawingFeatureLine.Handle.FromHexHandle();
                                // Drawing feature lines absent from site.Featurelines are skipped,
                                // and FirstOrDefault takes the first model entry when handles
                                // repeat.
                                var found = site.Featurelines.FirstOrDefault(
                                    fl => fl.Head.UniqueHandle == handleAsValue);
                                if (found != null)
                                {
                                    OnExtraction(new CivItemExtractionEventArgs(found.FullName, 0));
                                    drawingFeatureLine.Extract(found, parameters);
                                    found.ExportFlags.IsExtracted = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is recorded on the site, not on the feature line being processed,
                // and feature lines handled earlier keep IsExtracted set.
                site.ExportFlags.IsFailedExtraction = true;
                throw new CivilizerException("Extract(CivilSite-HighPerf)", ex);
            }
        }
    }
}

/*
 * Holds one pipe segment of a civil pipe network: its catalogue text, the integer handles of its
 * start and end structures, geometry, hydraulic grade values and five enumerated settings. The
 * constructor and Clear reset every value through Initialize. Read and Write move the same fields
 * through a binary stream in one fixed order. After every item has been read, Reconstruct turns
 * the two stored handles into object references by looking them up in the root's lookup table.
 * ComputeBoundary and AsText derive a bounding box and a readable dump from the stored values.
 */
using System;
using System.IO;
using System.Linq;
using Ignytion.Math.Core;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
        /// <summary>
        /// A pipe item whose stored data and serialized layout sit on top of what CivItem already
        /// reads and writes; this class appends its own fields after the base record.
        /// </summary>
        public class CivPipe : CivItem
        {
            #region Properties

            public override CivItemType ItemType { get { return CivItemType.Pipe; } }
            public override string FullName { get { return Localizer.Get("RefNameFullCivilPipe"); } }
            public override string ShortName { get { return Localizer.Get("RefNameShortCivilPipe"); } }

            public String PartDescription { get; set; }
            public String PartSizeName { get; set; }
            public String PartSubType { get; set; }

            /// <summary>
            /// Handles of the structures at each end, kept as plain numbers so they survive
            /// serialization; 0 is the value after Initialize, and Reconstruct resolves them into
            /// StartStructure and EndStructure.
            /// </summary>
            public Int64 StartStructureHandle { get; set; }
            public Int64 EndStructureHandle { get; set; }

            public double Bearing { get; set; }
            public double Radius { get; set; }
            public double Slope { get; set; }

            public double InnerDiameterOrWidth { get; set; }
            public double InnerHeight { get; set; }
            public double OuterDiameterOrWidth { get; set; }
            public double OuterHeight { get; set; }
            public double MinimumCover { get; set; }
            public double MaximumCover { get; set; }

            public double Length2DCenterToCenter { get; set; }
            public double Length3DCenterToCenter { get; set; }
            public double Length2DToInsideEdge { get; set; }
            public double Length3DToInsideEdge { get; set; }

            /// <summary>
            /// End points of the pipe; ComputeBoundary builds its box from these two points alone.
            /// </summary>
            public Vec3D StartPoint { get; set; }
            public Vec3D EndPoint { get; set; }

            /// <summary>
            /// These five values are written to the stream as enum member names, so renaming a
            /// member changes what Read can parse.
            /// </summary>
            public CivHoldOnResizeType HoldOnResizeType { get; set; }
            public CivPipeSubEntityType SubEntityType { get; set; }
            public CivFlowDirectionType FlowDirection { get; set; }
            public CivFlowDirectionMethodType FlowDirectionMethod { get; set; }
            public CivSweptShapeType CrossSectionalShape { get; set; }
            public double EnergyGradeLineUp { get; set; }
            public double EnergyGradeLineDown { get; set; }
            public double HydraulicGradeLineUp { get; set; }
            public double HydraulicGradeLineDown { get; set; }

            /// <summary>
            /// Object links that are not serialized; they stay null until Reconstruct finds a
            /// matching structure, and InitializeReconstructedData sets them back to null.
            /// </summary>
            public CivPipeStructure StartStructure { get; set; }
            public CivPipeStructure EndStructure { get; set; }

            #endregion

            #region Constructor

            /// <summary>
            /// Every field gets a known default here, so a pipe created only to be filled by Read
            /// starts from the same state as one that was cleared.
            /// </summary>
            public CivPipe()
            {
                Initialize();
            }

            /// <summary>
            /// Private and not virtual, so the constructor calls this class's version and not an
            /// override; it resets this class's own fields first and calls base.Initialize last.
            /// </summary>
            private void Initialize()
            {
                PartDescription = null;
                PartSizeName = null;
                PartSubType = null;

                StartStructureHandle = 0;
                EndStructureHandle = 0;

                Bearing = 0;
                Radius = 0;
                Slope = 0;

                InnerDiameterOrWidth = 0;
                InnerHeight = 0;
                OuterDiameterOrWidth = 0;
                OuterHeight = 0;
                MinimumCover = 0;
                MaximumCover = 0;

                Length2DCenterToCenter = 0;
                Length3DCenterToCenter = 0;
                Length2DToInsideEdge = 0;
                Length3DToInsideEdge = 0;

                EnergyGradeLineUp = 0;
                EnergyGradeLineDown = 0;
                HydraulicGradeLineUp = 0;
                HydraulicGradeLineDown = 0;

                // Vec3D.Zero is the origin, so an unread pipe has both ends at (0,0,0).
                StartPoint = Vec3D.Zero;
                EndPoint = Vec3D.Zero;

                HoldOnResizeType = CivHoldOnResizeType.None;
                SubEntityType = CivPipeSubEntityType.None;
                FlowDirection = CivFlowDirectionType.None;
                FlowDirectionMethod = CivFlowDirectionMethodType.None;
                CrossSectionalShape = CivSweptShapeType.Undefined;

                // Resets the reconstructed links and the process data through the same helpers
                // that ClearReconstructedData and ClearProcessData use, so a new pipe and a
                // cleared one match.
                InitializeReconstructedData();
                InitializeProcessData();

                base.Initialize();
            }

            /// <summary>
            /// Clears only the links that Reconstruct builds; after this runs, Reconstruct must run
            /// again before StartStructure or EndStructure can be used.
            /// </summary>
            private void InitializeReconstructedData()
            {
                StartStructure = null;
                EndStructure = null;

                base.InitializeReconstructedData();
            }

            /// <summary>
            /// This class adds no process data of its own, so this only passes the reset on to the
            /// base class.
            /// </summary>
            private void InitializeProcessData()
            {
                base.InitializeProcessData();
            }

            #endregion

            #region Dispose

            /// <summary>
            /// The Disposed flag makes a second call do nothing; managed state is released only
            /// when disposing is true.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // false tells Clear to release data without setting defaults again, since
                        // the object is being thrown away.
                        Clear(false);
                    }

                    Disposed = true;
                }
            }

            #endregion

            #region Miscellaneous

            /// <summary>
            /// Reconstructed data and process data are cleared first, then the own fields are reset
            /// if asked, and the base class is cleared last. With initialize true, the
            /// reconstructed links are reset twice, once directly and once inside Initialize, which
            /// gives the same result.
            /// </summary>
            public override void Clear(bool initialize)
            {
                ClearReconstructedData(initialize);
                ClearProcessData(initialize);

                // With initialize false the stored field values stay as they were; only the Clear
                // calls above and below run.
                if (initialize)
                {
                    Initialize();
                }
                base.Clear(initialize);
            }

            /// <summary>
            /// Only resets the links when initialize is true; in both cases the base class gets the
            /// same request.
            /// </summary>
            public override void ClearReconstructedData(bool initialize)
            {
                if (initialize)
                {
                    InitializeReconstructedData();
                }

                base.ClearReconstructedData(initialize);
            }

            /// <summary>
            /// Same pattern as ClearReconstructedData, for data that exists only while processing.
            /// </summary>
            public override void ClearProcessData(bool initialize)
            {
                if (initialize)
                {
                    InitializeProcessData();
                }

                base.ClearProcessData(initialize);
            }

            #endregion

            #region Serialization

            /// <summary>
            /// Reads the fields in exactly the order Write emits them; any field added, removed or
            /// moved must change both methods in step, or every later value in the stream is read
            /// from the wrong bytes.
            /// </summary>
            public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
            {
                // The base record comes first in the stream, so it must be read before this
                // class's own fields.
                base.Read(br, parameters, parent);

                // Strings go through IoHelper, not BinaryReader.ReadString, so they must be read
                // the way IoHelper.Write stored them.
                PartDescription = IoHelper.ReadString(br);
                PartSizeName = IoHelper.ReadString(br);
                PartSubType = IoHelper.ReadString(br);

                // Each handle takes 8 bytes and each double after it takes 8 bytes, in the order
                // listed.
                StartStructureHandle = br.ReadInt64();
                EndStructureHandle = br.ReadInt64();

                Bearing = br.ReadDouble();
                Radius = br.ReadDouble();
                Slope = br.ReadDouble();

                InnerDiameterOrWidth = br.ReadDouble();
                InnerHeight = br.ReadDouble();
                OuterDiameterOrWidth = br.ReadDouble();
                OuterHeight = br.ReadDouble();
                MinimumCover = br.ReadDouble();
                MaximumCover = br.ReadDouble();

                Length2DCenterToCenter = br.ReadDouble();
                Length3DCenterToCenter = br.ReadDouble();
                Length2DToInsideEdge = br.ReadDouble();
                Length3DToInsideEdge = br.ReadDouble();

                EnergyGradeLineUp = br.ReadDouble();
                EnergyGradeLineDown = br.ReadDouble();
                HydraulicGradeLineUp = br.ReadDouble();
                HydraulicGradeLineDown = br.ReadDouble();

                // Points are read through IoHelper, so their byte layout is whatever
                // IoHelper.ReadVec3D expects.
                StartPoint = IoHelper.ReadVec3D(br);
                EndPoint = IoHelper.ReadVec3D(br);

                // Each enum is stored as its member name and parsed back by name. For example, the
                // text "Crown" gives CivHoldOnResizeType.Crown; a name that the enum does not
                // define makes Enum.Parse throw, and the rest of the record is not read.
                HoldOnResizeType = (CivHoldOnResizeType)Enum.Parse(typeof(CivHoldOnResizeType), IoHelper.ReadString(br));
                SubEntityType = (CivPipeSubEntityType)Enum.Parse(typeof(CivPipeSubEntityType), IoHelper.ReadString(br));
                FlowDirection = (CivFlowDirectionType)Enum.Parse(typeof(CivFlowDirectionType), IoHelper.ReadString(br));
                FlowDirectionMethod = (CivFlowDirectionMethodType)Enum.Parse(typeof(CivFlowDirectionMethodType), IoHelper.ReadString(br));
                CrossSectionalShape = (CivSweptShapeType)Enum.Parse(typeof(CivSweptShapeType), IoHelper.ReadString(br));
            }

            /// <summary>
            /// The mirror of Read: the base record first, then this class's fields in the same
            /// order.
            /// </summary>
            public override void Write(BinaryWriter bw)
            {
                // Must come first so the stream matches the order Read follows.
                base.Write(bw);

                IoHelper.Write(bw, PartDescription);
                IoHelper.Write(bw, PartSizeName);
                IoHelper.Write(bw, PartSubType);

                bw.Write(StartStructureHandle);
                bw.Write(EndStructureHandle);

                bw.Write(Bearing);
                bw.Write(Radius);
                bw.Write(Slope);

                bw.Write(InnerDiameterOrWidth);
                bw.Write(InnerHeight);
                bw.Write(OuterDiameterOrWidth);
                bw.Write(OuterHeight);
                bw.Write(MinimumCover);
                bw.Write(MaximumCover);

                bw.Write(Length2DCenterToCenter);
                bw.Write(Length3DCenterToCenter);
                bw.Write(Length2DToInsideEdge);
                bw.Write(Length3DToInsideEdge);

                bw.Write(EnergyGradeLineUp);
                bw.Write(EnergyGradeLineDown);
                bw.Write(HydraulicGradeLineUp);
                bw.Write(HydraulicGradeLineDown);

                IoHelper.Write(bw, StartPoint);
                IoHelper.Write(bw, EndPoint);

                // ToString on an enum gives its member name, which is the text Read hands to
                // Enum.Parse.
                IoHelper.Write(bw, HoldOnResizeType.ToString());
                IoHelper.Write(bw, SubEntityType.ToString());
                IoHelper.Write(bw, FlowDirection.ToString());
                IoHelper.Write(bw, FlowDirectionMethod.ToString());
                IoHelper.Write(bw, CrossSectionalShape.ToString());
            }

            #endregion

            #region Methods

            /// <summary>
            /// Replaces the stored Boundary with a new one that takes in the two end points, then
            /// returns that same object.
            /// </summary>
            public override Boundary ComputeBoundary()
            {
                // A fresh Boundary each time, so an earlier result does not carry over when the
                // points have changed.
                Boundary = new Boundary();
                Boundary.Apply(StartPoint);
                Boundary.Apply(EndPoint);
                return Boundary;
            }

            /// <summary>
            /// Builds a multi-line dump for inspection: the base text, a separator line, then one
            /// labelled line per value; the lines appear in a different order from the stream
            /// layout.
            /// </summary>
            public override string AsText()
            {
                var sb = new System.Text.StringBuilder();

                // The base text comes first so the common item data heads the output.
                sb.Append(base.AsText() + "\n--- Item Data ---\n");
                sb.AppendFormat("PartDescription        : {0}\n", PartDescription);
                sb.AppendFormat("PartSizeName           : {0}\n", PartSizeName);
                sb.AppendFormat("PartSubType            : {0}\n", PartSubType);

                // Shows the raw handles, not the resolved structures, so this works even before
                // Reconstruct has run.
                sb.AppendFormat("Structure ID Start/End : {0} / {1}\n", StartStructureHandle, EndStructureHandle);

                sb.AppendFormat("Cover Min/Max          : {0} / {1}\n", MinimumCover, MaximumCover);

                sb.AppendFormat("Length C2C 2D/3D       : {0} / {1}\n", Length2DCenterToCenter, Length3DCenterToCenter);
                sb.AppendFormat("Length 2IE 2D/3D       : {0} / {1}\n", Length2DToInsideEdge, Length3DToInsideEdge);
                sb.AppendFormat("Bearing                : {0}\n", Bearing);
                sb.AppendFormat("Radius                 : {0}\n", Radius);
                sb.AppendFormat("Slope                  : {0}\n", Slope);

                sb.AppendFormat("InnerHeight            : {0}\n", InnerHeight);
                sb.AppendFormat("OuterHeight            : {0}\n", OuterHeight);
                sb.AppendFormat("InnerDiameterOrWidth   : {0}\n", InnerDiameterOrWidth);
                sb.AppendFormat("OuterDiameterOrWidth   : {0}\n", OuterDiameterOrWidth);

                sb.AppendFormat("HoldOnResizeType       : {0}\n", HoldOnResizeType);
                sb.AppendFormat("SubEntityType          : {0}\n", SubEntityType);
                sb.AppendFormat("FlowDirection          : {0}\n", FlowDirection);
                sb.AppendFormat("FlowDirectionMethod    : {0}\n", FlowDirectionMethod);
                sb.AppendFormat("CrossSectionalShape    : {0}\n", CrossSectionalShape);

                sb.AppendFormat("EnergyGradeLineUp    : {0}\n", EnergyGradeLineUp);
                sb.AppendFormat("EnergyGradeLineDown    : {0}\n", EnergyGradeLineDown);
                sb.AppendFormat("HydraulicGradeLineUp    : {0}\n", HydraulicGradeLineUp);
                sb.AppendFormat("HydraulicGradeLineDown    : {0}\n", HydraulicGradeLineDown);

                sb.AppendFormat("StartPoint             : {0}\n", StartPoint);
                sb.AppendFormat("EndPoint               : {0}\n", EndPoint);
                return sb.ToString();
            }

            /// <summary>
            /// Resolves the two stored handles through Root.Parameters.LookupTable. It has to run
            /// after the items the handles refer to have been loaded and registered in that table,
            /// or the lookups find nothing.
            /// </summary>
            public void Reconstruct()
            {
                // The table is searched by the handle's decimal text, so a handle of 1234 is
                // looked up as "1234".
                CivItem start = Root.Parameters.LookupTable.GetByHandle(StartStructureHandle.ToString());
                if (start != null)
                {
                    // If the lookup finds nothing, the property keeps its earlier value. If it
                    // finds an item that is not a CivPipeStructure, the as cast sets the property
                    // to null.
                    StartStructure = start as CivPipeStructure;
                }
                CivItem end = Root.Parameters.LookupTable.GetByHandle(EndStructureHandle.ToString());
                if (end != null)
                {
                    EndStructure = end as CivPipeStructure;
                }
            }
            #endregion
        }

}

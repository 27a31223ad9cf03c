/*
 * Represents a pipe network that owns two lists, one of pipes and one of structures. Read builds
 * both lists from a binary stream, and Write emits them back in the same order, each list preceded
 * by its count. Clear and Dispose pass the reset down to every pipe and structure before emptying
 * the lists. ComputeBoundary puts the pipes' boxes and the structures' positions into one box.
 * AsVesper copies the network, field by field, into a VesperCivil3DPipeNetwork and turns each
 * enumerated value into a small integer code.
 */
#region Using Directives

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ignytion.Math.Geometry3D;
using Autodesk.CVE.Data.Vesper;
#endregion 
namespace Autodesk.CVE.Data.Civil
{
        #region Civil Pipe Network

        /// <summary>Represents a Civil 3D pipe network.</summary>
        public class CivPipeNetwork : CivItem
        {
            /// <summary>
            /// Pipes read into this network; they are created and added only by Read, but because
            /// the Pipes property hands out the list itself, callers can change it too.
            /// </summary>
            private readonly List<CivPipe> _pipes = new List<CivPipe>();
            /// <summary>
            /// Structures in the order they were read; Write and AsVesper keep that order.
            /// </summary>
            private readonly List<CivPipeStructure> _structures = new List<CivPipeStructure>();

            public override CivItemType ItemType { get { return CivItemType.PipeNetwork; } }
            /// <summary>
            /// The localized text is used as a format string with the network's Head.Name as its
            /// only argument.
            /// </summary>
            public override string FullName { get { return string.Format(Localizer.Get("RefNameFullCivilPipeNetwork"), Head.Name); } }
            public override string ShortName { get { return string.Format(Localizer.Get("RefNameShortCivilPipeNetwork"), Head.Name); } }
            /// <summary>
            /// Always true for a network.
            /// </summary>
            public override bool CanVisualize { get { return true; } }

            /// <summary>Gets CivilPipes associated with a specific CivilPipeNetwork.</summary>
            /// <returns>An IList of CivilPipes in the specified CivilPipeNetwork.</returns>
            public IList<CivPipe> Pipes
            {
                // Returns the live list, not a copy, so any change a caller makes shows up in the
                // network, in Write and in AsVesper.
                get { return _pipes; }
            }

            /// <summary>Gets CivilPipeStructures associated with a specific CivilPipeNetwork.</summary>
            /// <returns>An IList of CivilPipeStructures in the specified CivilPipeNetwork.</returns>
            public IList<CivPipeStructure> Structures
            {
                get { return _structures; }
            }

            #region Constructor

            /// <summary>Constructs a CIV pipe network.</summary>
            public CivPipeNetwork()
            {
                Initialize();
            }

            /// <summary>
            /// Like the pipe's Initialize, but the network has no fields of its own to reset; the
            /// lists are emptied in Clear, not here.
            /// </summary>
            private void Initialize()
            {
                InitializeReconstructedData();
                InitializeProcessData();

                base.Initialize();
            }

            /// <summary>
            /// No reconstructed data at this level, so this only passes the reset to the base
            /// class.
            /// </summary>
            private void InitializeReconstructedData()
            {
                base.InitializeReconstructedData();
            }

            private void InitializeProcessData()
            {
                base.InitializeProcessData();
            }

            #endregion

            #region Dispose

            /// <summary>
            /// Each part is disposed before Clear(false) empties the lists.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // The Disposed flag makes a repeated call do nothing.
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // Every owned pipe and structure is disposed here, before Clear(false)
                        // runs, because Clear removes them from the lists and nothing would be
                        // left to iterate.
                        foreach (CivPipe pipe in _pipes)
                        {
                            pipe.Dispose();
                        }

                        foreach (CivPipeStructure structure in _structures)
                        {
                            structure.Dispose();
                        }

                        // Empties both lists and the base state without setting defaults again.
                        Clear(false);
                    }

                    Disposed = true;
                }
            }

            #endregion

            #region Miscellaneous

            /// <summary>
            /// Clears every child first, then empties both lists, then clears this level's data and
            /// the base. After this call, Pipes and Structures are empty whatever initialize is.
            /// </summary>
            public override void Clear(bool initialize)
            {
                // Uses the children's parameterless Clear, so what is reset in each pipe and
                // structure is decided by that overload.
                foreach (CivPipe civPipe in _pipes)
                {
                    civPipe.Clear();
                }

                foreach (CivPipeStructure civPipeStructure in _structures)
                {
                    civPipeStructure.Clear();
                }

                // The lists are emptied after the children are cleared; doing it first would leave
                // nothing to iterate.
                _pipes.Clear();
                _structures.Clear();

                // Same order as in CivPipe.Clear: reconstructed data first, then process data.
                ClearReconstructedData(initialize);
                ClearProcessData(initialize);

                // Initialize does not refill the lists, so a network cleared with true still has
                // no pipes and no structures.
                if (initialize)
                {
                    Initialize();
                }

                base.Clear(initialize);
            }

            public override void ClearReconstructedData(bool initialize)
            {
                if (initialize)
                {
                    InitializeReconstructedData();
                }

                base.ClearReconstructedData(initialize);
            }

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
            /// The layout after the base record is an Int32 pipe count, that many pipe records, an
            /// Int32 structure count, then that many structure records. For example, 2 pipes and 1
            /// structure give: 2, pipe, pipe, 1, structure.
            /// </summary>
            public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
            {
                // The base record is read first, matching Write.
                base.Read(br, parameters, parent);

                // A count of 0 adds nothing. Records are added to the lists already held, so
                // reading into a network that still has items appends to them.
                int numPipes = br.ReadInt32();
                for (int i = 0; i < numPipes; i++)
                {
                    // Each pipe gets this network as its parent, which is passed on to the pipe's
                    // base Read.
                    CivPipe pipe = new CivPipe();
                    pipe.Read(br, parameters, this);
                    _pipes.Add(pipe);
                }
                // The structure count comes only after every pipe record, so a pipe record that
                // reads the wrong number of bytes throws off this count and everything after it.
                int numStructures = br.ReadInt32();
                for (int i = 0; i < numStructures; i++)
                {
                    CivPipeStructure structure = new CivPipeStructure();
                    structure.Read(br, parameters, this);
                    _structures.Add(structure);
                }
            }

            /// <summary>
            /// Mirrors Read: the base record, then each list behind its count.
            /// </summary>
            public override void Write(BinaryWriter bw)
            {
                base.Write(bw);
                // List Count is an int, so BinaryWriter writes 4 bytes, which is what ReadInt32
                // reads back.
                bw.Write(_pipes.Count);
                foreach (CivPipe pipe in _pipes)
                {
                    pipe.Write(bw);
                }

                // The structure count follows the last pipe record, in the position where Read
                // looks for it.
                bw.Write(_structures.Count);
                foreach (CivPipeStructure structure in _structures)
                {
                    structure.Write(bw);
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns null for a network with no pipes and no structures. Otherwise it builds one
            /// Boundary from the box of each pipe and from each structure's position.
            /// </summary>
            public override Boundary ComputeBoundary()
            {
                // The network is empty only when both lists are empty; one pipe or one structure
                // is enough to build a Boundary.
                if ((_pipes.Count == 0) && (_structures.Count == 0))
                {
                    Boundary = null;
                    return Boundary;
                }

                Boundary = new Boundary();
                foreach (CivPipe pipe in _pipes)
                {
                    // Calling pipe.ComputeBoundary also replaces the Boundary stored on that pipe.
                    Boundary.Apply(pipe.ComputeBoundary());
                }
                foreach (CivPipeStructure civPipeStructure in _structures)
                {
                    // Each structure adds only its Position point, not its size.
                    Boundary.Apply(civPipeStructure.Position);
                }
                return Boundary;
            }

            /// <summary>
            /// Summary text: the base dump followed by the two list counts.
            /// </summary>
            public override string AsText()
            {
                var sb = new StringBuilder();
                sb.Append(base.AsText() + "\n--- Item Data ---\n");
                sb.AppendFormat("# Pipes      : {0}\n", _pipes.Count);
                sb.AppendFormat("# Structures : {0}\n", _structures.Count);
                return sb.ToString();
            }

            /// <summary>Converts the Civil 3D Pipe Network into a Vesper Pipe Network</summary>
            /// <returns>VesperCivil3DPipeNetwork</returns>
            public VesperCivil3DPipeNetwork AsVesper()
            {
                // With no pipes this returns null, even when the network has structures, so
                // callers must handle a null result.
                if (_pipes.Count == 0)
                {
                    return null;
                }
                // Name, description and unique handle for the Vesper network come from this
                // network's Head.
                var vesperNetwork = new VesperCivil3DPipeNetwork(Head.Name,
                                                             Head.Description,
                                                             Head.UniqueHandle);
                // Structures are converted first, then pipes, each in list order.
                foreach (CivPipeStructure cs in _structures)
                {
                    VesperCivil3DPipeStructure vs = new VesperCivil3DPipeStructure();
                    // The new object is added to the Vesper list before its fields are set.
                    vesperNetwork.Structures.Add(vs);
                    vs.Position = cs.Position;
                    vs.Cover = cs.Cover;
                    vs.Frame = cs.Frame;
                    vs.Grate = cs.Grate;
                    vs.ConnectedPartCount = cs.ConnectedPartCount;
                    vs.ConnectedPipesCount = cs.ConnectedPipesCount;
                    // Handles become decimal text; for example, a PipeNetworkHandle of 42 becomes
                    // "42".
                    vs.NetworkId = cs.PipeNetworkHandle.ToString();
                    vs.NetworkName = cs.NetworkName;
                    vs.Name = cs.Head.Name;
                    vs.DisplayName = cs.Head.DisplayName;
                    vs.Material = cs.Material;
                    vs.PartDefId = cs.PartDefHandle.ToString();
                    vs.PartDescription = cs.PartDescription;
                    vs.PartSizeName = cs.PartSizeName;
                    vs.PartSubType = cs.PartSubType;
                    vs.Rotation = cs.Rotation;
                    vs.Height = cs.Height;
                    vs.FrameHeight = cs.FrameHeight;
                    vs.FrameDiameter = cs.FrameDiameter;
                    vs.WallThickness = cs.WallThickness;
                    vs.FloorThickness = cs.FloorThickness;
                    vs.ConeHeight = cs.ConeHeight;
                    vs.RimElevation = cs.RimElevation;
                    vs.RimToSumpHeight = cs.RimToSumpHeight;
                    vs.SumpDepth = cs.SumpDepth;
                    vs.SumpElevation = cs.SumpElevation;
                    vs.BarrelPipeClearance = cs.BarrelPipeClearance;
                    vs.DiameterOrWidth = cs.DiameterOrWidth;
                    vs.InnerDiameterOrWidth = cs.InnerDiameterOrWidth;
                    vs.Length = cs.Length;
                    vs.InnerLength = cs.InnerLength;
                    // Turns the bounding shape into a number: Undefined 0, Box 1, Cylinder 2,
                    // Sphere 3. A value not listed matches no case and leaves BoundingShape as the
                    // new object had it.
                    switch (cs.BoundingShape)
                    {
                        case CivBoundingShapeType.Undefined:
                            {
                                vs.BoundingShape = 0;
                                break;
                            }
                        case CivBoundingShapeType.Box:
                            {
                                vs.BoundingShape = 1;
                                break;
                            }
                        case CivBoundingShapeType.Cylinder:
                            {
                                vs.BoundingShape = 2;
                                break;
                            }
                        case CivBoundingShapeType.Sphere:
                            {
                                vs.BoundingShape = 3;
                                break;
                            }
                    }
                    // Part type codes 0 to 9, in the order of the cases below; for example,
                    // StructJunction becomes 7. A value with no case leaves PartType unassigned.
                    switch (cs.PartType)
                    {
                        case CivPartType.UndefinedPartType:
                            {
                                vs.PartType = 0;
                                break;
                            }
                        case CivPartType.Channel:
                            {
                                vs.PartType = 1;
                                break;
                            }
                        case CivPartType.Conduit:
                            {
                                vs.PartType = 2;
                                break;
                            }
                        case CivPartType.Pipe:
                            {
                                vs.PartType = 3;
                                break;
                            }
                        case CivPartType.StructEquipment:
                            {
                                vs.PartType = 4;
                                break;
                            }
                        case CivPartType.StructGeneral:
                            {
                                vs.PartType = 5;
                                break;
                            }
                        case CivPartType.StructInletOutlet:
                            {
                                vs.PartType = 6;
                                break;
                            }
                        case CivPartType.StructJunction:
                            {
                                vs.PartType = 7;
                                break;
                            }
                        case CivPartType.StructNull:
                            {
                                vs.PartType = 8;
                                break;
                            }
                        case CivPartType.Wire:
                            {
                                vs.PartType = 9;
                                break;
                            }
                    }
                }
                // Each pipe becomes one VesperCivil3DPipe. The structure links are passed on as
                // handle text, not as the StartStructure and EndStructure objects.
                foreach (CivPipe cp in _pipes)
                {
                    VesperCivil3DPipe vp = new VesperCivil3DPipe();
                    vesperNetwork.Pipes.Add(vp);
                    vp.StartPoint = cp.StartPoint;
                    vp.EndPoint = cp.EndPoint;
                    vp.Name = cp.Head.Name;
                    vp.DisplayName = cp.Head.DisplayName;
                    vp.Description = cp.Head.Description;
                    vp.PartDescription = cp.PartDescription;
                    vp.PartSizeName = cp.PartSizeName;
                    vp.PartSubType = cp.PartSubType;
                    // Handles become decimal text here as well, so they can be matched against the
                    // structures' own handle text.
                    vp.StartStructureHandle = cp.StartStructureHandle.ToString();
                    vp.EndStructureHandle = cp.EndStructureHandle.ToString();
                    vp.Bearing = cp.Bearing;
                    vp.Radius = cp.Radius;
                    vp.Slope = cp.Slope;
                    vp.InnerDiameterOrWidth = cp.InnerDiameterOrWidth;
                    vp.InnerHeight = cp.InnerHeight;
                    vp.OuterDiameterOrWidth = cp.OuterDiameterOrWidth;
                    vp.OuterHeight = cp.OuterHeight;
                    vp.MinimumCover = cp.MinimumCover;
                    vp.MaximumCover = cp.MaximumCover;
                    vp.Length2DCenterToCenter = cp.Length2DCenterToCenter;
                    vp.Length3DCenterToCenter = cp.Length3DCenterToCenter;
                    vp.Length2DToInsideEdge = cp.Length2DToInsideEdge;
                    vp.Length3DToInsideEdge = cp.Length3DToInsideEdge;
                    // Centerline 0, Crown 1, Invert 2. None has no case, so a pipe still at its
                    // default leaves HORType as the new object had it.
                    switch (cp.HoldOnResizeType)
                    {
                        case CivHoldOnResizeType.Centerline:
                            {
                                vp.HORType = 0;
                                break;
                            }
                        case CivHoldOnResizeType.Crown:
                            {
                                vp.HORType = 1;
                                break;
                            }
                        case CivHoldOnResizeType.Invert:
                            {
                                vp.HORType = 2;
                                break;
                            }
                    }
                    // Curved 0, Flex 1, Segmented 2, Straight 3. None, the default after
                    // Initialize, matches no case.
                    switch (cp.SubEntityType)
                    {
                        case CivPipeSubEntityType.Curved:
                            {
                                vp.PSEType = 0;
                                break;
                            }
                        case CivPipeSubEntityType.Flex:
                            {
                                vp.PSEType = 1;
                                break;
                            }
                        case CivPipeSubEntityType.Segmented:
                            {
                                vp.PSEType = 2;
                                break;
                            }
                        case CivPipeSubEntityType.Straight:
                            {
                                vp.PSEType = 3;
                                break;
                            }
                    }
                    // Bidirectional 0, EndToStart 1, StartToEnd 2; the enum value None is not
                    // mapped.
                    switch (cp.FlowDirection)
                    {
                        case CivFlowDirectionType.Bidirectional:
                            {
                                vp.FlowDirection = 0;
                                break;
                            }
                        case CivFlowDirectionType.EndToStart:
                            {
                                vp.FlowDirection = 1;
                                break;
                            }
                        case CivFlowDirectionType.StartToEnd:
                            {
                                vp.FlowDirection = 2;
                                break;
                            }
                    }
                    // The method codes differ from the direction codes above: BySlope takes 1
                    // here, so EndToStart becomes 2, not 1.
                    switch (cp.FlowDirectionMethod)
                    {
                        case CivFlowDirectionMethodType.Bidirectional:
                            {
                                vp.FlowDirectionMethod = 0;
                                break;
                            }
                        case CivFlowDirectionMethodType.BySlope:
                            {
                                vp.FlowDirectionMethod = 1;
                                break;
                            }
                        case CivFlowDirectionMethodType.EndToStart:
                            {
                                vp.FlowDirectionMethod = 2;
                                break;
                            }
                        case CivFlowDirectionMethodType.StartToEnd:
                            {
                                vp.FlowDirectionMethod = 3;
                                break;
                            }
                    }
                    // Shape codes 0 to 7; for example, Circular becomes 2 and Rectangular becomes
                    // 7. Undefined, the default after Initialize, maps to 0.
                    switch (cp.CrossSectionalShape)
                    {
                        case CivSweptShapeType.Undefined:
                            {
                                vp.CrossSectionalShape = 0;
                                break;
                            }
                        case CivSweptShapeType.Arched:
                            {
                                vp.CrossSectionalShape = 1;
                                break;
                            }
                        case CivSweptShapeType.Circular:
                            {
                                vp.CrossSectionalShape = 2;
                                break;
                            }
                        case CivSweptShapeType.CustomShape:
                            {
                                vp.CrossSectionalShape = 3;
                                break;
                            }
                        case CivSweptShapeType.EggShaped:
                            {
                                vp.CrossSectionalShape = 4;
                                break;
                            }
                        case CivSweptShapeType.Elliptical:
                            {
                                vp.CrossSectionalShape = 5;
                                break;
                            }
                        case CivSweptShapeType.HorizontalElliptical:
                            {
                                vp.CrossSectionalShape = 6;
                                break;
                            }
                        case CivSweptShapeType.Rectangular:
                            {
                                vp.CrossSectionalShape = 7;
                                break;
                            }
                    }
                }
                // The grade line values and the reconstructed structure links are not copied into
                // the Vesper pipes.
                return vesperNetwork;
            }

            #endregion
        }

        #endregion

}

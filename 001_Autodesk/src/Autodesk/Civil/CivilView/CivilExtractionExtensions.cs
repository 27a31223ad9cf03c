/*
 * Converts Civil 3D database objects, and a parallel set of LN interop objects, into CV export
 * objects through extension methods named CreateCivilizedObject and Extract. CreateCivilizedObject
 * fills the shared header (name, handle text, a fresh GUID key, index, parent, the shared
 * ExportParameters) and often a Boundary. Where an Extract exists, it appends the heavier geometry
 * to that same CV object, so callers create first and extract second. ExportParameters is the only
 * shared state: its global offset is added to X and Y but never to Z, and its LookupTable collects
 * corridor feature-line objects. The corridor methods call one another down the baseline,
 * feature-line collection, feature-line and calculated-link trees.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Ignytion.Math.Core;
using Ignytion.Math.Geometry3D;
using System;
using Autodesk.Civil;
using LN = Autodesk.BELRETEC.Interop.Land;
using UI = Autodesk.BELRETEC.Interop.UiLand;
using CV = Autodesk.CVE.Data.Civil;
using ACAD = Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// Declares no fields. Every method reads only its source object and arguments, and writes only
    /// to the CV object it builds or receives and to parameters.LookupTable.
    /// </summary>
    public static class CivilExtractionExtensions
    {
        #region LandDesktop
        #region Point Group

        /// <summary>
        /// Builds a point-group header and a Boundary over the group's COGO points in their raw
        /// drawing coordinates, without the global offset. When anything in the point lookup
        /// throws, it returns null rather than a partly filled object.
        /// </summary>
        public static CV.CivPointGroup CreateCivilizedObject(this PointGroup obj, CivilDocument doc, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivPointGroup civObj = new CV.CivPointGroup();
            civObj.Head.Name = obj.Name;
            // Description is read in its own try, so a throwing getter leaves the description at
            // its default and the rest of the header is still filled.
            try { civObj.Head.Description = obj.Description; }
            catch (Exception) { }
            // Handle.Value is the 64-bit handle number written as decimal text, so a handle of hex
            // 2A is stored as "42".
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            // A new GUID is made on every call, so two calls for the same source object give
            // different keys. The stable link back to the drawing is UniqueHandle.
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;
            civObj.IsOutOfDate = obj.IsOutOfDate;
            // The Boundary starts empty and is stored even if the group has no points or none of
            // them resolve.
            Boundary bound = new Boundary();
            try
            {
                // Any exception from here on, including one from GetPointNumbers itself, makes the
                // whole method return null.
                uint[] pointNumbers = obj.GetPointNumbers();
                if (pointNumbers != null)
                {
                    foreach (uint pointNumber in pointNumbers)
                    {
                        // Each number is resolved through the document's COGO point collection.
                        // ObjectId.GetObject works through the database's top transaction, so the
                        // caller must have one open.
                        ObjectId pointId = doc.CogoPoints.GetPointByPointNumber(pointNumber);
                        // The as-cast turns anything that is not a CogoPoint into null. The check
                        // below then skips it, so such a number contributes no location to the
                        // Boundary.
                        CogoPoint point = pointId.GetObject(OpenMode.ForRead) as CogoPoint;
                        if (point != null)
                        {
                            bound.Apply(point.Location.X, point.Location.Y, point.Location.Z);
                        }
                    }
                }
                civObj.Boundary = bound;
            }
            catch { return null; }
            return civObj;
        }

        /// <summary>
        /// Appends one CV.CivPoint for each resolvable point number, in the order GetPointNumbers
        /// returns them. It returns false only when that array is null. An empty array, or one
        /// whose numbers all fail to resolve, still returns true with nothing added. No exception
        /// is caught here, unlike in CreateCivilizedObject.
        /// </summary>
        public static bool Extract(this PointGroup obj, CivilDocument doc, CV.CivPointGroup civObj, CV.ExportParameters parameters)
        {
            uint[] pointNumbers = obj.GetPointNumbers();
            if (pointNumbers == null)
            {
                return false;
            }
            foreach (var pointNumber in pointNumbers)
            {
                ObjectId pointId = doc.CogoPoints.GetPointByPointNumber(pointNumber);
                CogoPoint point = pointId.GetObject(OpenMode.ForRead) as CogoPoint;
                if (point != null)
                {
                    double x = point.Location.X;
                    double y = point.Location.Y;
                    double z = point.Location.Z;

                    // Only X and Y are shifted and Z is kept. With a global offset of (-1000,
                    // -2000), a point at (1000.5, 2000.25, 35) is stored as (0.5, 0.25, 35).
                    if (parameters.UseGlobalOffset)
                    {
                        x += parameters.GlobalOffset.X;
                        y += parameters.GlobalOffset.Y;
                    }
                    // PointNumber is unsigned. In an unchecked context the int cast wraps numbers
                    // above int.MaxValue to negatives, so 4294967295 becomes -1.
                    civObj.Points.Add(new CV.CivPoint(point.PointName
                        , point.RawDescription
                        , (int)point.PointNumber
                        , point.MarkerRotation
                        , new Vec3D(x, y, z)));
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the same header and bounds as the Civil overload, but reads from the LN point
        /// group and document. Handle text comes from FromHexHandle. Bounds use raw Easting,
        /// Northing and Elevation, and any exception in the lookup returns null.
        /// </summary>
        public static CV.CivPointGroup CreateCivilizedObject(this LN.IBelretecPointGroup obj, UI.IBelretecDocument doc, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivPointGroup civObj = new CV.CivPointGroup();
            civObj.Head.Name = obj.Name;
            civObj.Head.Description = obj.Description;
            civObj.Head.UniqueHandle = obj.Handle.FromHexHandle();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            Boundary bound = new Boundary();
            // The as-cast gives null whenever Points is not an int[]. In that case the loop is
            // skipped and an empty Boundary is stored.
            int[] pointNumbers = obj.Points as int[];
            try
            {
                if (pointNumbers != null)
                {
                    for (int i = 0; i < pointNumbers.Length; i++)
                    {
                        // Find is called once for each number, in array order. A null result adds
                        // nothing to the bounds.
                        LN.IBelretecPoint point = doc.Points.Find(pointNumbers[i]);
                        if (point != null)
                        {
                            bound.Apply(point.Easting, point.Northing, point.Elevation);
                        }
                    }
                }
                civObj.Boundary = bound;
            }
            catch { return null; }
            return civObj;
        }

        /// <summary>
        /// Appends a CV.CivPoint for each point that Find resolves. It returns false only when
        /// Points is not an int[], and that includes a null Points.
        /// </summary>
        public static bool Extract(this LN.IBelretecPointGroup obj, UI.IBelretecDocument doc, CV.CivPointGroup civObj, CV.ExportParameters parameters)
        {
            int[] pointNumbers = obj.Points as int[];
            if (pointNumbers == null)
            {
                return false;
            }
            for (var i = 0; i < pointNumbers.Length; i++)
            {
                LN.IBelretecPoint point = doc.Points.Find(pointNumbers[i]);
                if (point != null)
                {
                    // Easting and Northing become X and Y, and only these two receive the offset.
                    // Elevation goes into Z unchanged.
                    double x = point.Easting;
                    double y = point.Northing;
                    if (parameters.UseGlobalOffset)
                    {
                        x += parameters.GlobalOffset.X;
                        y += parameters.GlobalOffset.Y;
                    }

                    civObj.Points.Add(new CV.CivPoint(point.Name
                        , point.RawDescription
                        , point.Number
                        , point.Rotation
                        , new Vec3D(x, y, point.Elevation)));
                }
            }
            return true;
        }
        #endregion
        #region Surface

        /// <summary>
        /// Builds only a header, with no Boundary, for an LN surface. Material and style name are
        /// filled later by Extract.
        /// </summary>
        public static CV.CivSurface CreateCivilizedObject(this LN.IBelretecSurface obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivSurface civObj = new CV.CivSurface();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.FromHexHandle();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;
            return civObj;
        }

        /// <summary>
        /// Copies Material and StyleName onto a CivSurface built earlier. It always returns true.
        /// </summary>
        public static bool Extract(this LN.IBelretecSurface obj, CV.CivSurface civObj)
        {
            civObj.Material = obj.Material;
            civObj.StyleName = obj.StyleName;
            return true;
        }

        /// <summary>
        /// Builds the Civil-surface header. Besides the fields the LN overload fills, it copies
        /// IsOutOfDate and writes the handle as decimal Handle.Value text.
        /// </summary>
        public static CV.CivSurface CreateCivilizedObject(this Autodesk.Civil.DatabaseServices.Surface obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivSurface civObj = new CV.CivSurface();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;
            civObj.IsOutOfDate = obj.IsOutOfDate;
            return civObj;
        }

        /// <summary>
        /// Carries the same payload as the LN Extract, Material and StyleName, and always returns
        /// true.
        /// </summary>
        public static bool Extract(this Autodesk.Civil.DatabaseServices.Surface obj, CV.CivSurface civObj)
        {
            civObj.Material = obj.Material;
            civObj.StyleName = obj.StyleName;
            return true;
        }
        #endregion
        #region Site

        /// <summary>
        /// Besides the header, records the handle numbers of the site's alignments and parcels, in
        /// the order the id collections list them. An empty collection adds nothing.
        /// </summary>
        public static CV.CivSite CreateCivilizedObject(this Site obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivSite civObj = new CV.CivSite();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            var aligns = obj.GetAlignmentIds();
            for (var i = 0; i < aligns.Count; i++)
            {
                // Handles are stored as numbers here, not as text like Head.UniqueHandle.
                civObj.AlignmentHandles.Add(aligns[i].Handle.Value);
            }
            var parcels = obj.GetParcelIds();
            for (var i = 0; i < parcels.Count; i++)
            {
                civObj.ParcelHandles.Add(parcels[i].Handle.Value);
            }
            return civObj;
        }


        /// <summary>
        /// Builds a feature-line header and a Boundary from the LN bounding box. The box corners
        /// are raw coordinates, without the global offset.
        /// </summary>
        public static CV.CivSiteFeatureline CreateCivilizedObject(this LN.IBelretecLandFeatureLine obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivSiteFeatureline civObj = new CV.CivSiteFeatureline();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.FromHexHandle();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            try
            {
                object low, high;
                // The corners come back as object out values. Each is cast to double[], and its
                // first three entries are read as X, Y and Z.
                obj.GetBoundingBox(out low, out high);
                var boundary = new Boundary();
                var lowCorner = (double[])low;
                boundary.Apply(lowCorner[0], lowCorner[1], lowCorner[2]);
                var highCorner = (double[])high;
                boundary.Apply(highCorner[0], highCorner[1], highCorner[2]);
                civObj.Boundary = boundary;
            }
            catch (Exception)
            {
                // Any failure gives a null Boundary instead of aborting the header. That covers a
                // throwing GetBoundingBox, a cast that does not fit, or an array shorter than
                // three.
                civObj.Boundary = null;
            }

            return civObj;
        }

        /// <summary>
        /// Copies summary statistics, then the vertex list. The minimum values come from the
        /// MiniElevation and MiniGrade members.
        /// </summary>
        public static bool Extract(this LN.IBelretecLandFeatureLine obj, CV.CivSiteFeatureline civObj, CV.ExportParameters parameters)
        {
            civObj.ElevationPointsCount = obj.ElevationPointsCount;
            civObj.PiPointsCount = obj.PIPointsCount;
            civObj.Length2D = obj.Length2D;
            civObj.Length3D = obj.Length3D;
            civObj.MaxElevation = obj.MaxElevation;
            civObj.MinElevation = obj.MiniElevation;
            civObj.MaxGrade = obj.MaxGrade;
            civObj.MinGrade = obj.MiniGrade;

            // Points of every type are requested as one flat double array. A null result passes
            // the cast and leaves Points empty, while any other value that is not a double[]
            // throws an InvalidCastException here.
            var coordinates = (double[])obj.GetPoints(LN.BelretecLandFeatureLinePointType.belretecLandFeatureLinePointAll);
            if (coordinates != null)
            {
                if (parameters.UseGlobalOffset)
                {
                    var xOffset = parameters.GlobalOffset.X;
                    var yOffset = parameters.GlobalOffset.Y;
                    // Each vertex takes three consecutive doubles (X, Y, Z) in the flat array, so
                    // the index steps by 3. For example, six values give two points:
                    // (coordinates[0], coordinates[1], coordinates[2]) and (coordinates[3],
                    // coordinates[4], coordinates[5]). A length that is not a multiple of 3 would
                    // read past the end.
                    for (var i = 0; i < coordinates.Length; i += 3)
                    {
                        civObj.Points.Add(new Vec3D(coordinates[i] + xOffset, coordinates[i + 1] + yOffset, coordinates[i + 2]));
                    }
                }
                else
                {
                    // Walks the array the same way, three values per vertex, without shifting X
                    // and Y.
                    for (var i = 0; i < coordinates.Length; i += 3)
                    {
                        civObj.Points.Add(new Vec3D(coordinates[i], coordinates[i + 1], coordinates[i + 2]));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A sample-line group carries only its index and its three name strings. No parent or
        /// parameters are attached.
        /// </summary>
        public static CV.CivSamplelineGroup CreateCivilizedObject(this SampleLineGroup obj, int index)
        {
            return new CV.CivSamplelineGroup(index, obj.Name, obj.DisplayName, obj.Description);
        }
        /// <summary>
        /// Copies vertices in collection order, shifting X and Y when the global offset is on.
        /// Station passes through the constructor unchanged, because it is a distance along the
        /// alignment rather than a drawing coordinate.
        /// </summary>
        public static CV.CivSampleline CreateCivilizedObject(this SampleLine obj, int index, CV.ExportParameters parameters)
        {
            CV.CivSampleline civObj = new CV.CivSampleline(index, obj.Name, obj.DisplayName, obj.Description, obj.Station);
            if (parameters.UseGlobalOffset)
            {
                double xOffset = parameters.GlobalOffset.X;
                double yOffset = parameters.GlobalOffset.Y;
                foreach (SampleLineVertex item in obj.Vertices)
                {
                    civObj.Vertices.Add(new Vec3D(item.Location.X + xOffset, item.Location.Y + yOffset, item.Location.Z));
                }
            }
            else
            {
                foreach (SampleLineVertex item in obj.Vertices)
                {
                    civObj.Vertices.Add(new Vec3D(item.Location.X, item.Location.Y, item.Location.Z));
                }
            }
            return civObj;
        }
        #endregion
        #endregion
        #region PipeNetwork

        /// <summary>
        /// Builds the pipe-network header plus a Boundary fed with the Bounds extents. The
        /// coordinates are raw, without the global offset.
        /// </summary>
        public static CV.CivPipeNetwork CreateCivilizedObject(this Network obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivPipeNetwork civObj = new CV.CivPipeNetwork();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            var bounds = obj.Bounds;
            // Bounds is nullable. When it has no value, civObj.Boundary keeps whatever the
            // CivPipeNetwork constructor set.
            if (bounds.HasValue)
            {
                var boundary = new Boundary();
                boundary.Apply(bounds.Value.MinPoint.X, bounds.Value.MinPoint.Y, bounds.Value.MinPoint.Z);
                boundary.Apply(bounds.Value.MaxPoint.X, bounds.Value.MaxPoint.Y, bounds.Value.MaxPoint.Z);
                civObj.Boundary = boundary;
            }

            return civObj;
        }

        /// <summary>
        /// The caller supplies uniqueHandle, so this method never reads obj.Handle. Sizing, cover,
        /// length and grade-line values are copied directly, and the enum-like members go through
        /// Civilize().
        /// </summary>
        public static CV.CivPipe CreateCivilizedObject(this Pipe obj, CV.CivItem parent, int index, string uniqueHandle, CV.ExportParameters parameters)
        {
            CV.CivPipe civObj = new CV.CivPipe();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = uniqueHandle;
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.PartDescription = obj.PartDescription;
            civObj.PartSizeName = obj.PartSizeName;
            civObj.PartSubType = obj.PartSubType;
            // The start and end structures are kept as handle numbers, not as CV objects.
            civObj.StartStructureHandle = obj.StartStructureId.Handle.Value;
            civObj.EndStructureHandle = obj.EndStructureId.Handle.Value;
            civObj.Bearing = obj.Bearing;
            civObj.Radius = obj.Radius;
            civObj.Slope = obj.Slope;
            civObj.InnerDiameterOrWidth = obj.InnerDiameterOrWidth;
            civObj.InnerHeight = obj.InnerHeight;
            civObj.OuterDiameterOrWidth = obj.OuterDiameterOrWidth;
            civObj.OuterHeight = obj.OuterHeight;
            civObj.MinimumCover = obj.MinimumCover;
            civObj.MaximumCover = obj.MaximumCover;
            civObj.Length2DCenterToCenter = obj.Length2DCenterToCenter;
            civObj.Length3DCenterToCenter = obj.Length3DCenterToCenter;
            civObj.Length2DToInsideEdge = obj.Length2DToInsideEdge;
            civObj.Length3DToInsideEdge = obj.Length3DToInsideEdge;
            civObj.HoldOnResizeType = obj.HoldOnResizeType.Civilize();
            civObj.SubEntityType = obj.SubEntityType.Civilize();
            civObj.FlowDirection = obj.FlowDirection.Civilize();
            civObj.FlowDirectionMethod = obj.FlowDirectionMethod.Civilize();
            civObj.CrossSectionalShape = obj.CrossSectionalShape.Civilize();
            civObj.EnergyGradeLineUp = obj.EnergyGradeLineUp;
            civObj.EnergyGradeLineDown = obj.EnergyGradeLineDown;
            civObj.HydraulicGradeLineUp = obj.HydraulicGradeLineUp;
            civObj.HydraulicGradeLineDown = obj.HydraulicGradeLineDown;

            // Start and end points get the same X/Y shift as other geometry, and Z stays as
            // stored. For example, with offset (10, 20), a start at (5, 5, 100) becomes (15, 25,
            // 100).
            if (parameters.UseGlobalOffset)
            {
                var xOffset = parameters.GlobalOffset.X;
                var yOffset = parameters.GlobalOffset.Y;

                civObj.StartPoint = new Vec3D(obj.StartPoint.X + xOffset, obj.StartPoint.Y + yOffset, obj.StartPoint.Z);
                civObj.EndPoint = new Vec3D(obj.EndPoint.X + xOffset, obj.EndPoint.Y + yOffset, obj.EndPoint.Z);
            }
            else
            {
                civObj.StartPoint = new Vec3D(obj.StartPoint.X, obj.StartPoint.Y, obj.StartPoint.Z);
                civObj.EndPoint = new Vec3D(obj.EndPoint.X, obj.EndPoint.Y, obj.EndPoint.Z);
            }
            return civObj;
        }

        /// <summary>
        /// Reads only a few things unguarded: key, index, parent, parameters, handle, bounding
        /// shape and position. Every other property sits in its own try, so a throwing getter
        /// leaves just that field at its default and extraction goes on with the next one.
        /// </summary>
        public static CV.CivPipeStructure CreateCivilizedObject(this Structure obj, CV.CivItem parent, int index, string uniqueHandle, CV.ExportParameters parameters)
        {
            CV.CivPipeStructure civObj = new CV.CivPipeStructure();
            civObj.Head.UniqueHandle = uniqueHandle;
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.BoundingShape = obj.BoundingShape.Civilize();
            // Position takes the X/Y global offset, just as the pipe end points do.
            if (parameters.UseGlobalOffset)
            {
                civObj.Position = new Vec3D(
                    obj.Position.X + parameters.GlobalOffset.X,
                    obj.Position.Y + parameters.GlobalOffset.Y,
                    obj.Position.Z);
            }
            else
            {
                civObj.Position = new Vec3D(obj.Position.X, obj.Position.Y, obj.Position.Z);
            }
            // Name, DisplayName, Description and Layer are guarded too, so a structure header can
            // come back with default strings while its geometry is filled.
            try { civObj.Head.Name = obj.Name; }
            catch (Exception) { }

            try { civObj.Head.DisplayName = obj.DisplayName; }
            catch (Exception) { }

            try { civObj.Head.Description = obj.Description; }
            catch (Exception) { }

            try { civObj.Head.LayerName = obj.Layer; }
            catch (Exception) { }

            try { civObj.Cover = obj.Cover; }
            catch (Exception) { }

            try { civObj.Frame = obj.Frame; }
            catch (Exception) { }

            try { civObj.Grate = obj.Grate; }
            catch (Exception) { }

            try { civObj.ConnectedPartCount = obj.ConnectedPartCount; }
            catch (Exception) { }

            try { civObj.ConnectedPipesCount = obj.ConnectedPipesCount; }
            catch (Exception) { }

            // The owning network is stored as a handle number. If NetworkId throws, the field
            // stays at its default.
            try { civObj.PipeNetworkHandle = obj.NetworkId.Handle.Value; }
            catch (Exception) { }

            try { civObj.NetworkName = obj.NetworkName; }
            catch (Exception) { }

            try { civObj.Material = obj.Material; }
            catch (Exception) { }

            // PartDefHandle is filled as a number from the structure's own Handle.Value, while
            // Head.UniqueHandle holds the string the caller passed in.
            try { civObj.PartDefHandle = obj.Handle.Value; }
            catch (Exception) { }

            try { civObj.PartDescription = obj.PartDescription; }
            catch (Exception) { }

            try { civObj.PartSizeName = obj.PartSizeName; }
            catch (Exception) { }

            try { civObj.PartSubType = obj.PartSubType; }
            catch (Exception) { }

            try { civObj.Rotation = obj.Rotation; }
            catch (Exception) { }

            try { civObj.Height = obj.Height; }
            catch (Exception) { }

            try { civObj.FrameHeight = obj.FrameHeight; }
            catch (Exception) { }

            try { civObj.FrameDiameter = obj.FrameDiameter; }
            catch (Exception) { }

            try { civObj.WallThickness = obj.WallThickness; }
            catch (Exception) { }

            try { civObj.FloorThickness = obj.FloorThickness; }
            catch (Exception) { }

            try { civObj.ConeHeight = obj.ConeHeight; }
            catch (Exception) { }

            try { civObj.RimElevation = obj.RimElevation; }
            catch (Exception) { }

            try { civObj.RimToSumpHeight = obj.RimToSumpHeight; }
            catch (Exception) { }

            try { civObj.SumpDepth = obj.SumpDepth; }
            catch (Exception) { }

            try { civObj.SumpElevation = obj.SumpElevation; }
            catch (Exception) { }

            try { civObj.BarrelPipeClearance = obj.BarrelPipeClearance; }
            catch (Exception) { }

            try { civObj.DiameterOrWidth = obj.DiameterOrWidth; }
            catch (Exception) { }

            try { civObj.InnerDiameterOrWidth = obj.InnerDiameterOrWidth; }
            catch (Exception) { }

            try { civObj.Length = obj.Length; }
            catch (Exception) { }

            try { civObj.InnerLength = obj.InnerLength; }
            catch (Exception) { }

            try { civObj.PartType = obj.PartType.Civilize(); }
            catch (Exception) { }

            return civObj;
        }
        #endregion
        #region Assembly

        /// <summary>
        /// Builds the assembly header plus its code-set style name. The offset baseline names are
        /// copied in enumeration order.
        /// </summary>
        public static CV.CivAssembly CreateCivilizedObject(this Autodesk.Civil.DatabaseServices.Assembly obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivAssembly civObj = new CV.CivAssembly();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.CodeSetStyleName = obj.CodeSetStyleName;

            var names = obj.GetOffsetBaselineNames();
            foreach (string name in names)
            {
                civObj.OffsetBaselineNames.Add(name);
            }

            return civObj;
        }
        #endregion

        #region Subassembly
        /// <summary>
        /// Builds the subassembly header with its hook and owner handles. For the four parameter
        /// collections, only their counts are stored, not the values.
        /// </summary>
        public static CV.CivSubassembly CreateCivilizedObject(this Subassembly obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivSubassembly civObj = new CV.CivSubassembly();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.SubassemblyHookToHandle = obj.SubassemblyHookTo.Handle.Value;
            civObj.HasParentAssembly = obj.HasParentAssembly;
            civObj.AssemblyHandle = obj.AssemblyId.Handle.Value;
            civObj.CodeSetStyleName = obj.CodeSetStyleName;
            civObj.IsDynamic = obj.IsDynamic;
            civObj.UseEmbeddedProject = obj.UseEmbeddedProject;
            civObj.DefaultLoopInLayoutMode = obj.DefaultLoopInLayoutMode;
            civObj.DefaultLoopOffsetInLayoutMode = obj.DefaultLoopOffsetInLayoutMode;
            civObj.GeometryGenerateMode = obj.GeometryGenerator.GeometryGenerateMode.Civilize();
            civObj.ParamsBoolCount = obj.ParamsBool.Count;
            civObj.ParamsDoubleCount = obj.ParamsDouble.Count;
            civObj.ParamsLongCount = obj.ParamsLong.Count;
            civObj.ParamsStringCount = obj.ParamsString.Count;

            // The generator names and offset data are guarded one by one, so one failing getter
            // does not lose the others.
            try { civObj.MacroOrClassName = obj.GeometryGenerator.MacroOrClassName; }
            catch (Exception) { }

            try { civObj.ProjectOrAssemblyName = obj.GeometryGenerator.ProjectOrAssemblyName; }
            catch (Exception) { }

            try { civObj.AttachedToOffsetAssembly = obj.AttachedToOffsetAssembly; }
            catch (Exception) { }

            try { civObj.OffsetToAssembly = new Vec2D(obj.OffsetToAssembly.X, obj.OffsetToAssembly.Y); }
            catch (Exception) { }

            // OffsetToBaseline is filled from OffsetToParentAssembly. Only X and Y are kept, in a
            // Vec2D.
            try { civObj.OffsetToBaseline = new Vec2D(obj.OffsetToParentAssembly.X, obj.OffsetToParentAssembly.Y); }
            catch (Exception) { }

            return civObj;
        }

        /// <summary>
        /// A link gets no name or handle. It is identified by its fresh key and its index under the
        /// parent, and its codes are copied entry by entry.
        /// </summary>
        public static CV.CivSubassemblyLink CreateCivilizedObject(this Link obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivSubassemblyLink civObj = new CV.CivSubassemblyLink();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.IsHidden = obj.IsHidden;
            // The code collection is read once into a local, so the same instance is counted,
            // indexed and then disposed after copying.
            var codes = obj.Codes;
            var count = codes.Count;
            for (int i = 0; i < count; i++)
            {
                civObj.Codes.Add(codes[i]);
            }
            codes.Dispose();
            return civObj;
        }

        /// <summary>
        /// Soe packs Station, Offset and Elevation into X, Y and Z. For example, station 120,
        /// offset -3.5 and elevation 0.2 give (120, -3.5, 0.2). No global offset applies, since
        /// these are not drawing coordinates.
        /// </summary>
        public static CV.CivSubassemblyPoint CreateCivilizedObject(this Autodesk.Civil.DatabaseServices.Point obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivSubassemblyPoint civObj = new CV.CivSubassemblyPoint();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;
            civObj.IsHidden = obj.IsHidden;
            civObj.IsLoopPoint = obj.IsLoopPoint;
            civObj.PointIndex = obj.Index;
            civObj.Soe = new Vec3D(obj.Station, obj.Offset, obj.Elevation);
            var codes = obj.Codes;
            var count = codes.Count;
            for (int i = 0; i < count; i++)
            {
                civObj.Codes.Add(codes[i]);
            }
            codes.Dispose();
            return civObj;
        }

        /// <summary>
        /// Copies a shape's hidden flag, its shape index and its codes, using the same read-once,
        /// copy and dispose steps as links and points.
        /// </summary>
        public static CV.CivSubassemblyShape CreateCivilizedObject(this Autodesk.Civil.DatabaseServices.Shape obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivSubassemblyShape civObj = new CV.CivSubassemblyShape();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.IsHidden = obj.IsHidden;
            civObj.ShapeIndex = obj.Index;
            var codes = obj.Codes;
            var count = codes.Count;
            for (int i = 0; i < count; i++)
            {
                civObj.Codes.Add(codes[i]);
            }
            codes.Dispose();
            return civObj;
        }
        #endregion

        #region Corridor
        /// <summary>
        /// Builds the corridor header with its rebuild settings, the feature-line code list, a
        /// count of applied assemblies and a Boundary from Bounds. Child baselines are not
        /// converted here.
        /// </summary>
        public static CV.CivCorridor CreateCivilizedObject(this Corridor obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivCorridor civObj = new CV.CivCorridor();
            civObj.Head.Name = obj.Name;
            civObj.Head.DisplayName = obj.DisplayName;
            civObj.Head.Description = obj.Description;
            civObj.Head.LayerName = obj.Layer;
            civObj.Head.UniqueHandle = obj.Handle.Value.ToString();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.IsOutOfDate = obj.IsOutOfDate;
            civObj.RebuildAutomatic = obj.RebuildAutomatic;
            civObj.MaximumTriangleSideLength = obj.MaximumTriangleSideLength;
            civObj.CodeSetStyleName = obj.CodeSetStyleName;

            var featureLineInfos = obj.FeatureLineCodeInfos;
            foreach (FeatureLineCodeInfo codeInfo in featureLineInfos)
            {
                // isDrawn is true for every code entry; nothing in the code info is read for it.
                bool isDrawn = true;
                civObj.FeaturelineCodeInfo
                    .Add(new CV.CivFeaturelineCodeInfo(
                        codeInfo.CodeName,
                        codeInfo.IsConnect,
                        isDrawn));
            }
            // HasBaselines is only ever set to true. A corridor without baselines keeps the
            // CivCorridor default.
            if (obj.Baselines.Count > 0)
            {
                civObj.HasBaselines = true;
                foreach (Baseline baseline in obj.Baselines)
                {
                    foreach (BaselineRegion region in baseline.BaselineRegions)
                    {
                        // Sums applied assemblies over every region of every baseline. For
                        // example, regions holding 2, 3 and 1 assemblies add 6. The sum is added
                        // onto whatever value a new CivCorridor starts with.
                        civObj.NumAppliedAssemblies += region.AppliedAssemblies.Count;
                    }
                }
            }

            // These Bounds extents are raw. Unlike the baseline samples further down, the global
            // offset is not added.
            var bounds = obj.Bounds;
            if (bounds.HasValue)
            {
                var boundary = new Boundary();
                boundary.Apply(bounds.Value.MinPoint.X, bounds.Value.MinPoint.Y, bounds.Value.MinPoint.Z);
                boundary.Apply(bounds.Value.MaxPoint.X, bounds.Value.MaxPoint.Y, bounds.Value.MaxPoint.Z);
                civObj.Boundary = boundary;
            }
            return civObj;
        }

        /// <summary>
        /// Samples the baseline at each of its sorted stations. Each station adds one entry to
        /// AssemblyHandles, Coordinates and Directions, and also feeds the Boundary.
        /// </summary>
        public static CV.CivCorridorBaseline CreateCivilizedObject(this Baseline obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivCorridorBaseline civObj = new CV.CivCorridorBaseline();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.IsProcessed = !obj.NeedsProcessing;
            civObj.AlignmentHandle = obj.AlignmentId.Handle.Value;
            civObj.CorridorHandle = obj.CorridorId.Handle.Value;
            civObj.ProfileHandle = obj.ProfileId.Handle.Value;
            civObj.StartStation = obj.StartStation;
            civObj.EndStation = obj.EndStation;
            civObj.BaselineType = obj.BaselineType.Civilize();
            foreach (double station in obj.SortedStations())
            {
                civObj.Stations.Add(station);
            }

            // The offsets default to zero so one loop serves both cases. With the offset off, the
            // additions below change nothing.
            double xOffset = 0.0;
            double yOffset = 0.0;
            if (parameters.UseGlobalOffset)
            {
                xOffset = parameters.GlobalOffset.X;
                yOffset = parameters.GlobalOffset.Y;
            }
            var bound = new Boundary();
            civObj.Boundary = bound;
            // Stations was just filled from SortedStations, so the samples come out in station
            // order.
            foreach (var station in civObj.Stations)
            {
                // This Point3d carries station, offset and elevation rather than X, Y and Z.
                // (station, 0, 0) asks for the point at that station with zero offset and a zero
                // elevation argument.
                ACAD.Point3d point = new ACAD.Point3d(station, 0, 0);
                ACAD.Point3d location = obj.StationOffsetElevationToXYZ(point);
                ACAD.Vector3d direction = obj.GetDirectionAtStation(station);
                // The applied assembly is looked up at each station, and its AssemblyId handle is
                // recorded for that sample.
                AppliedAssembly assembly = obj.GetAppliedAssemblyAtStation(station);
                civObj.AssemblyHandles.Add(assembly.AssemblyId.Handle.Value);
                civObj.Coordinates.Add(new Vec3D(location.X + xOffset, location.Y + yOffset, location.Z));
                civObj.Directions.Add(new Vec3D(direction.X, direction.Y, direction.Z));
                // The Boundary is fed the shifted location, so it uses the same frame as
                // Coordinates. Directions are never shifted, because they are vectors.
                bound.Apply(location.X + xOffset, location.Y + yOffset, location.Z);
            }

            return civObj;
        }

        /// <summary>
        /// Samples an offset baseline the way the main baseline is sampled, but without assembly
        /// handles. It also maps the start, the end and each sorted station to main-baseline
        /// stations.
        /// </summary>
        public static CV.CivCorridorOffsetBaseline CreateCivilizedObject(this OffsetBaseline obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivCorridorOffsetBaseline civObj = new CV.CivCorridorOffsetBaseline();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.AlignmentHandle = obj.AlignmentId.Handle.Value;
            civObj.CorridorHandle = obj.CorridorId.Handle.Value;
            civObj.ProfileHandle = obj.ProfileId.Handle.Value;
            civObj.StartStation = obj.StartStation;
            civObj.EndStation = obj.EndStation;

            civObj.StartStationOnMain = obj.OffsetBaselineStationToMainBaselineStation(obj.StartStation);
            civObj.EndStationOnMain = obj.OffsetBaselineStationToMainBaselineStation(obj.EndStation);
            civObj.BaselineType = obj.BaselineType.Civilize();
            foreach (double station in obj.SortedStations())
            {
                civObj.Stations.Add(station);
            }
            for (int i = 0; i < civObj.Stations.Count; i++)
            {
                // Adds one pair per station: the key is the offset-baseline station and the value
                // is OffsetBaselineStationToMainBaselineStation applied to it.
                civObj.StationOnMain.Add(civObj.Stations[i], obj.OffsetBaselineStationToMainBaselineStation(civObj.Stations[i]));
            }

            double xOffset = 0.0;
            double yOffset = 0.0;
            if (parameters.UseGlobalOffset)
            {
                xOffset = parameters.GlobalOffset.X;
                yOffset = parameters.GlobalOffset.Y;
            }
            var bound = new Boundary();
            civObj.Boundary = bound;
            foreach (var station in civObj.Stations)
            {
                ACAD.Point3d point = new ACAD.Point3d(station, 0, 0);
                ACAD.Point3d location = obj.StationOffsetElevationToXYZ(point);
                ACAD.Vector3d direction = obj.GetDirectionAtStation(station);
                civObj.Coordinates.Add(new Vec3D(location.X + xOffset, location.Y + yOffset, location.Z));
                civObj.Directions.Add(new Vec3D(direction.X, direction.Y, direction.Z));
                bound.Apply(location.X + xOffset, location.Y + yOffset, location.Z);
            }
            return civObj;
        }

        /// <summary>
        /// Copies region data only: handles, the station range, and sorted and additional stations
        /// as two separate lists. No geometry or offset is involved.
        /// </summary>
        public static CV.CivCorridorBaselineRegion CreateCivilizedObject(this BaselineRegion obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivCorridorBaselineRegion civObj = new CV.CivCorridorBaselineRegion();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.IsProcessed = !obj.NeedsProcessing;
            civObj.AssemblyHandle = obj.AssemblyId.Handle.Value;
            civObj.CorridorHandle = obj.CorridorId.Handle.Value;
            civObj.StartStation = obj.StartStation;
            civObj.EndStation = obj.EndStation;
            foreach (double station in obj.SortedStations())
            {
                civObj.Stations.Add(station);
            }
            foreach (double station in obj.AdditionalStations())
            {
                civObj.AdditionalStations.Add(station);
            }
            return civObj;
        }

        /// <summary>
        /// Fills a collection the caller created and returns that same instance. Each feature-line
        /// map gets an index counted from 0 in enumeration order, is added to Maps and LookupTable,
        /// and is flagged as extracted.
        /// </summary>
        public static CV.CivFeaturelineCollection CreateCivilizedObject(this BaselineFeatureLines obj, CV.CivFeaturelineCollection collection, CV.CivCorridorBaseline parent, int index, CV.ExportParameters parameters)
        {
            collection.Key = Guid.NewGuid().ToString();
            collection.Index = index;
            collection.Parent = parent;
            collection.Parameters = parameters;

            collection.CorridorHandle = obj.CorridorId.Handle.Value;
            collection.IsMainBaseline = obj.IsMainBaseline;
            collection.OffsetAlignmentHandle = obj.OffsetAlignmentId.Handle.Value;
            // The hard-coded offset baseline name is read only when the parent's type is Offset.
            // Otherwise the property keeps its current value.
            if (parent.BaselineType == CV.CivCorridorBaselineType.Offset)
            {
                collection.HardcodedOffsetBaselineName = obj.HardcodedOffsetBaselineName;
            }
            int i = 0;
            foreach (FeatureLineCollection map in obj.FeatureLineCollectionMap)
            {
                // Building a map first builds and registers its feature lines. So LookupTable
                // receives map 0's feature lines, then map 0, then map 1's feature lines, then map
                // 1.
                var civMap = map.CreateCivilizedObject(collection, i, parameters);
                collection.Maps.Add(civMap);
                parameters.LookupTable.Add(civMap);
                civMap.ExportFlags.IsExtracted = true;
                i++;
            }
            return collection;
        }

        /// <summary>
        /// Matches the overload above, except the parent is a CivCorridorOffsetBaseline, so the
        /// Offset test checks that object's BaselineType.
        /// </summary>
        public static CV.CivFeaturelineCollection CreateCivilizedObject(this BaselineFeatureLines obj, CV.CivFeaturelineCollection collection, CV.CivCorridorOffsetBaseline parent, int index, CV.ExportParameters parameters)
        {
            collection.Key = Guid.NewGuid().ToString();
            collection.Index = index;
            collection.Parent = parent;
            collection.Parameters = parameters;

            collection.CorridorHandle = obj.CorridorId.Handle.Value;
            collection.IsMainBaseline = obj.IsMainBaseline;
            collection.OffsetAlignmentHandle = obj.OffsetAlignmentId.Handle.Value;
            if (parent.BaselineType == CV.CivCorridorBaselineType.Offset)
            {
                collection.HardcodedOffsetBaselineName = obj.HardcodedOffsetBaselineName;
            }
            int i = 0;
            foreach (FeatureLineCollection map in obj.FeatureLineCollectionMap)
            {
                var civMap = map.CreateCivilizedObject(collection, i, parameters);
                collection.Maps.Add(civMap);
                parameters.LookupTable.Add(civMap);
                civMap.ExportFlags.IsExtracted = true;
                i++;
            }
            return collection;
        }

        /// <summary>
        /// Builds the map header and converts each corridor feature line in the collection. Each
        /// one is added to Featurelines and LookupTable and flagged extracted, with indexes from 0.
        /// </summary>
        public static CV.CivFeaturelineMap CreateCivilizedObject(this FeatureLineCollection obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivFeaturelineMap civObj = new CV.CivFeaturelineMap();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.CorridorHandle = obj.CorridorId.Handle.Value;
            // CodeName and IsConnect come from the collection's single FeatureLineCodeInfo, and
            // IsDrawn is set to true.
            civObj.CodeInfo.Code = obj.FeatureLineCodeInfo.CodeName;
            civObj.CodeInfo.IsConnected = obj.FeatureLineCodeInfo.IsConnect;
            civObj.CodeInfo.IsDrawn = true;

            int featurelineIndex = 0;
            foreach (CorridorFeatureLine featureline in obj)
            {
                var civ = featureline.CreateCivilizedObject(civObj, featurelineIndex, parameters);
                civObj.Featurelines.Add(civ);
                parameters.LookupTable.Add(civ);
                civ.ExportFlags.IsExtracted = true;
                featurelineIndex++;
            }
            return civObj;
        }

        /// <summary>
        /// Copies the code and each feature-line point with its break flag and station. X and Y are
        /// shifted only when the global offset is on; station and Z are never shifted.
        /// </summary>
        public static CV.CivFeatureline CreateCivilizedObject(this CorridorFeatureLine obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivFeatureline civObj = new CV.CivFeatureline();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.Code = obj.CodeName;
            civObj.CorridorHandle = obj.CorridorId.Handle.Value;

            if (parameters.UseGlobalOffset)
            {
                foreach (FeatureLinePoint flpoint in obj.FeatureLinePoints)
                {
                    civObj.Points.Add(new CV.CivFeaturelinePoint(
                        flpoint.IsBreak,
                        flpoint.Station,
                        new Vec3D(flpoint.XYZ.X + parameters.GlobalOffset.X, flpoint.XYZ.Y + parameters.GlobalOffset.Y, flpoint.XYZ.Z)));
                }
            }
            else
            {
                foreach (FeatureLinePoint flpoint in obj.FeatureLinePoints)
                {
                    civObj.Points.Add(new CV.CivFeaturelinePoint(
                        flpoint.IsBreak,
                        flpoint.Station,
                        new Vec3D(flpoint.XYZ.X, flpoint.XYZ.Y, flpoint.XYZ.Z)));
                }
            }
            return civObj;
        }

        /// <summary>
        /// An applied assembly carries only its key, index, parent, parameters and its assembly and
        /// corridor handles.
        /// </summary>
        public static CV.CivAppliedAssembly CreateCivilizedObject(this AppliedAssembly obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivAppliedAssembly civObj = new CV.CivAppliedAssembly();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.AssemblyHandle = obj.AssemblyId.Handle.Value;
            civObj.CorridorHandle = obj.CorridorId.Handle.Value;
            return civObj;
        }

        /// <summary>
        /// The hooked baseline is stored through its alignment's handle. OriginSoeToBaseline keeps
        /// station, offset and elevation in X, Y and Z.
        /// </summary>
        public static CV.CivAppliedSubassembly CreateCivilizedObject(this AppliedSubassembly obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivAppliedSubassembly civObj = new CV.CivAppliedSubassembly();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.BaselineHookedToHandle = obj.BaselineHookedTo.AlignmentId.Handle.Value;
            civObj.SubassemblyHandle = obj.SubassemblyId.Handle.Value;
            civObj.CorridorHandle = obj.CorridorId.Handle.Value;

            var point = obj.OriginStationOffsetElevationToBaseline;
            civObj.OriginSoeToBaseline = new Vec3D(point.X, point.Y, point.Z);

            return civObj;
        }

        /// <summary>
        /// Stores normals and station-offset-elevation values relative to both the subassembly and
        /// the baseline. It then converts the baseline values to drawing XYZ through the baseline
        /// the owning subassembly hooks to.
        /// </summary>
        public static CV.CivCalcPoint CreateCivilizedObject(this CalculatedPoint obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivCalcPoint civObj = new CV.CivCalcPoint();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.CorridorHandle = obj.CorridorId.Handle.Value;
            civObj.SubassemblyBelongedToHandle = obj.SubassemblyBelongedTo.SubassemblyId.Handle.Value;
            civObj.NormalToSubassembly = new Vec3D(obj.NormalToSubassembly.X, obj.NormalToSubassembly.Y, obj.NormalToSubassembly.Z);
            civObj.SoeToSubassembly = new Vec3D(obj.StationOffsetElevationToSubassembly.X,
                obj.StationOffsetElevationToSubassembly.Y,
                obj.StationOffsetElevationToSubassembly.Z);
            civObj.NormalToBaseline = new Vec3D(obj.NormalToBaseline.X, obj.NormalToBaseline.Y, obj.NormalToBaseline.Z);
            civObj.SoeToBaseline = new Vec3D(obj.StationOffsetElevationToBaseline.X,
                obj.StationOffsetElevationToBaseline.Y,
                obj.StationOffsetElevationToBaseline.Z);
            // Built from the SoeToBaseline just stored, so XyzFromBaseline is the same point in
            // drawing coordinates. No global offset is added to it.
            ACAD.Point3d soeBl = new ACAD.Point3d(civObj.SoeToBaseline.X, civObj.SoeToBaseline.Y, civObj.SoeToBaseline.Z);
            ACAD.Point3d xyzBl = obj.SubassemblyBelongedTo.BaselineHookedTo.StationOffsetElevationToXYZ(soeBl);
            civObj.XyzFromBaseline = new Vec3D(xyzBl.X, xyzBl.Y, xyzBl.Z);
            var codes = obj.CorridorCodes;
            var count = codes.Count;
            for (int i = 0; i < count; i++)
            {
                civObj.Codes.Add(codes[i]);
            }
            codes.Dispose();
            return civObj;
        }

        /// <summary>
        /// Converts each calculated point through the CalculatedPoint overload, with this link as
        /// parent and indexes 0 to Count-1, and flags each as extracted. Unlike feature lines,
        /// these points are not added to LookupTable.
        /// </summary>
        public static CV.CivCalcLink CreateCivilizedObject(this CalculatedLink obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivCalcLink civObj = new CV.CivCalcLink();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.CorridorHandle = obj.CorridorId.Handle.Value;
            civObj.SubassemblyBelongedToHandle = obj.SubassemblyBelongedTo.SubassemblyId.Handle.Value;
            for (int i = 0; i < obj.CalculatedPoints.Count; i++)
            {
                var point = obj.CalculatedPoints[i].CreateCivilizedObject(civObj, i, parameters);
                point.ExportFlags.IsExtracted = true;
                civObj.Points.Add(point);
            }

            // The link's codes follow the same steps as the point codes: read once, copy, then
            // dispose.
            var codes = obj.CorridorCodes;
            var count = codes.Count;
            for (int i = 0; i < count; i++)
            {
                civObj.Codes.Add(codes[i]);
            }
            codes.Dispose();
            return civObj;
        }

        /// <summary>
        /// Copies the shape's area, its owning subassembly and corridor handles, and its corridor
        /// codes, which are disposed after copying like the other code lists.
        /// </summary>
        public static CV.CivCalcShape CreateCivilizedObject(this CalculatedShape obj, CV.CivItem parent, int index, CV.ExportParameters parameters)
        {
            CV.CivCalcShape civObj = new CV.CivCalcShape();
            civObj.Key = Guid.NewGuid().ToString();
            civObj.Index = index;
            civObj.Parent = parent;
            civObj.Parameters = parameters;

            civObj.Area = obj.Area;
            civObj.SubassemblyBelongedToHandle = obj.SubassemblyBelongedTo.SubassemblyId.Handle.Value;
            civObj.CorridorHandle = obj.CorridorId.Handle.Value;

            var codes = obj.CorridorCodes;
            var count = codes.Count;
            for (int i = 0; i < count; i++)
            {
                civObj.Codes.Add(codes[i]);
            }
            codes.Dispose();
            return civObj;
        }
        #endregion Corridor
    }
}

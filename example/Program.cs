// Plays the host CAD program, which is not on these machines. It lays out a small drawing on the host's
// stand-in (stubs/Host), turns it into the civil data model as the host's export command would, through the
// extraction library's extension methods (CreateCivilizedObject, then Extract), prints each item, saves the
// items to a binary file in the temp folder and loads them back, and prints what the scene model makes of them.
// Given "options" it shows the developer options dialog instead, given "rule" the material rule editor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.CivilView;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;

namespace Example
{
    /// <summary>
    /// Main picks one of three runs from the first argument, and Export, the default, builds,
    /// prints, saves, reloads and compares the same data in a fixed order that later steps depend
    /// on.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Add draws each handle from this counter and moves it on, so handles follow creation
        /// order: surface 0x1A0, group 0x1A1, the three COGO points 0x1A2 to 0x1A4, site 0x1A5,
        /// alignment 0x1A6, profile 0x1A7, network 0x1A8, manholes 0x1A9 and 0x1AA, pipe 0x1AB.
        /// </summary>
        private static long _nextHandle = 0x1A0;

        /// <summary>
        /// The two dialogs opened by ShowOptions and ShowRule run on this main thread, which the
        /// attribute makes a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Only the first argument counts, and it is matched case-sensitively, so no argument,
            // "Options" or anything else runs Export.
            string what = args.Length > 0 ? args[0] : "";
            if (what == "options") ShowOptions();
            else if (what == "rule") ShowRule();
            else Export();
        }

        /// <summary>Gives the object a handle of its own, as the drawing does when an object is added.</summary>
        private static T Add<T>(T obj) where T : DBObject
        {
            // Objects built with new but not passed through Add, such as the alignment line, its
            // sub-entity and the profile tangent, keep the default handle of 0.
            obj.Handle = new Handle(_nextHandle++);
            return obj;
        }

        private static void Export()
        {
            // --- The drawing: a surface, three COGO points in a group, a site with a straight 100 m road and its
            // profile rising 2 %, and a storm network with one pipe between two manholes.
            var doc = new CivilDocument();
            // The surface's material "Grass" is what the matcher sees when its properties are
            // chosen further down.
            var surface = Add(new Surface { Name = "EG", DisplayName = "Existing Ground", Description = "survey", Layer = "C-TOPO", Material = "Grass", StyleName = "Contours 1m" });

            var group = Add(new PointGroup { Name = "Control", Description = "control points" });
            // Each row holds x, y and z of one control point.
            double[,] xyz = { { 1000, 2000, 50.2 }, { 1060, 2040, 51.0 }, { 1100, 2090, 52.4 } };
            for (uint i = 0; i < 3; i++)
            {
                // The points get numbers 101 to 103, names CP1 to CP3 and rotations 0, π/2 and π;
                // they go into the document, while the group keeps only their numbers, which is
                // why the group's creation and extraction are given the document.
                doc.CogoPoints.Add(Add(new CogoPoint { PointNumber = 101 + i, PointName = "CP" + (i + 1), RawDescription = "CTRL", MarkerRotation = Math.PI / 2 * i, Location = new Point3d(xyz[i, 0], xyz[i, 1], xyz[i, 2]) }));
                group.PointNumbers.Add(101 + i);
            }

            var site = Add(new Site { Name = "Site 1", Description = "main site", Layer = "C-SITE" });
            // With a bearing of π/4 and a length of 100, the end lies 100·cos(π/4) ≈ 70.71 east
            // and north of the start, at about (1070.71, 2070.71).
            var start = new Point2d(1000, 2000);
            var end = new Point2d(1000 + 100 * Math.Cos(Math.PI / 4), 2000 + 100 * Math.Sin(Math.PI / 4));
            var alignment = Add(new Alignment
            {
                Name = "Road A", Description = "access road", Layer = "C-ROAD", StyleName = "Proposed", SiteId = site.ObjectId,
                StartingStation = 0, EndingStation = 100, StartPoint = start, Bearing = Math.PI / 4, ReferencePoint = start, StationIndexIncrement = 20,
                Bounds = new Extents3d(new Point3d(start.X, start.Y, 0), new Point3d(end.X, end.Y, 0))
            });
            // The line entity spans the same stations and points as the alignment, and its single
            // sub-entity repeats them.
            var line = new AlignmentLine { EntityId = 1, StartStation = 0, EndStation = 100, StartPoint = start, EndPoint = end };
            line.SubEntities.Add(new AlignmentSubEntityLine { StartStation = 0, EndStation = 100, StartPoint = start, EndPoint = end });
            alignment.Entities.Add(line);
            // Adding the alignment's id is what makes the site list this alignment; the exported
            // site keeps only handles and needs Reconstruct to find it again.
            site.AlignmentIds.Add(alignment.ObjectId);

            var profile = Add(new Profile { Name = "Road A FG", Description = "finished grade", Layer = "C-ROAD-PROF", AlignmentId = alignment.ObjectId, StartingStation = 0, EndingStation = 100, ElevationMin = 50, ElevationMax = 52 });
            // The two PVIs and the tangent agree: (52 − 50) / 100 gives the grade of 0.02.
            profile.PVIs.AddPVI(0, 50);
            profile.PVIs.AddPVI(100, 52);
            profile.Entities.Add(new ProfileTangent { EntityId = 1, StartStation = 0, EndStation = 100, StartElevation = 50, EndElevation = 52, Grade = 0.02 });

            // The bounds enclose both manholes: x and y are their positions, and z runs from MH
            // 2's sump at 47.5 to its rim at 50.6.
            var network = Add(new Network { Name = "Storm", Description = "storm drainage", Layer = "C-STRM", Bounds = new Extents3d(new Point3d(1010, 2005, 47.5), new Point3d(1050, 2035, 50.6)) });
            var manholes = new[]
            {
                Add(new Structure { Name = "MH 1", Description = "manhole", Layer = "C-STRM", Position = new Point3d(1010, 2005, 48.0), RimElevation = 50.5, SumpElevation = 47.9, DiameterOrWidth = 1.2, BoundingShape = BoundingShapeType.Circle, PartType = PartType.Circular, ConnectedPipesCount = 1 }),
                Add(new Structure { Name = "MH 2", Description = "manhole", Layer = "C-STRM", Position = new Point3d(1050, 2035, 47.6), RimElevation = 50.6, SumpElevation = 47.5, DiameterOrWidth = 1.2, BoundingShape = BoundingShapeType.Circle, PartType = PartType.Circular, ConnectedPipesCount = 1 })
            };
            foreach (var manhole in manholes)
            {
                // Each structure is tied to the network by id and by name.
                manhole.NetworkId = network.ObjectId;
                manhole.NetworkName = network.Name;
            }
            // The pipe runs from MH 1 to MH 2, so dx = 40 and dy = 30. That gives a 2D length of
            // √(40² + 30²) = 50, a bearing of atan2(30, 40) ≈ 0.6435 rad, a slope of (47.6 − 48.0)
            // / 50 = −0.008 and a 3D length of √(2500 + 0.16) ≈ 50.0016.
            var pipe = Add(new Pipe
            {
                Name = "P 1", Description = "concrete pipe", Layer = "C-STRM", PartSizeName = "300 mm RCP", StartStructureId = manholes[0].ObjectId, EndStructureId = manholes[1].ObjectId,
                StartPoint = new Point3d(1010, 2005, 48.0), EndPoint = new Point3d(1050, 2035, 47.6), Slope = -0.008, Bearing = Math.Atan2(30, 40),
                InnerDiameterOrWidth = 0.3, OuterDiameterOrWidth = 0.36, Length2DCenterToCenter = 50, Length3DCenterToCenter = 50.0016, FlowDirection = FlowDirectionType.Forward,
                SubEntityType = PipeSubEntityType.Line, CrossSectionalShape = SweptShapeType.Circle
            });

            // --- The export settings: coordinates shifted near the origin, a sample every 25 m on tangents, one material rule.
            var parameters = new ExportParameters { UseGlobalOffset = true, GlobalOffset = new Vec3D(-1000, -2000, 0), AlignmentIntervalTangent = 25, Materials = new MaterialMatcher() };
            // As ShowRule's printout shows, the arguments are the mask, the match type, the
            // material id, the U and V repeats and a comment.
            parameters.Materials.Masks.Add(new MaterialMask("GRASS", MaterialMatcher.MatchTypeMaterial, 3, 10, 10, "lawn"));

            // --- The export command: each object is made into an item, then its data is extracted.
            var civSurface = surface.CreateCivilizedObject(null, 0, parameters);
            // Creation makes the item; Extract then fills it from the same host object.
            surface.Extract(civSurface);
            // The surface's name, layer, material and style go to the matcher together with
            // MaterialProperties(0, 1, 1). The result supplies the id and repeats for the item,
            // and through MaterialId for every mesh face built at FromSurfacePoints.
            MaterialProperties material = parameters.Materials.Match(civSurface.Head.Name, civSurface.Head.LayerName, civSurface.Material, civSurface.StyleName, new MaterialProperties(0, 1, 1));
            civSurface.MaterialId = material.MaterialId;
            civSurface.UMapRepeat = material.UMapRepeat;
            civSurface.VMapRepeat = material.VMapRepeat;
            // The host reads the surface's triangles (x, y, z of three corners each); the stand-in holds none, so two are given here.
            double[] triangles = { 1000, 2000, 50, 1100, 2000, 51, 1100, 2100, 53, 1000, 2000, 50, 1100, 2100, 53, 1000, 2100, 52 };
            // The array holds 18 doubles, nine per triangle, which gives 2 faces and 6 corners.
            // Two corners repeat, so only 4 places are distinct, but the count is of corners.
            civSurface.OriginalPointCount = 6;
            civSurface.OriginalFaceCount = 2;
            civSurface.Mesh = new CivMeshTriangles();
            // Only the global offset's X and Y, −1000 and −2000, are handed to the mesh; its Z is
            // not.
            civSurface.Mesh.FromSurfacePoints(triangles, civSurface.MaterialId, parameters.GlobalOffset.X, parameters.GlobalOffset.Y);
            civSurface.ComputeBoundary();

            // The numbers 0 to 4 given to the five top-level items match their places in the items
            // list below.
            var civGroup = group.CreateCivilizedObject(doc, null, 1, parameters);
            group.Extract(doc, civGroup, parameters);

            var civSite = site.CreateCivilizedObject(null, 2, parameters);

            var civAlignment = alignment.CreateCivilizedObject(null, 3, parameters);
            alignment.Extract(civAlignment, parameters);
            // The profile is extracted against the alignment and stored in its Profiles, so it is
            // saved inside the alignment and not as an item of its own.
            civAlignment.Profiles.Add(profile.Extract(alignment, civAlignment, 0, parameters));

            var civNetwork = network.CreateCivilizedObject(null, 4, parameters);
            for (int i = 0; i < manholes.Length; i++)
            {
                // Handle.Value.ToString() gives decimal text, so the manholes get "425" and "426",
                // and the pipe below gets "427".
                civNetwork.Structures.Add(manholes[i].CreateCivilizedObject(civNetwork, i, manholes[i].Handle.Value.ToString(), parameters));
            }
            civNetwork.Pipes.Add(pipe.CreateCivilizedObject(civNetwork, 0, pipe.Handle.Value.ToString(), parameters));

            // This order is the order in which items are printed, written and read back.
            var items = new List<CivItem> { civSurface, civGroup, civSite, civAlignment, civNetwork };
            foreach (var item in items)
            {
                // All five items go into the lookup table before the site's Reconstruct, which
                // looks its alignments up there.
                parameters.LookupTable.Add(item);
                item.ExportFlags.IsExtracted = true;
            }
            // The site holds only the handles of its alignments; this finds them in the lookup table.
            civSite.Reconstruct();

            Console.WriteLine(parameters.AsText());
            // AndParts expands the five items into nine text blocks: the five, the alignment's
            // profile, the pipe and both manholes.
            foreach (var item in items.SelectMany(AndParts))
            {
                Console.WriteLine("=== {0} ===", item.FullName);
                Console.WriteLine(item.AsText());
            }

            // --- Save the parameters and the items, each after its type's name, and load them back.
            string file = Path.Combine(Path.GetTempPath(), "Example.civ");
            // The file holds the parameters, an Int32 item count, then for each item its type name
            // followed by its own data; the reading block must follow exactly this order.
            // File.Create replaces any earlier file.
            using (var bw = new BinaryWriter(File.Create(file)))
            {
                parameters.Write(bw);
                bw.Write(items.Count);
                foreach (var item in items)
                {
                    // The type is saved as the enum member's name and parsed back by name, so
                    // renaming a member makes older files unreadable.
                    IoHelper.Write(bw, item.ItemType.ToString());
                    item.Write(bw);
                }
            }
            // Loaded items are read against fresh parameters, so lookups resolve among loaded
            // items, not the originals.
            var loadedParameters = new ExportParameters();
            var loaded = new List<CivItem>();
            using (var br = new BinaryReader(File.OpenRead(file)))
            {
                loadedParameters.Read(br);
                int count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    CivItem item = NewItem((CivItemType)Enum.Parse(typeof(CivItemType), IoHelper.ReadString(br)));
                    item.Read(br, loadedParameters, null);
                    loadedParameters.LookupTable.Add(item);
                    loaded.Add(item);
                }
            }
            // The site is read before its alignment, so Reconstruct can only run once the whole
            // file is in the lookup table.
            foreach (var site2 in loaded.OfType<CivSite>()) site2.Reconstruct();

            Console.WriteLine("=== Saved to {0} ({1} bytes) and loaded back ===", file, new FileInfo(file).Length);
            Console.WriteLine("{0,-28}: {1}", "Export parameters", Compare(parameters.AsText(), loadedParameters.AsText()));
            var before = items.SelectMany(AndParts).ToList();
            var after = loaded.SelectMany(AndParts).ToList();
            // The pairing follows the order of AndParts. A shorter loaded list shows "missing",
            // and extra loaded entries are not reported.
            for (int i = 0; i < before.Count; i++)
            {
                Console.WriteLine("{0,-28}: {1}", before[i].FullName, i < after.Count ? Compare(before[i].AsText(), after[i].AsText()) : "missing");
            }

            Console.WriteLine();
            Console.WriteLine("=== Scene model (AsVesper) ===");
            foreach (var item in items)
            {
                Console.WriteLine("{0,-28}: {1}", item.FullName, AsVesper(item));
            }
        }

        /// <summary>The item, then the items it holds: an alignment's profiles, a network's pipes and structures.</summary>
        private static IEnumerable<CivItem> AndParts(CivItem item)
        {
            yield return item;
            var alignment = item as CivAlignment;
            if (alignment != null) foreach (var profile in alignment.Profiles) yield return profile;
            var network = item as CivPipeNetwork;
            // Pipes come before structures. The Cast gives both sequences the CivItem type so
            // Concat can join them.
            if (network != null) foreach (var part in network.Pipes.Cast<CivItem>().Concat(network.Structures)) yield return part;
        }

        private static CivItem NewItem(CivItemType type)
        {
            // Only these five types can be read back; any other name in the file ends the load
            // with InvalidDataException.
            switch (type)
            {
                case CivItemType.Surface: return new CivSurface();
                case CivItemType.PointGroup: return new CivPointGroup();
                case CivItemType.Site: return new CivSite();
                case CivItemType.Alignment: return new CivAlignment();
                case CivItemType.PipeNetwork: return new CivPipeNetwork();
            }
            throw new InvalidDataException("Unexpected item type " + type);
        }

        /// <summary>"same text", or the first line that differs before and after.</summary>
        private static string Compare(string before, string after)
        {
            if (before == after) return "same text";
            string[] a = before.Split('\n'), b = after.Split('\n');
            for (int i = 0; ; i++)
            {
                string x = i < a.Length ? a[i] : "(end)", y = i < b.Length ? b[i] : "(end)";
                if (x != y) return string.Format("differs at line {0}: \"{1}\" / \"{2}\"", i + 1, x, y);
            }
        }

        private static string AsVesper(CivItem item)
        {
            // Each branch states the scene model's kind and counts, or "null" when AsVesper
            // returns none; other item types get "(no scene model)".
            switch (item)
            {
                case CivSurface surface:
                    var mesh = surface.AsVesper();
                    return mesh == null ? "null" : string.Format("VesperTriangleMesh \"{0}\", {1} vertices, {2} faces (material {3}), {4} tag(s)", mesh.Name, mesh.Vertices.Count, mesh.Faces.Count, mesh.Faces.Count > 0 ? mesh.Faces[0].MaterialId : 0, mesh.Elements.Count);
                case CivPointGroup group:
                    var points = group.AsVesper();
                    return points == null ? "null" : string.Format("VesperCivil3DPointGroup \"{0}\", {1} points, first {2} at ({3}, {4}, {5})", points.Name, points.Points.Count, points.Points[0].Name, points.Points[0].X, points.Points[0].Y, points.Points[0].Z);
                case CivSite site:
                    var container = site.AsVesper();
                    return container == null ? "null" : string.Format("VesperContainerCivil3DSite \"{0}\", {1} element(s): {2}", container.Name, container.Elements.Count, string.Join(", ", container.Elements.Select(e => e.GetType().Name)));
                case CivAlignment alignment:
                    var road = alignment.AsVesper();
                    // The profile count is read from the first tag's own elements, and 0 when the
                    // alignment model has no tags.
                    return road == null ? "null" : string.Format("VesperAlignment \"{0}\", stations {1}..{2}, {3} points, tag with {4} profile(s)", road.Name, road.StartStation, road.EndStation, road.Points.Count, road.Elements.Count > 0 ? road.Elements[0].Elements.Count : 0);
                case CivPipeNetwork network:
                    var storm = network.AsVesper();
                    return storm == null ? "null" : string.Format("VesperCivil3DPipeNetwork \"{0}\", {1} pipe(s), {2} structure(s), first pipe {3} -> {4}", storm.Name, storm.Pipes.Count, storm.Structures.Count, storm.Pipes[0].StartPoint, storm.Pipes[0].EndPoint);
            }
            return "(no scene model)";
        }

        private static void ShowOptions()
        {
            using (var form = new DevOptionsForm())
            {
                form.Shown += (sender, e) => Console.WriteLine("DevOptionsForm is open; close it to go on.");
                form.ShowDialog();
            }
            // After the dialog closes, every public static property of AppGlobals is read by
            // reflection and printed with its name padded to 32 characters.
            foreach (var property in typeof(AppGlobals).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                Console.WriteLine("{0,-32}: {1}", property.Name, property.GetValue(null, null));
            }
        }

        private static void ShowRule()
        {
            // ShowRule opens the editor on a mask for layers matching "ROAD*", with material id 12
            // and repeats of 2.5.
            var mask = new MaterialMask("ROAD*", MaterialMatcher.MatchTypeLayer, 12, 2.5, 2.5, "asphalt on road layers");
            using (var form = new MaterialRuleEditorForm(mask))
            {
                form.Shown += (sender, e) => Console.WriteLine("MaterialRuleEditorForm is open; close it to go on.");
                form.ShowDialog();
                // Both branches print form.Mask; only the heading depends on whether the dialog
                // was canceled.
                Console.WriteLine(form.GotCanceled ? "Canceled; the mask stays:" : "The mask given back:");
                Console.WriteLine("{0}; {1}; id {2}; u {3}; v {4}; {5}", form.Mask.Mask, form.Mask.MatchType, form.Mask.Properties.MaterialId, form.Mask.Properties.UMapRepeat, form.Mask.Properties.VMapRepeat, form.Mask.Comment);
            }
        }
    }
}

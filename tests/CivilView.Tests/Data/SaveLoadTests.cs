/*
 * Round-trips civil items and export parameters through a BinaryWriter and BinaryReader over a
 * MemoryStream, then checks that values, runtime types and parent links survive. Each test writes
 * with Write, rewinds the stream to position 0, and reads into a new or cleared item with Read,
 * passing a fresh ExportParameters and a null third argument. WriteAndRead also checks that the
 * reader consumed exactly the bytes that were written. Further tests cover Clear before a re-read,
 * Dispose cascading from a baseline to its children, and optional parts that are absent when saved
 * staying null or empty after load.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests
{
  public class SaveLoadTests
  {
    [Fact]
    public void ItemTreeAndParametersWrittenAndReadBackGiveTheSameValues()
    {
      // The same sample drawing is compared as a whole through Text() and then field by field, so
      // a failing assertion names the item that lost data.
      var saved = SampleDrawing.Build();

      var loaded = saved.SavedAndLoaded();

      Assert.Equal(saved.Text(), loaded.Text());
      var p = loaded.Parameters;
      Assert.Equal(new[] { "Top", "Datum" }, p.LinkCodes);
      Assert.Equal(new Vec3D(1000, 2000, 0), p.GlobalOffset);
      Assert.Equal(12.5, p.DefaultElevation);
      Assert.Equal("rules.txt", p.Materials.ConfigurationFile);
      Assert.Equal(new[] { "Road*", "TOP" }, p.Materials.Masks.Select(m => m.Mask));
      Assert.Equal(-1, p.Materials.Masks[0].Properties.VMapRepeat);
      Assert.Equal("asphalt", p.Materials.Masks[0].Comment);
      // Assert.Same, not Equal: the loaded feature line's Parent must be the loaded site object
      // itself, so parent links are rebuilt during the read.
      Assert.Same(loaded.Site, loaded.SiteLine.Parent);
      Assert.Equal(new Vec3D(20, 5, 12), loaded.SiteLine.Points[2]);
      // The site's loaded boundary maximum equals the feature line's third point (20, 5, 12).
      Assert.Equal(new Vec3D(20, 5, 12), loaded.Site.Boundary.MaxVec3D);
      // IsType checks the exact runtime class and returns it cast, so an arc entity must come back
      // as CivAlignmentEntityArc and not as the base entity class.
      var arc = Assert.IsType<CivAlignmentEntityArc>(loaded.Alignment.Entities[1]);
      Assert.Equal(50, arc.Radius);
      Assert.IsType<CivAlignmentSubEntityArc>(arc.SubEntities[0]);
      Assert.Equal(CivAlignmentType.Centerline, loaded.Alignment.AlignmentType);
      Assert.Equal(new Vec3D(5, 5, 0), loaded.Alignment.SampleLineGroups[0].SampleLines[0].Vertices[1]);
      Assert.Equal(1.5, loaded.Profile.Offset);
      // Parent links run Baseline, then Region, then OffsetBaseline, and each must point at the
      // loaded instance one level up.
      Assert.Same(loaded.Baseline, loaded.Region.Parent);
      Assert.Same(loaded.Region, loaded.OffsetBaseline.Parent);
      Assert.Equal(20.5, loaded.OffsetBaseline.StationOnMain[20]);
      Assert.True(loaded.CorridorLine.Points[1].IsBreak);
      Assert.Equal("Crown", loaded.Applied.Links[0].Points[0].Codes[0]);
      Assert.Equal(CivFlowDirectionMethodType.BySlope, loaded.Pipe.FlowDirectionMethod);
      Assert.Equal(CivBoundingShapeType.Cylinder, loaded.Network.Structures[0].BoundingShape);
      // Boundaries are per item: the pipe reads back with its box, while the structure's reads
      // back as null.
      Assert.Equal(new Vec3D(0, 0, 8), loaded.Pipe.Boundary.MinVec3D);
      Assert.Null(loaded.Network.Structures[0].Boundary);
      Assert.Equal(saved.Surface.Mesh.TextureVertices, loaded.Surface.Mesh.TextureVertices);
      // Rotation is kept in radians; VesperTests checks that the same value becomes 90 degrees.
      Assert.Equal(Math.PI / 2, loaded.PointGroup.Points[0].Rotation);
    }

    /// <summary>
    /// The new() constraint lets the method build the empty target itself. The BinaryWriter is left
    /// undisposed on purpose, because disposing it would also close ms before the read.
    /// </summary>
    static T WriteAndRead<T>(T item) where T : CivItem, new()
    {
      using (var ms = new MemoryStream())
      {
        var bw = new BinaryWriter(ms);
        item.Write(bw);
        // BinaryWriter may buffer data, so it must be flushed before the stream is rewound or the
        // reader would see a short stream.
        bw.Flush();
        ms.Position = 0;
        var copy = new T();
        copy.Read(new BinaryReader(ms), new ExportParameters(), null);
        // Leftover bytes mean a field was written but not read, and a short stream makes Read
        // throw, so any Write/Read mismatch fails here.
        Assert.Equal(ms.Length, ms.Position);
        return copy;
      }
    }

    [Fact]
    public void EntitiesStoredByTypeNameComeBackAsTheirOwnClasses()
    {
      var alignment = new CivAlignment { IsSiteless = true };
      // Collects every type in the data assembly that derives from CivAlignmentEntity.
      // Activator.CreateInstance needs each of them to have a public parameterless constructor.
      var entityTypes = typeof(CivAlignmentEntity).Assembly.GetTypes()
        .Where(t => typeof(CivAlignmentEntity).IsAssignableFrom(t) && t != typeof(CivAlignmentEntity)).ToList();
      foreach (var type in entityTypes)
        alignment.Entities.Add((CivAlignmentEntity)Activator.CreateInstance(type));
      // Only the first entity gets sub-entities: one of each of the three kinds, with a Direction
      // value on the line to check its payload as well as its type.
      alignment.Entities[0].SubEntities.Add(new CivAlignmentSubEntityLine { Direction = 1.25 });
      alignment.Entities[0].SubEntities.Add(new CivAlignmentSubEntityArc());
      alignment.Entities[0].SubEntities.Add(new CivAlignmentSubEntitySpiral());
      var profile = new CivProfile();
      profile.Entities.Add(new CivProfileEntityTangent());
      profile.Entities.Add(new CivProfileEntityCircular());
      profile.Entities.Add(new CivProfileEntityParabolaSymmetric());
      profile.Entities.Add(new CivProfileEntityParabolaAsymmetric());
      alignment.Profiles.Add(profile);

      var copy = WriteAndRead(alignment);

      // The count is pinned at 19, so adding or removing an entity class fails this test until it
      // is updated.
      Assert.Equal(19, entityTypes.Count);
      // The types are compared in list order, so Read must rebuild each entity as its own class
      // and in the original order.
      Assert.Equal(entityTypes, copy.Entities.Select(e => e.GetType()));
      Assert.Equal(alignment.Entities[0].SubEntities.Select(e => e.GetType()), copy.Entities[0].SubEntities.Select(e => e.GetType()));
      Assert.Equal(1.25, ((CivAlignmentSubEntityLine)copy.Entities[0].SubEntities[0]).Direction);
      Assert.Equal(profile.Entities.Select(e => e.GetType()), copy.Profiles[0].Entities.Select(e => e.GetType()));
      // Profiles read as part of the alignment get the loaded alignment as their Parent.
      Assert.Same(copy, copy.Profiles[0].Parent);
    }

    [Fact]
    public void ClearedItemsReadAgainHoldOnlyWhatWasRead()
    {
      var baseline = new CivCorridorBaseline();
      baseline.Regions.Add(new CivCorridorBaselineRegion());
      var link = new CivSubassemblyLink();
      link.Codes.Add("Top");
      // The same item object is written, cleared and read back in place, rather than copied into a
      // new object.
      foreach (CivItem item in new CivItem[] { baseline, link })
        using (var ms = new MemoryStream())
        {
          var bw = new BinaryWriter(ms);
          item.Write(bw);
          bw.Flush();
          // If Read appended to lists that Clear left behind, the asserts below would see two
          // regions or "Top" twice.
          item.Clear();
          ms.Position = 0;
          item.Read(new BinaryReader(ms), new ExportParameters(), null);
        }

      Assert.Single(baseline.Regions);
      Assert.Equal(new[] { "Top" }, link.Codes);
    }

    [Fact]
    public void DisposingAnItemDisposesItsChildren()
    {
      var baseline = new CivCorridorBaseline();
      var region = new CivCorridorBaselineRegion();
      var offset = new CivCorridorOffsetBaseline();
      var applied = new CivAppliedAssembly();
      region.OffsetBaselines.Add(offset);
      region.AppliedAssemblies.Add(applied);
      baseline.Regions.Add(region);
      // Disposed is a non-public instance field on CivItem read through reflection; if it is
      // renamed, GetField returns null and the assertion throws.
      var disposed = typeof(CivItem).GetField("Disposed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

      // Only the baseline is disposed directly. The region, and through it the offset baseline and
      // applied assembly, must be disposed by the cascade.
      baseline.Dispose();

      Assert.All(new CivItem[] { baseline, region, offset, applied }, item => Assert.True((bool)disposed.GetValue(item)));
    }

    [Fact]
    public void MissingOptionalPartsStayMissingAfterLoad()
    {
      // Only GlobalOffset is set, so Materials and LinkCodes are written in their unset state.
      var parameters = new ExportParameters { GlobalOffset = Vec3D.Zero };
      var surface = new CivSurface();

      var copy = WriteAndRead(surface);
      var parametersCopy = new ExportParameters();
      using (var ms = new MemoryStream())
      {
        var bw = new BinaryWriter(ms);
        parameters.Write(bw);
        bw.Flush();
        ms.Position = 0;
        parametersCopy.Read(new BinaryReader(ms));
      }

      Assert.Null(copy.Mesh);
      Assert.Null(copy.Boundary);
      // The head name reads back as an empty string, not null.
      Assert.Equal("", copy.Head.Name);
      // Materials stays null after the round trip, while LinkCodes comes back as an empty
      // collection rather than null.
      Assert.Null(parametersCopy.Materials);
      Assert.Empty(parametersCopy.LinkCodes);
    }
  }
}

/*
 * Tests CivMeshTriangles.FromSurfacePoints, which takes a flat array of x, y and z values (three
 * corners per triangle), a material id and an x, y offset. The tests check that equal corners
 * merge into one vertex and that stored faces wind counter-clockwise unless the material is
 * negative. They also check the texture faces and the begin, progress and end events.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.CVE.Data.Civil;
using Ignytion.Math.Core;
using Xunit;

namespace CivilView.Tests
{
  public class MeshTests
  {
    /// <summary>
    /// A 4 x 3 grid of unit squares, two triangles each, every second triangle given clockwise,
    /// followed by one triangle whose corners, once shifted by (100, 200), are (12, 3, 4) and
    /// (1, 23, 4) and must stay apart.
    /// </summary>
    static double[] SurfacePoints()
    {
      var points = new List<double>();
      for (int x = 0; x < 4; x++)
        for (int y = 0; y < 3; y++)
        {
          // The first triangle winds counter-clockwise and the second clockwise; z = x + y gives
          // shared corners identical coordinates, so they can merge.
          points.AddRange(new double[] { x, y, x + y, x + 1, y, x + y + 1, x + 1, y + 1, x + y + 2 });
          points.AddRange(new double[] { x, y, x + y, x, y + 1, x + y + 1, x + 1, y + 1, x + y + 2 });
        }
      points.AddRange(new double[] { 12 - 100, 3 - 200, 4, 1 - 100, 23 - 200, 4, -5 - 100, 0 - 200, 4 });
      return points.ToArray();
    }

    /// <summary>
    /// Twice the signed area of the face in the XY plane, positive for counter-clockwise corners;
    /// for example, (0,0), (1,0), (1,1) gives 1.
    /// </summary>
    static double SignedArea(IList<Vec3D> v, CivMeshTriangle f)
    {
      return (v[f.IndexB].X - v[f.IndexA].X) * (v[f.IndexC].Y - v[f.IndexA].Y) - (v[f.IndexC].X - v[f.IndexA].X) * (v[f.IndexB].Y - v[f.IndexA].Y);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FromSurfacePointsMergesSharedCornersStoresFacesCounterClockwiseAndReportsProgress(bool textured)
    {
      var mesh = new CivMeshTriangles();
      var begin = new List<OptimizeMeshBeginEventArgs>();
      var progress = new List<OptimizeMeshProgressEventArgs>();
      var end = new List<OptimizeMeshEndEventArgs>();
      mesh.MeshFromSurfacePointsBegin += (o, e) => begin.Add(e);
      mesh.MeshFromSurfacePointsProgress += (o, e) => progress.Add(e);
      mesh.MeshFromSurfacePointsEnd += (o, e) => end.Add(e);
      var points = SurfacePoints();

      var count = textured
        ? mesh.FromSurfacePoints(points, 9, -1, -1, 100, 200)
        : mesh.FromSurfacePoints(points, 9, 100, 200);

      // A 4 x 3 grid has 5 x 4 = 20 distinct corners, plus 3 for the lone triangle; its 24
      // triangles plus that one make 25 faces.
      Assert.Equal(5 * 4 + 3, count);
      Assert.Equal(count, mesh.Vertices.Count);
      Assert.Equal(25, mesh.Faces.Count);
      Assert.Contains(new Vec3D(12, 3, 4), mesh.Vertices);
      Assert.Contains(new Vec3D(1, 23, 4), mesh.Vertices);
      // This is grid corner (4, 3, 7) moved by the offset, which is added to x and y but not to z.
      Assert.Contains(new Vec3D(104, 203, 7), mesh.Vertices);
      // Triangles given clockwise come back reversed.
      Assert.All(mesh.Faces, f => Assert.True(SignedArea(mesh.Vertices, f) > 0));
      Assert.All(mesh.Faces, f => Assert.Equal(9, f.MaterialId));
      Assert.Equal(textured ? 25 : 0, mesh.TextureFaces.Count);
      var b = Assert.Single(begin);
      // PointCount is the length of the raw double array, 225, not a count of corners.
      Assert.Equal(points.Length, b.PointCount);
      Assert.Equal(25, b.FaceCount);
      Assert.NotEmpty(progress);
      Assert.True(progress.Select(p => p.CurrentFaceNumber).SequenceEqual(progress.Select(p => p.CurrentFaceNumber).OrderBy(n => n)));
      var e1 = Assert.Single(end);
      Assert.Equal(count, e1.RemainingPointCount);
      Assert.Equal(25, e1.RemainingFaceCount);
    }

    [Fact]
    public void TexturedMeshMapsTheExtentToTheRepeatAndANegativeMaterialReversesTheFaces()
    {
      var mesh = new CivMeshTriangles();

      // One counter-clockwise triangle, 200 wide and 100 tall, with material -3 and no offset.
      mesh.FromSurfacePoints(new double[] { 0, 0, 0, 200, 0, 0, 200, 100, 0 }, -3, 50, -2, 0, 0);

      var face = Assert.Single(mesh.Faces);
      // The negative material is stored as 3 and the face is reversed, so its signed area is
      // negative.
      Assert.Equal(3, face.MaterialId);
      Assert.True(SignedArea(mesh.Vertices, face) < 0);
      var uv = mesh.TextureVertices;
      var t = Assert.Single(mesh.TextureFaces);
      // The texture face lists its corners reversed as well, while the uv entries follow input
      // order.
      Assert.Equal(new[] { 2, 1, 0 }, new[] { t.IndexA, t.IndexB, t.IndexC });
      Assert.Equal(new Vec3D(0, 0, 0), uv[0]);
      Assert.Equal(new Vec3D(4, 0, 0), uv[1]);
      Assert.Equal(new Vec3D(4, 2, 0), uv[2]);
    }
  }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Ignytion.Core.Extensions;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Represents a set of triangles that is used to form a mesh.
    /// </summary>
    public class CivMeshTriangles
    {
        #region [ Events Public ]

        /// <summary>
        /// Event to signal that optimization of mesh points has begun.
        /// </summary>
        public event EventHandler<OptimizeMeshBeginEventArgs> MeshFromSurfacePointsBegin;
        /// <summary>
        /// Event to signal that optimization of mesh points has ended.
        /// </summary>
        public event EventHandler<OptimizeMeshEndEventArgs> MeshFromSurfacePointsEnd;
        /// <summary>
        /// Event to signal that mesh optimization is in progress.
        /// </summary>
        public event EventHandler<OptimizeMeshProgressEventArgs> MeshFromSurfacePointsProgress;
        #endregion [ Events Public ]

        #region [ Fields - Public ]

        /// <summary>
        /// The lists are readonly and exposed through properties, so callers and Clear work on the
        /// same instances.
        /// </summary>
        private readonly List<Vec3D> _vertices = new List<Vec3D>();
        private readonly List<CivMeshTriangle> _faces = new List<CivMeshTriangle>();
        private readonly List<Vec3D> _textureVertices = new List<Vec3D>();
        private readonly List<CivMeshTextureTriangle> _textureFaces = new List<CivMeshTextureTriangle>();

        /// <summary>
        /// The vertices, where each element is [x,y,z].
        /// </summary>
        public IList<Vec3D> Vertices { get { return _vertices; } }
        /// <summary>
        /// The list of faces of the mesh.
        /// </summary>
        public IList<CivMeshTriangle> Faces { get { return _faces; } }
        /// <summary>
        /// THe list of texture vertices, where each element is [u,v,w].
        /// </summary>
        public IList<Vec3D> TextureVertices { get { return _textureVertices; } }
        /// <summary>
        /// The list of faces of the texture.
        /// </summary>
        public IList<CivMeshTextureTriangle> TextureFaces { get { return _textureFaces; } }

        #endregion [ Properties - Public ]

        #region [ Methods - Public ]

        /// <summary>
        /// Clear the mesh's data.
        /// </summary>
        public void Clear()
        {
            // Empties all four lists together so face indices never point past the vertex lists.
            _vertices.Clear();
            _faces.Clear();
            _textureVertices.Clear();
            _textureFaces.Clear();
        }

        /// <summary>
        /// Loads triangles in to the mesh from the passed-in point data.
        /// </summary>
        /// <param name="surfacePoints">The surface points.</param>
        /// <param name="materialId">The material id to use for all the triangle faces created.</param>
        /// <param name="shiftX">Value to adjust the X value of each point by.</param>
        /// <param name="shiftY">Value to adjust the Y value of each point by.</param>
        /// <returns>Number of optimized triangle vertices that were created.</returns>
        public int FromSurfacePoints(double[] surfacePoints, int materialId, double shiftX, double shiftY)
        {
            int nItems = surfacePoints.Length;
            // Each triangle takes 9 doubles, so 100 values give 11 triangles and the last value is
            // ignored.
            var triangleCount = nItems/((3*3)); // point data has no breakline support so there are (3 points * 3 coordinates)

            bool sendProgress = false;
            // Progress events are only sent when a Begin handler is attached, even if a Progress
            // handler exists.
            if (MeshFromSurfacePointsBegin != null)
            {
                sendProgress = true;
            }
            // Figure out the percentage count at which to send events
            int percentageCount = 10;
            // Larger meshes report more often, e.g. 200,000 triangles use 40 steps of 5,000.
            if (triangleCount >= 50000)
            {
                percentageCount = 20;
            }
            if (triangleCount >= 100000)
            {
                percentageCount = 40;
            }
            if (triangleCount >= 500000)
            {
                percentageCount = 50;
            }
            if (triangleCount >= 1000000)
            {
                percentageCount = 100;
            }
            var outputFrequency = triangleCount/percentageCount;
            var nextOutput = outputFrequency;
            // With under twice percentageCount triangles the step is 0 or 1, so progress is
            // switched off instead of firing each triangle.
            if (outputFrequency <= 1)
            {
                sendProgress = false;
            }
            if (MeshFromSurfacePointsBegin != null)
            {
                OnMeshFromSurfacePointsBegin(new OptimizeMeshBeginEventArgs(nItems, triangleCount));
            }

            // Hashset - who cares if because we have to use ToString
            var bookmarks = new Hashtable(nItems); // a nitem * 9 length array, will only have unique ndoes, so put it into a hash table so we can track the unique ones
            var counter = 0; // dummy counter for array
            for (int i = 0; i < triangleCount; i++)
            {
                // The 3-sided triangle
                var vertex = new Vec3D[3];
                // The byte form of the vertex so we don't add duplcates to the Vertex list
                var vertexByteForm = new string[3];
                // for each vertex... add the surface points to it, shifted in X and Y
                for (int j = 0; j < 3; j++ )
                {
                    vertex[j].X = (surfacePoints[counter] + shiftX);
                    vertex[j].Y = (surfacePoints[counter + 1] + shiftY);
                    vertex[j].Z = surfacePoints[counter + 2];
                    vertexByteForm[j] = String.Format(CultureInfo.InvariantCulture, "{0:R};{1:R};{2:R}", vertex[j].X, vertex[j].Y, vertex[j].Z);
                    // Next index... *3 because of components
                    counter+= 3;
                }

                var bookmark = new int[3];
                for (int j = 0; j < 3; j++ )
                {
                    // If this vertex has already been added, just reference it in the triangle index list
                    if (bookmarks.ContainsKey(vertexByteForm[j]))
                    {
                        bookmark[j] = (int)bookmarks[vertexByteForm[j]];
                    }
                    else // otherwise add it to the bookmarked and vertex list
                    {
                        _vertices.Add(vertex[j]);
                        bookmark[j] = _vertices.Count - 1; // bookmark is where the points are in the vertex list
                        bookmarks.Add(vertexByteForm[j], bookmark[j]);
                    }
                }
                // Faces whose XY winding is clockwise are stored with A and C swapped so all end
                // counter-clockwise in plan.
                if (ReverseFaceOrder(_vertices[bookmark[0]], _vertices[bookmark[1]], _vertices[bookmark[2]]))
                {
                    _faces.Add(new CivMeshTriangle(bookmark[2], bookmark[1], bookmark[0], materialId));
                }
                else
                {
                    _faces.Add(new CivMeshTriangle(bookmark[0], bookmark[1], bookmark[2], materialId));
                }

                if (sendProgress)
                {
                    if (i >= nextOutput)
                    {
                        nextOutput += outputFrequency;
                        OnMeshFromSurfacePointsProgress(new OptimizeMeshProgressEventArgs(nItems, triangleCount, Vertices.Count, Faces.Count, i));
                    }
                }
            }
            bookmarks.Clear();

            if (MeshFromSurfacePointsEnd != null)
            {
                OnMeshFromSurfacePointsEnd(new OptimizeMeshEndEventArgs(nItems, triangleCount, Vertices.Count, Faces.Count));
            }

            // Returns the merged vertex count; the mesh is appended to, so an uncleared mesh
            // counts its earlier vertices too.
            return _vertices.Count;
        }

        /// <summary>
        /// Loads triangles in to the mesh from the passed-in point data. Note: Breaklines are not used.
        /// </summary>
        /// <param name="surfacePoints">The surface points.</param>
        /// <param name="materialId">The material id to use for all the triangle faces created.</param>
        /// <param name="uRepeat">The number of times to repeat a u value across the mesh.
        /// <br/>If uRepeat is positive, it is the distance between since UV Wrapping (a repeat of 1 is the extent of the mesh).
        /// <br/>If uRepeat is negative, it is how many times the UV gets repeated across the mesh.</param>
        /// <param name="vRepeat">The number of times to repeat a v value across the mesh.
        /// <br/>If vRepeat is positive, it is the distance since UV Wrapping (a repeat of 1 is the extent of the mesh).
        /// <br/>If vRepeat is negative, it is how many times the UV gets repeated across the mesh.</param>
        /// <param name="shiftX">Value to adjust the X value of each point by.</param>
        /// <param name="shiftY">Value to adjust the Y value of each point by.</param>
        /// <returns>Number of optimized triangle vertices that were created.</returns>
        public int FromSurfacePoints(double[] surfacePoints, int materialId, double uRepeat, double vRepeat, double shiftX, double shiftY)
        {
            int nItems = surfacePoints.Length;
            var triangleCount = nItems/((3*3)); // point data has no breakline support so there are (3 points * 3 coordinates)

            bool sendProgress = false;
            if (MeshFromSurfacePointsBegin != null)
            {
                sendProgress = true;
            }
            // Figure out the percentage count at which to send events
            int percentageCount = 10;
            if (triangleCount >= 50000)
            {
                percentageCount = 20;
            }
            if (triangleCount >= 100000)
            {
                percentageCount = 40;
            }
            if (triangleCount >= 500000)
            {
                percentageCount = 50;
            }
            if (triangleCount >= 1000000)
            {
                percentageCount = 100;
            }
            var outputFrequency = triangleCount/percentageCount;
            var nextOutput = outputFrequency;
            if (outputFrequency <= 1)
            {
                sendProgress = false;
            }
            if (MeshFromSurfacePointsBegin != null)
            {
                OnMeshFromSurfacePointsBegin(new OptimizeMeshBeginEventArgs(nItems, triangleCount));
            }

            // A negative material id flips the face order; the id itself is stored positive
            bool reverseOrder = false;
            // A negative id both requests reversed winding and is stored as its magnitude.
            if (materialId < 0)
            {
                reverseOrder = true;
                materialId = -materialId;
            }

            // UV Repeat = file's unmodified UV's already set repeat count - the value here defines how many times the UV is repeated across the extent
            // So if this value were set to zero, their would be no repeat since 0 means no repeat

            // If this method goes to another method that doesn't allow blank... make it 1 since that is an actual width
            // Finally, to throw in negative numbers... negative numbers mean something... but if the final user fills in blank, it's not really reallly a negative and it will error
            if (uRepeat == 0)
            {
                // A repeat of 0 would divide by zero below, so it is treated as 1.
                uRepeat = 1;
            }
            if (vRepeat == 0)
            {
                vRepeat = 1;
            }

            // So the first question is... what are the dimensions?
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            var counter = 0;
            // Scans every point, including any beyond the last full triangle, so the extent may
            // exceed the faces.
            for (int i = 0; i < nItems/3; i++)
            {
                var x = surfacePoints[counter] + shiftX;
                var y = surfacePoints[counter + 1] + shiftY;
                if (x < minX)
                {
                    minX = x;
                } 
                if (x > maxX)
                {
                    maxX = x;
                }
                if (y < minY)
                {
                    minY = y;
                }
                if (y > maxY)
                {
                    maxY = y;
                }
                counter += 3;
            }
            // A mesh flat in X or Y gives zero width or height, and the UV divisions below produce
            // NaN or infinity.
            var width = maxX - minX;
            var height = maxY - minY;

            // Hashset - who cares if because we have to use ToString
            var bookmarks = new Hashtable(nItems); // a nitem * 9 length array, will only have unique ndoes, so put it into a hash table so we can track the unique ones
            // Texture vertices are merged by their own UV key, separately from the position
            // merging.
            var bookmarkTextures = new Hashtable(nItems);
            counter = 0; // dummy counter for array
            for (int i = 0; i < triangleCount; i++)
            {
                var vertex = new Vec3D[3];
                // for each vertex... add the surface points to it, shifted in X and Y
                var vertexByteForm = new string[3];
                for (int j = 0; j < 3; j++ )
                {
                    vertex[j].X = (surfacePoints[counter] + shiftX);
                    vertex[j].Y = (surfacePoints[counter + 1] + shiftY);
                    vertex[j].Z = surfacePoints[counter + 2];
                    vertexByteForm[j] = String.Format(CultureInfo.InvariantCulture, "{0:R};{1:R};{2:R}", vertex[j].X, vertex[j].Y, vertex[j].Z);
                    // Next index... *3 because of components
                    counter+= 3;
                }
                var bookmark = new int[3];
                for (int j = 0; j < 3; j++ )
                {
                    // If this vertex has already been added, just reference it in the triangle index list
                    var key = vertexByteForm[j];
                    if (bookmarks.ContainsKey(key))
                    {
                        bookmark[j] = (int)bookmarks[key];
                    }
                    else // otherwise add it to the bookmarked and vertex list
                    {
                        _vertices.Add(vertex[j]);
                        bookmark[j] = _vertices.Count - 1; // bookmark is where the points are in the vertex list
                        bookmarks.Add(key, bookmark[j]);
                    }
                }
                var textureCoordinateIndexes = new int[3];
                var textureCoordinates = new Vec3D[3];
                // Now that we got the point's index, we computed the uv index and also add it to the texture point ist
                // for this, we'll use the bounding box boundary
                for (int j = 0; j < 3; j++)
                {
                    if (uRepeat < 0.0)
                    {
                        // Negative repeat sets the count across the extent: -4 maps X from 0 to 4.
                        textureCoordinates[j].X = (((vertex[j].X - minX)/width))*(Math.Abs(uRepeat));
                    }
                    else
                    {
                        // Positive repeat divides the extent: width 200 and repeat 50 give uUnit
                        // 4, so U runs from 0 to 4.
                        var uUnit = width/uRepeat;
                        textureCoordinates[j].X = (((vertex[j].X - minX)/width)) * uUnit;
                    }
                    if (vRepeat < 0.0)
                    {
                        textureCoordinates[j].Y = (((vertex[j].Y - minY)/height))*(Math.Abs(vRepeat));
                    }
                    else
                    {
                        var vUnit = height/vRepeat;
                        textureCoordinates[j].Y = (((vertex[j].Y - minY)/height)) * vUnit;
                    }
                    // Only U and V form the key; Z in the texture vertex stays at its default.
                    var textureKey = String.Format(CultureInfo.InvariantCulture, "{0:R};{1:R}", textureCoordinates[j].X, textureCoordinates[j].Y);
                    if (bookmarkTextures.ContainsKey(textureKey))
                    {
                        textureCoordinateIndexes[j] = (int)bookmarkTextures[textureKey];
                    }
                    else
                    {
                        _textureVertices.Add(textureCoordinates[j]);
                        textureCoordinateIndexes[j] = _textureVertices.Count - 1; // bookmark is where the points are in the vertex list
                        bookmarkTextures.Add(textureKey, textureCoordinateIndexes[j]);
                    }
                }

                // Put the node indexes in ccw order if they aren't already in that order because right now the triangles have
                // no promise they are in ccw order
                if (ReverseFaceOrder(_vertices[bookmark[0]], _vertices[bookmark[1]], _vertices[bookmark[2]]))
                {
                    // The negative id request inverts the result of the winding check, so these
                    // faces end clockwise.
                    if (reverseOrder)
                    {
                        _faces.Add(new CivMeshTriangle(bookmark[0], bookmark[1], bookmark[2], materialId));
                        _textureFaces.Add(new CivMeshTextureTriangle(textureCoordinateIndexes[0], textureCoordinateIndexes[1],
                                                                     textureCoordinateIndexes[2]));
                    }
                    else
                    {
                        _faces.Add(new CivMeshTriangle(bookmark[2], bookmark[1], bookmark[0], materialId));
                        _textureFaces.Add(new CivMeshTextureTriangle(textureCoordinateIndexes[2], textureCoordinateIndexes[1],
                                                                     textureCoordinateIndexes[0]));
                    }
                }
                else
                {
                    if (reverseOrder)
                    {
                        _faces.Add(new CivMeshTriangle(bookmark[2], bookmark[1], bookmark[0], materialId));
                        _textureFaces.Add(new CivMeshTextureTriangle(textureCoordinateIndexes[2], textureCoordinateIndexes[1],
                                                                     textureCoordinateIndexes[0]));
                    }
                    else
                    {
                        _faces.Add(new CivMeshTriangle(bookmark[0], bookmark[1], bookmark[2], materialId));
                        _textureFaces.Add(new CivMeshTextureTriangle(textureCoordinateIndexes[0], textureCoordinateIndexes[1],
                                                                     textureCoordinateIndexes[2]));
                    }
                }

                if (sendProgress)
                {
                    if (i >= nextOutput)
                    {
                        nextOutput += outputFrequency;
                        OnMeshFromSurfacePointsProgress(new OptimizeMeshProgressEventArgs(nItems, triangleCount, Vertices.Count, Faces.Count, i));
                    }
                }
            }
            bookmarks.Clear();
            bookmarkTextures.Clear();

            if (MeshFromSurfacePointsEnd != null)
            {
                OnMeshFromSurfacePointsEnd(new OptimizeMeshEndEventArgs(nItems, triangleCount, Vertices.Count, Faces.Count));
            }

            return _vertices.Count;
        }
        #endregion [ Methods - Public ]

        #region [ Methods - Private ]

        /// <summary>
        /// True when the signed XY area is negative, i.e. the points are clockwise in plan; Z is
        /// ignored and degenerate triangles return false.
        /// </summary>
        private static bool ReverseFaceOrder(Vec3D p1, Vec3D p2, Vec3D p3)
        {
            return ((p2.X - p1.X)*(p3.Y - p1.Y) - (p3.X - p1.X)*(p2.Y - p1.Y)) < 0.0;
        }
        #endregion [ Methods - Private ]

        #region [ Events - Private Events of the Class ]

        private void OnMeshFromSurfacePointsBegin(OptimizeMeshBeginEventArgs e)
        {
            // Called only after the caller checks for a handler, or for Progress when Begin has
            // one.
            MeshFromSurfacePointsBegin.RaiseEvent(this, e);
        }

        private void OnMeshFromSurfacePointsEnd(OptimizeMeshEndEventArgs e)
        {
            MeshFromSurfacePointsEnd.RaiseEvent(this, e);
        }

        private void OnMeshFromSurfacePointsProgress(OptimizeMeshProgressEventArgs e)
        {
            MeshFromSurfacePointsProgress.RaiseEvent(this, e);
        }
        #endregion [ Events - Private Events of the Class ]
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Represents a triangle for a mesh.
    /// </summary>
    public class CivMeshTriangle
    {
        #region [ Properties - Public ]
        /// <summary>
        /// Index of vertex A.
        /// </summary>
        public int IndexA { get; set; }

        /// <summary>
        /// Index of vertex B.
        /// </summary>
        public int IndexB { get; set; }

        /// <summary>
        /// Index of vertex C.
        /// </summary>
        public int IndexC { get; set; }

        /// <summary>
        /// Index of the vertices as an array of 3.
        /// </summary>
        public int[] Index { get { return new [] {IndexA, IndexB, IndexC}; } }

        /// <summary>
        /// Material ID of face.
        /// </summary>
        public int MaterialId { get; set; }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Create a mesh triangle.
        /// </summary>
        public CivMeshTriangle()
        {
        }

        /// <summary>
        /// Create a mesh triangle.
        /// </summary>
        /// <param name="indexA">Index of vertex A.</param>
        /// <param name="indexB">Index of vertex B.</param>
        /// <param name="indexC">Index of vertex C.</param>
        public CivMeshTriangle(int indexA, int indexB, int indexC)
        {
            // MaterialId stays 0 with this overload.
            IndexA = indexA;
            IndexB = indexB;
            IndexC = indexC;
        }

        /// <summary>
        /// Create a mesh triangle from an index of 3 elements.
        /// </summary>
        /// <param name="index">Array of 3 elements - the index of the vertices.</param>
        public CivMeshTriangle(IList<int> index)
        {
            // Reads the first three entries only; fewer than three throws, extra ones are ignored.
            IndexA = index[0];
            IndexB = index[1];
            IndexC = index[2];
        }

        /// <summary>
        /// Create a mesh triangle.
        /// </summary>
        /// <param name="indexA">Index of vertex A.</param>
        /// <param name="indexB">Index of vertex B.</param>
        /// <param name="indexC">Index of vertex C.</param>
        /// <param name="materialId">MaterialID</param>
        public CivMeshTriangle(int indexA, int indexB, int indexC, int materialId)
        {
            IndexA = indexA;
            IndexB = indexB;
            IndexC = indexC;
            MaterialId = materialId;
        }

        /// <summary>
        /// Create a mesh triangle from an index of 3 elements.
        /// </summary>
        /// <param name="index">Array of 3 elements - the index of the vertices.</param>
        /// <param name="materialId">MaterialID</param>
        public CivMeshTriangle(IList<int> index, int materialId)
        {
            // Same three-entry rule as the list overload without a material id.
            IndexA = index[0];
            IndexB = index[1];
            IndexC = index[2];
            MaterialId = materialId;
        }
        #endregion
    }
}

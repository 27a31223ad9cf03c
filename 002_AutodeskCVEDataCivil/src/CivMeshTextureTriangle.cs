using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Represents a triangle for a mesh.
    /// </summary>
    public class CivMeshTextureTriangle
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

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Leaves all three indices at 0 until they are set.
        /// </summary>
        public CivMeshTextureTriangle()
        {
        }

        /// <summary>
        /// Create a mesh triangle.
        /// </summary>
        /// <param name="indexA">Index of vertex A.</param>
        /// <param name="indexB">Index of vertex B.</param>
        /// <param name="indexC">Index of vertex C.</param>
        public CivMeshTextureTriangle(int indexA, int indexB, int indexC)
        {
            IndexA = indexA;
            IndexB = indexB;
            IndexC = indexC;
        }

        /// <summary>
        /// Create a mesh triangle from an index of 3 elements.
        /// </summary>
        /// <param name="index">Array of 3 elements - the index of the vertices.</param>
        public CivMeshTextureTriangle(IList<int> index)
        {
            // Only the first three entries are read; a list shorter than three throws.
            IndexA = index[0];
            IndexB = index[1];
            IndexC = index[2];
        }
        #endregion
    }
}

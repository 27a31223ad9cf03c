using System;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Class that supplies the number of points and faces in a mesh on optimization setup.
    /// </summary>
    public sealed class OptimizeMeshBeginEventArgs : EventArgs
    {
        
        /// <summary>
        /// The method passes the raw coordinate count as pointCount and the triangle count as
        /// faceCount.
        /// </summary>
        public OptimizeMeshBeginEventArgs(int pointCount, int faceCount)
        {
            PointCount = pointCount;
            FaceCount = faceCount;
        }

        public int PointCount { get; private set; }
        public int FaceCount { get; private set; }

    }

    /// <summary>
    /// Class that supplies number of points and faces in mesh pre and post optimization.
    /// </summary>
    public sealed class OptimizeMeshEndEventArgs : EventArgs
    {
        /// <summary>
        /// Callers pass the raw input value count and triangle count, then the vertex and face
        /// counts after merging.
        /// </summary>
        public OptimizeMeshEndEventArgs(int pointCount, int faceCount, int remainingPointCount, int remainingFaceCount)
        {
            PointCount = pointCount;
            FaceCount = faceCount;
            RemainingPointCount = remainingPointCount;
            RemainingFaceCount = remainingFaceCount;
        }

        /// <summary>
        /// Number of points pre optimization.
        /// </summary>
        public int PointCount { get; private set; }
        /// <summary>
        /// Number of post optimization points.
        /// </summary>
        public int RemainingPointCount { get; private set; }

        /// <summary>
        /// Number of faces pre optimization.
        /// </summary>
        public int FaceCount { get; private set; }
        /// <summary>
        /// Number of faces post optimization.
        /// </summary>
        public int RemainingFaceCount { get; private set; }
    }


    /// <summary>
    /// Class that supplies number of points and faces in mesh and progress information.
    /// </summary>
    public sealed class OptimizeMeshProgressEventArgs : EventArgs
    {
        /// <summary>
        /// CurrentFaceNumber is the zero-based index of the triangle being processed when the event
        /// fired.
        /// </summary>
        public OptimizeMeshProgressEventArgs(int pointCount, int faceCount, int currentPointCount, int currentFaceCount, int currentFaceNumber)
        {
            PointCount = pointCount;
            FaceCount = faceCount;
            CurrentPointCount = currentPointCount;
            CurrentFaceCount = currentFaceCount;
            CurrentFaceNumber = currentFaceNumber;
        }

        public int PointCount { get; private set; }
        public int CurrentPointCount { get; private set; }

        public int FaceCount { get; private set; }
        public int CurrentFaceCount { get; private set; }
        public int CurrentFaceNumber { get; private set; }
    }
}

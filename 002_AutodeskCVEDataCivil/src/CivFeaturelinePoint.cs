/*
 * Holds one feature-line point, a break flag, a station value and a 3D coordinate, and copies it
 * to and from a binary stream. Read and Write handle the fields in the same order, so bytes
 * written by Write restore the same point through Read.
 */
using System;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Civil
{
    public class CivFeaturelinePoint
    {
        public Boolean IsBreak { get; set; }

        public Double Station { get; set; }

        public Vec3D Coordinate { get; set; }

        public CivFeaturelinePoint()
        {
            Initialize();
        }

        public CivFeaturelinePoint(
            Boolean isBreak,
            Double station,
            Vec3D coordinate)
        {
            Initialize();
            IsBreak = isBreak;
            Station = station;
            Coordinate = coordinate;
        }

        private void Initialize()
        {
            Coordinate = Vec3D.Zero;
            IsBreak = false;
            Station = 0.0;
        }

        /// <summary>
        /// Reads must stay in Write's order; reordering either side alone makes later fields read
        /// shifted bytes.
        /// </summary>
        public void Read(System.IO.BinaryReader br)
        {
            IsBreak = br.ReadBoolean();
            Station = br.ReadDouble();
            Coordinate = IoHelper.ReadVec3D(br);
        }

        public void Write(System.IO.BinaryWriter bw)
        {
            bw.Write(IsBreak);
            bw.Write(Station);
            IoHelper.Write(bw, Coordinate);
        }

    }
}

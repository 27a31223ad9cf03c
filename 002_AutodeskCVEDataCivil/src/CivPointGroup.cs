using System.IO;
using System.Text;
using System.Collections.Generic;

using Autodesk.CVE.Data.Vesper;

using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Class representing a Civil 3D point group item
	/// </summary> 
	public class CivPointGroup : CivItem
	{
		#region --- Properties ---

		/// <summary>
		/// Whether or not we are out-of-date and need extraction
		/// </summary>
		public bool IsOutOfDate { get; set; }


		/// <summary>
		/// The type of item
		/// </summary>
		public override CivItemType ItemType
		{
			get { return CivItemType.PointGroup; }
		}

		/// <summary>
		/// Attempts to retrieve the full name corresponding to the item's reference name.
		/// </summary>
		public override string FullName
		{
			// The localized text is used as a format pattern with Head.Name as {0}. Any literal
			// braces in it must be doubled.
			get { return string.Format(Localizer.Get("RefNameFullCivilPointGroup"), Head.Name); }
		}


		/// <summary>
		/// Attempts to retrieve the short (Twixt) name corresponding to the item's reference name.
		/// </summary>
		public override string ShortName
		{
			get { return string.Format(Localizer.Get("RefNameShortCivilPointGroup"), Head.Name); }																														   
		}

		/// <summary>
		/// Whether or not this item can be visualized
		/// </summary>
		public override bool CanVisualize
		{ 
			// This is true even for an empty group. In that case AsVesper returns null and
			// ComputeBoundary sets Boundary to null.
			get { return true; }
		}
		

		/// <summary>
		/// The listing of points in the point group
		/// </summary>
		public IList<CivPoint> Points
		{
			// Callers get the live list, not a copy. Adding or removing points changes what Write,
			// ComputeBoundary, AsText and AsVesper see.
			get { return _points; }
		}
		/// <summary>
		/// The list instance lasts as long as the group. Clear empties it rather than replacing it,
		/// so lists obtained earlier through Points stay valid.
		/// </summary>
		private readonly List<CivPoint> _points = new List<CivPoint>();
		#endregion
		
		// --------------------------------------------------------------------------------------------

		#region --- Constructors / Initializers ---

		/// <summary>
		/// Constructor
		/// </summary>
		public CivPointGroup()
		{
			// Initialize
			Initialize();
		}

		/// <summary>
		/// Initializes the data
		/// </summary>
		private void Initialize()
		{
			// Initialize item data
			IsOutOfDate = false;
				
			// Reconstructed Data
			InitializeReconstructedData();

			// Process Data
			InitializeProcessData();

			// Initialize base
			base.Initialize();
		}
				
		/// <summary>
		/// Initialize the reconstructed data
		/// </summary>
		private void InitializeReconstructedData()
		{
			// Initialize the data
			base.InitializeReconstructedData();
		}
				
		/// <summary>
		/// Initialize the process data
		/// </summary>
		private void InitializeProcessData()
		{	
			// Initialize data
			base.InitializeProcessData();
		}

		#endregion

		// --------------------------------------------------------------------------------------------
		
		#region --- Clearing Methods ---

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing">Whether or not to dispose contained resources contents should not be used</param>
		protected override void Dispose(bool disposing)
		{
			// Don't do new disposes
			if (!Disposed)
			{
				// If disposing
				if (disposing)
				{
					// Clear
					Clear(false);
				}
				
				// Set that we are disposed
				Disposed = true;		 
			}
		}

		/// <summary>
		/// Clear
		/// </summary>		 
		/// <param name="initialize">Whether or not to re-initialize the cleared data</param>
		public override void Clear(bool initialize)
		{
			// Clear classes
			_points.Clear();
			
			// Clear reconstructed data
			ClearReconstructedData(initialize);	

			// Clear process data
			ClearProcessData(initialize);
			
			// Initialize if need be
			if (initialize) { Initialize(); }	

			// Clear base
			base.Clear(initialize);
		}

		/// <summary>
		/// Clear Reconstructed Data
		/// </summary>		 
		/// <param name="initialize">Whether or not to re-initialize the cleared data</param>
		public override void ClearReconstructedData(bool initialize)
		{
			// Initialize if need be
			if (initialize) { InitializeReconstructedData(); }

			// Base clear
			base.ClearReconstructedData(initialize);
		}

		/// <summary>
		/// Clear Process Data
		/// </summary>		 
		/// <param name="initialize">Whether or not to re-initialize the cleared data</param>
		public override void ClearProcessData(bool initialize)
		{
			// Initialize if need be
			if (initialize) { InitializeProcessData(); }

			// Base clear
			base.ClearProcessData(initialize);
		}
		#endregion

		// --------------------------------------------------------------------------------------------

		#region --- I/O Methods ---

		/// <summary>
		/// Read in the item from the binary stream
		/// </summary>
		/// <param name="br">The binary stream to read from</param>
		/// <param name="parameters">The extraction paramters used for producing this item</param>
		/// <param name="parent">The parent item for this item</param>
		public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
		{
			// Base read  
			base.Read(br, parameters, parent);

			// Read point count
			int count = br.ReadInt32();

			// Loop through points
			for (int index = 0; index < count; index++)
			{
				// Add
				Points.Add(new CivPoint(IoHelper.ReadString(br), IoHelper.ReadString(br), br.ReadInt32(), br.ReadDouble(), IoHelper.ReadVec3D(br)));
			}
		}

		/// <summary>
		/// Write out the data to the binary stream
		/// </summary>
		/// <param name="bw">The BinaryWriter to write with</param>
		public override void Write(BinaryWriter bw)
		{
			// Base write
			base.Write(bw);

			// Write out count
			bw.Write(Points.Count);

			// Loop to write out each individually
			foreach (CivPoint point in Points)
			{	
				// Point data
				IoHelper.Write(bw, point.Name);															
				// Each point is stored as Name, RawDescription, Int32 Number, double Rotation,
				// then the Vec3D. Read hands its reads straight to the CivPoint constructor. C#
				// evaluates arguments left to right, which is why that call consumes the stream in
				// this order. Reordering the constructor's parameters would break it.
				IoHelper.Write(bw, point.RawDescription);											
				bw.Write(point.Number);												
				bw.Write(point.Rotation);
				IoHelper.Write(bw, point.Point);
			}
		}

		/// <summary>
		/// Method to compute the item's Boundary
		/// </summary>
		public override Boundary ComputeBoundary()
		{	
			// If no points
			if (_points.Count == 0)
			{
				// Reset
				Boundary = null;	
			}

			// Otherwise
			else
			{
				// Create boundary
				Boundary = new Boundary();

				// Loop and do position point
				foreach (CivPoint point in _points) { Boundary.Apply(point.Point); }								
			}

			// Return the boundary
			return Boundary;
		}


		/// <summary>
		/// Attempts to retrieve the item as a textual representation
		/// </summary>		 
		/// <returns>The textual representation</returns>
		public override string AsText()
		{
			// Create a string builder
			StringBuilder sb = new StringBuilder();

			//  Base data
			sb.Append(base.AsText() + "\n--- Item Data ---\n");
				
			// Loop and append
			for (int i = 0; i < _points.Count; i++)
			{
				// Get the point
				CivPoint point = _points[i];					
				// The leading index is the list position, not the point Number. For example, "[0]
				// 101, ..." is the first point, with Number 101. Rotation prints raw, in radians.
				sb.AppendFormat("[{0}] {1}, {2} ({3}), [{4}], [{5}]\n", i, point.Number, point.Point, point.Rotation, point.Name, point.RawDescription);	
			}

			// Return
			return sb.ToString();
		}


		/// <summary>
		/// Attempts to obtain a class representing the item as a Vesper class
		/// </summary>
		/// <returns>The Vesper class or null</returns>
		public VesperCivil3DPointGroup AsVesper()
		{			
			// If count is 0
			if (_points.Count == 0) { return null; }

			// Create Vesper point group
			VesperCivil3DPointGroup vesperGroup = new VesperCivil3DPointGroup(Head.Name, Head.Description, Head.UniqueHandle);

			// Loop through
			foreach (CivPoint point in _points)
			{
				// Add (rotation converted from radians to degrees)
				vesperGroup.Points.Add(new VesperCivil3DPoint(point.Point.X, point.Point.Y, point.Point.Z, (point.Rotation * 57.29577951308232), point.Name, point.RawDescription, point.Number));
			}
			// Return it
			return vesperGroup;
		}
		#endregion

		// --------------------------------------------------------------------------------------------
	}
}

using System.Text;
using System.IO;

using Ignytion.Math.Core;
using Ignytion.Math.Geometry3D;

using Autodesk.CVE.Data.Vesper;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Class representing a Civil 3D structure item
	/// </summary> 
	public class CivPipeStructure : CivItem
	{
		#region --- Properties ---

		/// <summary>
		/// The type of item
		/// </summary>
		public override CivItemType ItemType
		{
			// Every pipe structure reports the same item type, whatever data it holds.
			get { return CivItemType.PipeStructure; }
		}

		/// <summary>
		/// Attempts to retrieve the full name corresponding to the item's reference name.
		/// </summary>
		public override string FullName
		{
			// This takes no format argument, unlike point groups and profiles, so every pipe
			// structure shows the same localized full name.
			get { return Localizer.Get("RefNameFullCivilPipeStructure"); }
		}

		/// <summary>
		/// Attempts to retrieve the short (Twixt) name corresponding to the item's reference name.
		/// </summary>
		public override string ShortName
		{
			get { return Localizer.Get("RefNameShortCivilPipeStructure"); }																														   
		}

		/// <summary>
		/// The cover name associated with this pipe structure (not always the same as EntityName)
		/// </summary>
		public string Cover { get; set; }	


		/// <summary>
		/// The frame name associated with this pipe structure (not always the same as EntityName)
		/// </summary>
		public string Frame { get; set; }	


		/// <summary>
		/// The grate name associated with this pipe structure (not always the same as EntityName)
		/// </summary>
		public string Grate { get; set; }	


		/// <summary>
		/// The network name of the pipe network (owner of the part definition that generated this structure)
		/// </summary>
		public string NetworkName { get; set; }	

		
		/// <summary>
		/// The material associated with the structure
		/// </summary>
		public string Material { get; set; }	


		/// <summary>
		/// The description of the part definition
		/// </summary>
		public string PartDescription { get; set; }	


		/// <summary>
		/// The size name of the part
		/// </summary>
		public string PartSizeName { get; set; }
		/// <summary>
		/// PartSubType is the eighth string in the stored layout, right after PartSizeName. Keep
		/// that slot in both Read and Write if the property moves.
		/// </summary>
		public string PartSubType { get; set; }	


		/// <summary>
		/// The PipeNetwork's handle as the owner of the part definition that generated this structure
		/// </summary>
		public long PipeNetworkHandle { get; set; }

		
		/// <summary>
		/// The PartDef's handle is the handle of the also the Civil 3D Structure
		/// </summary>
		public long PartDefHandle { get; set; }

		
		/// <summary>
		/// The number of parts that this pipe-structure is connected to
		/// </summary>
		public int ConnectedPartCount { get; set; }

		
		/// <summary>
		/// The number of pipes the structure is connected to
		/// </summary>
		public int ConnectedPipesCount { get; set; }	


		/// <summary>
		/// The rotation of the structure
		/// </summary>
		public double Rotation { get; set; }

		
		/// <summary>
		/// Height of the bounding shape
		/// </summary>
		public double Height { get; set; }

		
		/// <summary>
		/// The height of the structure's frame
		/// </summary>
		public double FrameHeight { get; set; }	


		/// <summary>
		/// The diameter of the structure's frame
		/// </summary>
		public double FrameDiameter { get; set; }	


		/// <summary>
		/// The wall thickness of the structure
		/// </summary>
		public double WallThickness { get; set; }

		
		/// <summary>
		/// The floor thickness of the structure
		/// </summary>
		public double FloorThickness { get; set; }


		/// <summary>
		/// The height of the cone shaped part of the structure (if present)
		/// </summary>
		public double ConeHeight { get; set; }

		
		/// <summary>
		/// The rim elevation of the structure
		/// </summary>
		public double RimElevation { get; set; }

		
		/// <summary>
		/// The height from top of rim to structure sump
		/// </summary>
		public double RimToSumpHeight { get; set; }
		
		
		/// <summary>
		/// The sump depth of the structure
		/// </summary>
		public double SumpDepth { get; set; }


		/// <summary>
		/// The sump elevation of the structure
		/// </summary>
		public double SumpElevation { get; set; }


		/// <summary>
		/// The barrel / pipe clearance of the structure
		/// </summary>
		public double BarrelPipeClearance { get; set; }


		/// <summary>
		/// The diameter (or width) of the Structure, regardless of coning or not
		/// </summary>
		public double DiameterOrWidth { get; set; }


		/// <summary>
		/// The diameter (or width) of the inner Structure layer, regardless of coning or not
		/// </summary>
		public double InnerDiameterOrWidth { get; set; }


		/// <summary>
		/// The length of the structure, regardless of coning or not
		/// </summary>
		public double Length { get; set; }


		/// <summary>
		/// The length of the inner Structure layer, regardless of coning or not
		/// </summary>
		public double InnerLength { get; set; }						   

		
		/// <summary>
		/// The center position of the structure
		/// </summary>
		public Vec3D Position { get; set; }

		
		/// <summary>
		/// The part type of the structure
		/// </summary>
		public CivPartType PartType { get; set; }

		
		/// <summary>
		/// The bounding shape of the structure
		/// </summary>
		public CivBoundingShapeType BoundingShape { get; set; }
		
		#endregion

		// --------------------------------------------------------------------------------------------

		#region --- Constructors / Initializers ---

		/// <summary>
		/// Constructor
		/// </summary>
		public CivPipeStructure()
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
			Cover						= null;
			// The name strings reset to null, not empty. AsText prints a null one as a blank
			// field.
			Frame						= null;	
			Grate						= null;										
			NetworkName					= null;						
			Material					= null;						
			PartDescription				= null;								
			PartSizeName				= null;					
			PartSubType					= null;							
			PipeNetworkHandle			= 0;
			PartDefHandle				= 0;
			ConnectedPartCount			= 0;
			ConnectedPipesCount			= 0;
			Rotation					= 0;
			Height						= 0;
			FrameHeight					= 0;		
			FrameDiameter				= 0;		
			WallThickness				= 0;
			FloorThickness				= 0;		
			ConeHeight					= 0;		
			RimElevation				= 0;		
			RimToSumpHeight				= 0;	
			SumpDepth					= 0;	
			SumpElevation				= 0;		
			BarrelPipeClearance			= 0;			
			DiameterOrWidth				= 0;			
			InnerDiameterOrWidth		= 0;					
			Length						= 0;
			InnerLength					= 0;								
			// A structure that was never read sits at Vec3D.Zero. It can't be told apart from one
			// placed at the origin.
			Position					= Vec3D.Zero;		
			// The Undefined members are the reset values. They still round-trip through Write and
			// Read, because enums are stored by name.
			PartType					= CivPartType.UndefinedPartType;					
			BoundingShape				= CivBoundingShapeType.Undefined;
			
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

			// Item members
			Cover						= IoHelper.ReadString(br);
			// These seven strings follow Cover and form the string block. Read has no tags or
			// lengths between fields, so it must consume exactly what Write emits, in the same
			// order. Inserting, dropping or reordering a field on one side only shifts every later
			// value.
			Frame						= IoHelper.ReadString(br);
			Grate						= IoHelper.ReadString(br);
			NetworkName					= IoHelper.ReadString(br);
			Material					= IoHelper.ReadString(br);
			PartDescription				= IoHelper.ReadString(br);
			PartSizeName				= IoHelper.ReadString(br);
			PartSubType					= IoHelper.ReadString(br);
			
			// This is a fixed-width block: two Int64 handles (2 x 8), two Int32 counts (2 x 4),
			// then 16 doubles (16 x 8). That is 16 + 8 + 128 = 152 bytes between the strings and
			// Position.
			PipeNetworkHandle			= br.ReadInt64();
			PartDefHandle				= br.ReadInt64();
			ConnectedPartCount			= br.ReadInt32();
			ConnectedPipesCount			= br.ReadInt32();
			Rotation					= br.ReadDouble();
			Height						= br.ReadDouble();
			FrameHeight					= br.ReadDouble();
			FrameDiameter				= br.ReadDouble();
			WallThickness				= br.ReadDouble();
			FloorThickness				= br.ReadDouble();
			ConeHeight					= br.ReadDouble();
			RimElevation				= br.ReadDouble();
			RimToSumpHeight				= br.ReadDouble();
			SumpDepth					= br.ReadDouble();
			SumpElevation				= br.ReadDouble();
			BarrelPipeClearance			= br.ReadDouble();
			DiameterOrWidth				= br.ReadDouble();
			InnerDiameterOrWidth		= br.ReadDouble();
			Length						= br.ReadDouble();
			InnerLength					= br.ReadDouble();
			Position					= IoHelper.ReadVec3D(br);
			// Enums are stored as member names, not numbers. Renumbering members keeps old data
			// readable, but renaming one makes Enum.Parse throw ArgumentException on existing
			// data. A null string makes it throw ArgumentNullException.
			PartType					= (CivPartType)System.Enum.Parse(typeof(CivPartType), IoHelper.ReadString(br));
			BoundingShape				= (CivBoundingShapeType)System.Enum.Parse(typeof(CivBoundingShapeType), IoHelper.ReadString(br));
		}

		/// <summary>
		/// Write out the data to the binary stream
		/// </summary>
		/// <param name="bw">The BinaryWriter to write with</param>
		public override void Write(BinaryWriter bw)
		{
			// Base write
			base.Write(bw);

			// Write out items
			IoHelper.Write(bw, Cover);			
			// This mirrors Read field for field. Changing a property's type, for example from int
			// to long, also changes its width on disk from 4 to 8 bytes, and Read would then fall
			// out of step.
			IoHelper.Write(bw, Frame);		
			IoHelper.Write(bw, Grate);				
			IoHelper.Write(bw, NetworkName);			
			IoHelper.Write(bw, Material);					
			IoHelper.Write(bw, PartDescription);					
			IoHelper.Write(bw, PartSizeName);			
			IoHelper.Write(bw, PartSubType);						
			
			// BinaryWriter picks its overload from the static type, so the long handles take 8
			// bytes and the int counts take 4. Read has to use ReadInt64 and ReadInt32 to match.
			bw.Write(PipeNetworkHandle);	
			bw.Write(PartDefHandle);
			bw.Write(ConnectedPartCount);
			bw.Write(ConnectedPipesCount);
			bw.Write(Rotation);			
			bw.Write(Height);			
			bw.Write(FrameHeight);			
			bw.Write(FrameDiameter);			
			bw.Write(WallThickness);
			bw.Write(FloorThickness);			
			bw.Write(ConeHeight);			
			bw.Write(RimElevation);			
			bw.Write(RimToSumpHeight);						
			bw.Write(SumpDepth);						
			bw.Write(SumpElevation);			
			bw.Write(BarrelPipeClearance);		
			bw.Write(DiameterOrWidth);			
			bw.Write(InnerDiameterOrWidth);			
			bw.Write(Length);			
			bw.Write(InnerLength);			
			IoHelper.Write(bw, Position);
			// ToString gives the member name that Enum.Parse in Read turns back. A value with no
			// named member is written as its number, which Enum.Parse also accepts.
			IoHelper.Write(bw, PartType.ToString());
			IoHelper.Write(bw, BoundingShape.ToString());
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
				
			// Item data
			sb.AppendFormat("# Connected Parts    : {0}\n", ConnectedPartCount);
			// This listing doesn't follow the stored field order. Reordering it has no effect on
			// Read or Write.
			sb.AppendFormat("# Connected Pipes    : {0}\n", ConnectedPipesCount);
			sb.AppendFormat("PartType             : {0}\n", PartType);
			sb.AppendFormat("BoundingShape        : {0}\n", BoundingShape);
			sb.AppendFormat("Position             : {0}\n", Position);												
			sb.AppendFormat("PartDescription      : {0}\n", PartDescription);										
			sb.AppendFormat("PartSizeName         : {0}\n", PartSizeName);
			sb.AppendFormat("PartSubType          : {0}\n", PartSubType);
			sb.AppendFormat("NetworkName          : {0}\n", NetworkName);					
			sb.AppendFormat("PipeNetworkHandle    : {0}\n", PipeNetworkHandle);
			sb.AppendFormat("PartDefHandle        : {0}\n", PartDefHandle);												
			sb.AppendFormat("Cover                : {0}\n", Cover);																		
			sb.AppendFormat("Frame                : {0}\n", Frame);															
			sb.AppendFormat("Grate                : {0}\n", Grate);															
			sb.AppendFormat("Material             : {0}\n", Material);						
			sb.AppendFormat("Rotation             : {0}\n", Rotation);										
			sb.AppendFormat("Height               : {0}\n", Height);												
			sb.AppendFormat("FrameHeight          : {0}\n", FrameHeight);														
			sb.AppendFormat("FrameDiameter        : {0}\n", FrameDiameter);												
			sb.AppendFormat("WallThickness        : {0}\n", WallThickness);
			sb.AppendFormat("FloorThickness       : {0}\n", FloorThickness);						
			sb.AppendFormat("ConeHeight           : {0}\n", ConeHeight);										
			sb.AppendFormat("RimElevation         : {0}\n", RimElevation);													
			sb.AppendFormat("RimToSumpHeight      : {0}\n", RimToSumpHeight);																												
			sb.AppendFormat("SumpDepth            : {0}\n", SumpDepth);
			sb.AppendFormat("SumpElevation        : {0}\n", SumpElevation);
			sb.AppendFormat("BarrelPipeClearance  : {0}\n", BarrelPipeClearance);
			sb.AppendFormat("DiameterOrWidth      : {0}\n", DiameterOrWidth);
			sb.AppendFormat("InnerDiameterOrWidth : {0}\n", InnerDiameterOrWidth);									
			sb.AppendFormat("Length               : {0}\n", Length);
			sb.AppendFormat("InnerLength          : {0}\n", InnerLength);																									

			// Return
			return sb.ToString();
		}
		#endregion

		// --------------------------------------------------------------------------------------------

	}
}

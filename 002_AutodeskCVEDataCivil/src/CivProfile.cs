using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using Autodesk.CVE.Data.Vesper;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Class representing a Civil 3D profile item
	/// </summary> 
	public class CivProfile : CivItem
	{
		#region --- Properties ---
		/// <summary>
		/// The type of item
		/// </summary>
		public override CivItemType ItemType
		{
			get { return CivItemType.Profile; }
		}

		/// <summary>
		/// Attempts to retrieve the full name corresponding to the item's reference name.
		/// </summary>
		public override string FullName
		{
			// Head.Name fills {0} of the localized pattern, so any literal braces in the pattern
			// must be doubled.
			get { return string.Format(Localizer.Get("RefNameFullCivilProfile"), Head.Name); }
		}


		/// <summary>
		/// Attempts to retrieve the short (Twixt) name corresponding to the item's reference name.
		/// </summary>
		public override string ShortName
		{
			get { return string.Format(Localizer.Get("RefNameShortCivilProfile"), Head.Name); }																														   
		}
		
		/// <summary>
		/// Whether or not we can visualize this item
		/// </summary>
		public override bool CanVisualize
		{ 
			// This is true even when the profile has no entities, PVIs or samples.
			get { return true; }
		}
		
		/// <summary>
		/// The entities comprising the profile's geometry
		/// </summary>
		public IList<CivProfileEntity> Entities
		{
			get { return _entities; }
		}
		/// <summary>
		/// The list instances are never replaced. Clear empties them in place, so lists obtained
		/// through Entities, PVIs and StationSamples stay valid.
		/// </summary>
		private readonly List<CivProfileEntity> _entities = new List<CivProfileEntity>();

		/// <summary>
		/// The profile's PVI's
		/// </summary>
		public IList<CivProfilePVI> PVIs
		{
			get { return _PVIs; }
		}
		private readonly List<CivProfilePVI> _PVIs = new List<CivProfilePVI>();
		
		/// <summary>
		/// The profile's station samples along the profile where everything is "known"
		/// </summary>
		public IList<CivAlignmentStationSample> StationSamples
		{
			get { return _stationSamples; }
		}
		private readonly List<CivAlignmentStationSample> _stationSamples = new List<CivAlignmentStationSample>();


		/// <summary>
		/// The profile's type
		/// </summary>
		public CivProfileType ProfileType { get; set; }

		
		/// <summary>
		/// The profile's update type
		/// </summary>
		public CivProfileUpdateType UpdateMode { get; set; }

		
		/// <summary>
		/// The underlying alignment's handle
		/// </summary>
		public long AlignmentHandle { get; set; }
		

		/// <summary>
		/// The data source handle for the profile
		/// </summary>
		public long DataSourceHandle { get; set; }


		/// <summary>
		/// The design check set handle for the profile
		/// </summary>
		public long DesignCheckSetHandle { get; set; }


		/// <summary>
		/// The minimum elevation
		/// </summary>
		public double MinElevation { get; set; }

		
		/// <summary>
		/// The maximum elevation
		/// </summary>
		public double MaxElevation { get; set; }

		
		/// <summary>
		/// The starting station
		/// </summary>
		public double StartingStation { get; set; }

		
		/// <summary>
		/// The ending station
		/// </summary>
		public double EndingStation { get; set; }
		
		
		/// <summary>
		/// The length of the profile
		/// </summary>
		public double Length { get; set; }
		
		
		/// <summary>
		/// The offset from the alignment
		/// </summary>
		public double Offset { get; set; }

		
		/// <summary>
		/// Whether or not the profile is editable
		/// </summary>
		public bool IsEditable { get; set; }

		
		/// <summary>
		/// Whether or not this is the used for profile view
		/// </summary>
		public bool PlineGen { get; set; }

		
		/// <summary>
		/// Whether or not the design speed is based on the profile
		/// </summary>
		public bool DesignSpeedBased { get; set; }

		
		/// <summary>
		/// Whether or not the the profile uses design check sets
		/// </summary>
		public bool UseDesignCheckSet { get; set; }

		
		/// <summary>
		/// Whether or not the profile uses design criteria files
		/// </summary>
		public bool UseDesignCriteriaFile { get; set; }

		
		/// <summary>
		/// The profiles style name
		/// </summary>
		public string StyleName { get; set; }

		
		/// <summary>
		/// The profiles associated design check set name
		/// </summary>
		public string DesignCheckSetName { get; set; }
		#endregion
		
		// --------------------------------------------------------------------------------------------

		#region --- Constructors / Initializers ---

		/// <summary>
		/// Constructor
		/// </summary>
		public CivProfile()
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
			ProfileType				= CivProfileType.Undefined;
			UpdateMode				= CivProfileUpdateType.Undefined;
			AlignmentHandle			= 0;
			// DataSourceHandle resets to -1, while the other handles reset to 0. Read overwrites
			// all of them, so the -1 shows only on a profile that hasn't been read.
			DataSourceHandle		= -1;
			DesignCheckSetHandle	= 0;
			MinElevation			= 0;
			MaxElevation			= 0;
			StartingStation			= 0;
			EndingStation			= 0;
			Length					= 0;
			Offset					= 0;
			IsEditable				= false;
			PlineGen				= false;
			DesignSpeedBased		= false;
			UseDesignCheckSet		= false;
			UseDesignCriteriaFile	= false;
			StyleName				= null;						
			DesignCheckSetName		= null;					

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
			// Clear
			_entities.Clear();
			// Initialize doesn't touch the child lists. Without these three clears, a profile
			// cleared and read again would keep its old entities, PVIs and samples.
			_PVIs.Clear();
			_stationSamples.Clear();
			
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
			AlignmentHandle			= br.ReadInt64();
			// The fixed-width block is three Int64 handles (24 bytes), six doubles (48) and five
			// booleans (1 byte each, 5). That is 77 bytes before StyleName. The order must match
			// Write exactly.
			DataSourceHandle		= br.ReadInt64();
			DesignCheckSetHandle	= br.ReadInt64();
			MinElevation			= br.ReadDouble();
			MaxElevation			= br.ReadDouble();
			StartingStation			= br.ReadDouble();
			EndingStation			= br.ReadDouble();
			Length					= br.ReadDouble();
			Offset					= br.ReadDouble();
			IsEditable				= br.ReadBoolean();
			PlineGen				= br.ReadBoolean();
			DesignSpeedBased		= br.ReadBoolean();
			UseDesignCheckSet		= br.ReadBoolean();
			UseDesignCriteriaFile	= br.ReadBoolean();
			StyleName				= IoHelper.ReadString(br);						
			DesignCheckSetName		= IoHelper.ReadString(br);					
			// An unknown enum name throws ArgumentException here. The handles and values above are
			// already assigned by then, so the profile is left partly filled.
			ProfileType				= (CivProfileType)System.Enum.Parse(typeof(CivProfileType), IoHelper.ReadString(br));
			UpdateMode				= (CivProfileUpdateType)System.Enum.Parse(typeof(CivProfileUpdateType), IoHelper.ReadString(br));	

			// PVI's ******************************
			int count = br.ReadInt32();

			// Loop
			for (int i = 0; i < count; i++)
			{
				// Create
				CivProfilePVI pvi = new CivProfilePVI();

				// Read
				pvi.Read(br); 
			
				// Add
				PVIs.Add(pvi);
			}
														
			// Station Samples			
			count = br.ReadInt32();
						
			// Loop
			for (int i = 0; i < count; i++)
			{
				// Create
				CivAlignmentStationSample sample = new CivAlignmentStationSample();
			
				// Read
				sample.Read(br);
			
				// Add
				_stationSamples.Add(sample);
			}	

			// Entities *******************
			count = br.ReadInt32();

			// Loop
			for (int i = 0; i < count; i++)
			{
				// Temp entity
				CivProfileEntity entity;
				
				// Switch on entity type
				switch ((CivProfileEntityType)Enum.Parse(typeof(CivProfileEntityType), IoHelper.ReadString(br)))
				{
					// The type name that Write puts before each entity picks the subclass, so that
					// the subclass's own Read consumes its own fields.
					case CivProfileEntityType.Circular:
						entity = new CivProfileEntityCircular();
						break;

					case CivProfileEntityType.ParabolaAsymmetric:
						entity = new CivProfileEntityParabolaAsymmetric();
						break;

					case CivProfileEntityType.ParabolaSymmetric:
						entity = new CivProfileEntityParabolaSymmetric();
						break;

					case CivProfileEntityType.Tangent:
						entity = new CivProfileEntityTangent();
						break;

					// A parsed type with no case here is read as the base CivProfileEntity. A new
					// entity subclass needs its own case, or its extra fields stay unread in the
					// stream.
					default:
						entity = new CivProfileEntity();
						break;
				}
				
				// Read
				entity.Read(br);
			
				// Add
				Entities.Add(entity);
			}

		}

		/// <summary>
		/// Write out the item to the binary stream
		/// </summary>
		/// <param name="bw">The BinaryWriter to write with</param>
		public override void Write(BinaryWriter bw)
		{
			// Base
			base.Write(bw);

			// Write out items
			bw.Write(AlignmentHandle);
			// The order must match Read exactly. The layout is fixed fields, then strings, then
			// enum names, then the PVI, station sample and entity sections.
			bw.Write(DataSourceHandle);
			bw.Write(DesignCheckSetHandle);
			bw.Write(MinElevation);
			bw.Write(MaxElevation);
			bw.Write(StartingStation);
			bw.Write(EndingStation);
			bw.Write(Length);
			bw.Write(Offset);
			bw.Write(IsEditable);
			bw.Write(PlineGen);
			bw.Write(DesignSpeedBased);
			bw.Write(UseDesignCheckSet);
			bw.Write(UseDesignCriteriaFile);
			IoHelper.Write(bw, StyleName);						
			IoHelper.Write(bw, DesignCheckSetName);
			IoHelper.Write(bw, ProfileType.ToString());
			IoHelper.Write(bw,UpdateMode.ToString());

			// PVI's ********************

			// Write out
			bw.Write(PVIs.Count);

			// Loop to write out each individually
			foreach (CivProfilePVI p in PVIs)
			{
				// Write
				p.Write(bw);						
			}	
														
			// Station Samples ***************
			bw.Write(_stationSamples.Count);
			
			// Write out each item
			foreach (CivAlignmentStationSample ss in _stationSamples)
			{
				// Each section is preceded by its Int32 count. An empty list writes 0, and Read's
				// loop then reads nothing for that section.
				ss.Write(bw);
			}	
										
			// Entities *******************
			bw.Write(_entities.Count);	
						
			// Write out each item
			foreach (CivProfileEntity pe in _entities)
			{								
				// The type name goes first, then the entity's own data. Read parses the name
				// before it constructs the matching subclass.
				IoHelper.Write(bw, pe.EntityType.ToString());
				pe.Write(bw);
			}	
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
			sb.AppendFormat("# Entities            : {0}\n", _entities.Count);
			// Counts are printed even when zero. The detailed sections below are skipped for empty
			// lists.
			sb.AppendFormat("# Station Samples     : {0}\n", _stationSamples.Count);
			sb.AppendFormat("# PVI's               : {0}\n", _PVIs.Count);
			sb.AppendFormat("ProfileType           : {0}\n", ProfileType);
			sb.AppendFormat("UpdateMode            : {0}\n", UpdateMode);
			sb.AppendFormat("AlignmentHandle       : {0}\n", AlignmentHandle);
			sb.AppendFormat("DataSourceHandle      : {0}\n", DataSourceHandle);
			sb.AppendFormat("DesignCheckSetHandle  : {0}\n", DesignCheckSetHandle);
			sb.AppendFormat("Elevation Min/Max     : {0} / {1}\n", MinElevation, MaxElevation);
			sb.AppendFormat("Station Start/End     : {0} / {1}\n", StartingStation, EndingStation);
			sb.AppendFormat("IsEditable            : {0}\n", IsEditable);
			sb.AppendFormat("PlineGen              : {0}\n", PlineGen);														
			sb.AppendFormat("StyleName             : {0}\n", StyleName);
			sb.AppendFormat("DesignSpeedBased      : {0}\n", DesignSpeedBased);												
			sb.AppendFormat("DesignCheckSetName    : {0}\n", DesignCheckSetName);
			sb.AppendFormat("UseDesignCheckSet     : {0}\n", UseDesignCheckSet);
			sb.AppendFormat("UseDesignCriteriaFile : {0}\n", UseDesignCriteriaFile);
			
			// If we have entities
			if (_entities.Count != 0)
			{
				// Counter
				int index = 0;

				// Loop and append
				foreach (CivProfileEntity entity in _entities)
				{
					// Append
					sb.AppendFormat("\n--- Entity (index {0} - this is not the ID!) ---\n", index);
					// The index counts from 0 in list order and is unrelated to any entity ID.
					sb.Append(entity.AsText());
					index++;
				}

			}

			// If we have PVI's
			if (_PVIs.Count != 0)
			{
				// Counter
				int index = 0;

				// Loop and append
				foreach (CivProfilePVI pvi in _PVIs)
				{
					// Append
					sb.AppendFormat("\n--- PVI {0} ---\n", index);
					sb.Append(pvi.AsText());
					index++;
				}
			}


			// If we have station samples
			if (_stationSamples.Count != 0)
			{
				// Station sample
				sb.Append("\n--- Station Samples ---\n");
				
				// Counter
				int index = 0;

				// Loop and create
				foreach (CivAlignmentStationSample sample in _stationSamples)
				{
					// Append
					sb.AppendFormat("[{0}]\n", index);
					// Sample numbering restarts at 0, separately from the entity counter above.
					sb.Append(sample.AsText());
					index++;
				}
			}

			// Return
			return sb.ToString();
		}
		#endregion

		// --------------------------------------------------------------------------------------------
	}
}

/*
 * Supplies the display strings for a file browsing dialog and its menus: each public field starts
 * with an English default and the constructor overwrites fields with localized text read from
 * resource files. Lookups go through SybeVo.GetFileInfo.ReadDLLResources.LoadString, which returns
 * strings in the order of the requested IDs, so every loader maps results to fields by position.
 * Each group of assignments is guarded by a length check on the returned array, so a short or
 * failed lookup leaves that group at its previous values while other groups can still change.
 * Strings loaded from system DLLs are reshaped to the forms callers use: "%s" becomes "{0}" and
 * filter labels get "|*.*" appended.
 */
using System;

namespace SybeVo.Windows.Forms
{
	/// <summary>
	/// Load localized strings of WM version
	/// </summary>
	internal class LoadString
	{
		#region Strings of Dialog
		/// <summary>
		/// Fields are public and mutable, so callers read them directly after construction; in the
		/// resource-file order these three are res[0] to res[2].
		/// </summary>
		public string Cancel						= "Cancel";
		public string Select						= "Select";
		public string DeviceName					= "My Device";
		#endregion

		#region Strings of Menu
		/// <summary>
		/// Filled from res[3] to res[7] by SetString_MUI; the PocketPC 2005 and both Smartphone
		/// loaders take Menu from Browsres.dll instead of from the Shellres.dll list.
		/// </summary>
		public string View							= "View";
		public string LargeIcons					= "Large Icons";
		public string SmallIcons					= "Small Icons";
		public string Details						= "Details";

		public string Menu							= "Menu";
		#endregion

		#region Strings of Option
		/// <summary>
		/// In SetString_MUI, Refresh is res[8] and comes from ID 1105, the last ID of the 1100
		/// block, not from the 1200 block that starts with the file types.
		/// </summary>
		public string Refresh						= "Refresh";
		public string FileType_File					= "File";
		public string FileType_Folder				= "Folder";
		public string FileType_SystemFolder			= "System Folder";
		public string FileType_Application			= "Application";
		public string FileType_Shortcut				= "Shortcut";
		public string FileType_UnknownType			= "Unknown Type";
		public string ColHeader_Name				= "Name";
		public string ColHeader_Modified			= "Modified";
		public string ColHeader_Size				= "Size";
		public string ColHeader_Type				= "Type";
		/// <summary>
		/// Holds a description and a pattern separated by "|", the pair form used by file dialog
		/// filters; the DLL loaders rebuild it by appending "|*.*" to a localized label.
		/// </summary>
		public string Ext_AllFiles					= "All Files (*.*)|*.*";
		#endregion

		#region Strings of Context menu
		public string Back							= "Back";
		public string Open							= "Open";
		public string NewFolder						= "New Folder";
		public string Rename						= "Rename";
		public string Delete						= "Delete";
		public string SaveAs						= "Save As";
		#endregion

		#region Strings of Message
		/// <summary>
		/// The last two messages carry a "{0}" placeholder for a path or folder name, which callers
		/// can fill with String.Format; loaders keep that form by converting "%s".
		/// </summary>
		public string Message_ConfirmDelete			= "Are you sure you want to delete it?";
		public string Message_ConfirmOverwrite		= "A file with this name already exists. Do you want to replace it?";
		public string Message_WarningFileDeleteError = "Error Deleting File";
		public string Message_WarningFolderDeleteError = "Error Deleting Folder";
		public string Message_WarningFileRenameError = "Error Renaming File";
		public string Message_WarningPathNotFound	= "'{0}' could not be found.  Make sure that the correct path and file name are given.";
		public string Message_WarningFolderMakeError = "Problem creating folder '{0}'.";
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="platform">A WM platform</param>
		/// <param name="edition">A WM edition</param>
		internal LoadString( WMDevice.Platform platform, WMDevice.OSEdition edition )
		{
			// Resource-file strings take priority. The per-edition loaders run only when that file
			// does not yield a full set. Each loader checks its own platform and edition pair, so at most
			// one of them changes anything. If every lookup fails, the English defaults above stay
			// in place.
			if( ! this.SetString_MUI() )
			{
				// The argument pair selects at most one of these methods; for any other
				// combination all four return at once and the defaults remain.
				this.SetString_PPC2003SE( platform, edition );
				this.SetString_PPC2005( platform, edition );
				this.SetString_SP2003SE( platform, edition );
				this.SetString_SP2005( platform, edition );
			}
		}

		/// <summary>
		/// Reset strings from the MUI resource file of this assembly.
		/// * Called by the constructor only.
		/// </summary>
		private bool SetString_MUI()
		{
			//------------------------------
			// get a file name from assembly name.
			//------------------------------
			string asmName = System.IO.Path.GetFileName( System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase );

			// For an assembly file "Foo.dll" and a culture whose LCID is 1041, "x4" gives four
			// lowercase hex digits, so the name becomes "Foo.dll.0411.mui".
			string muiFile = asmName + "." + System.Globalization.CultureInfo.CurrentCulture.LCID.ToString("x4") + ".mui";

			//------------------------------
			// read strings from resource.
			//------------------------------
			string[] res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( muiFile,
				0x800,
				new uint[] {
				1000, 1001, 1002,
				1100, 1101, 1102, 1103, 1104, 1105,
				1200, 1201, 1202, 1203, 1204, 1205,
				1300, 1301, 1302, 1303,
				1400,
				1500, 1501, 1502, 1503, 1504, 1505,
				2000, 2001,
				2100, 2101, 2102, 2103,	2104
				} );
			
			// Exactly 33 IDs are requested (3+6+6+4+1+6+2+5), so this demands one string per ID;
			// with fewer, no field changes and the caller falls back to the DLL loaders.
			if( res.Length > 32 )
			{
				// Dlg
				this.Cancel								= res[0];
				this.Select								= res[1];
				this.DeviceName							= res[2];

				// Menu
				this.View								= res[3];
				this.LargeIcons							= res[4];
				this.SmallIcons							= res[5];
				this.Details							= res[6];
				this.Menu								= res[7];

				// Options
				this.Refresh							= res[8];	
				this.FileType_File						= res[9];
				this.FileType_Folder					= res[10];
				this.FileType_SystemFolder				= res[11];
				this.FileType_Application				= res[12];
				this.FileType_Shortcut					= res[13];
				this.FileType_UnknownType				= res[14];
				this.ColHeader_Name						= res[15];
				this.ColHeader_Modified					= res[16];
				this.ColHeader_Size						= res[17];
				this.ColHeader_Type						= res[18];
				this.Ext_AllFiles						= res[19];

				// Context
				this.Back								= res[20];
				this.Open								= res[21];
				this.NewFolder							= res[22];
				this.Rename								= res[23];
				this.Delete								= res[24];
				this.SaveAs								= res[25];

				// Message
				this.Message_ConfirmDelete				= res[26];
				this.Message_ConfirmOverwrite			= res[27];
				this.Message_WarningFileDeleteError		= res[28];
				this.Message_WarningFolderDeleteError	= res[29];
				this.Message_WarningFileRenameError		= res[30];
				this.Message_WarningPathNotFound		= res[31];
				this.Message_WarningFolderMakeError		= res[32];

				// True tells the constructor a complete set was applied, which skips all platform
				// loaders.
				return true;
			}

			return false;
		}

		/// <summary>
		/// Set string of PPC2003 OS
		/// </summary>
		private void SetString_PPC2003SE( WMDevice.Platform platform, WMDevice.OSEdition edition )
		{
			// Runs only for the PocketPC platform paired with the PPC2003SE edition.
			if( platform == WMDevice.Platform.PocketPC 
				&& edition == WMDevice.OSEdition.PPC2003SE )
			{
				string browsres = "Browsres.dll";
				int language = 0x00000800;
				string[] res;
				uint[] resID;

				// The order here must match the res indices below: DeviceName 0, Delete 1, Back 2,
				// ConfirmOverwrite 3, Cancel 4.
				resID = new uint[] { 4131,	// My Device
									 6179,	// Delete
									 6175,	// Back
									 4126,	// Message_ConfirmOverwrite
									 6153	// Cancel
				};

				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( browsres, language, resID );

				// All five strings must come back; otherwise these five fields keep their
				// defaults.
				if( res.Length > 4 )
				{
					this.DeviceName						= res[0];
					this.Delete							= res[1];
					this.Back							= res[2];

					this.Message_ConfirmOverwrite		= res[3];

					this.Cancel							= res[4];
				}

				string officeres = "officeres.dll";
				// The third ID repeats 12820 and its result is never read, but it still counts
				// toward the length check of more than two entries.
				resID = new uint[] { 7188,	// All Files
									 12820,	// Select
									 12820,
				};

				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( officeres, language, resID );
				if( res.Length > 2 )
				{
					// A label such as "All Files (*.*)" becomes "All Files (*.*)|*.*", restoring
					// the description-and-pattern pair.
					this.Ext_AllFiles					= res[0] + "|*.*";
					
					this.Select							= res[1];
				}

				// Button(Refresh)
				string misc = "miscres.dll";
				resID = new uint[] { 15947,	// Refresh
				};
				// This overload takes one ID and returns a single string; an empty result keeps
				// the default Refresh text.
				string refresh = SybeVo.GetFileInfo.ReadDLLResources.LoadString( misc, language, resID[ 0] );
				if( refresh.Length > 0 )
				{
					this.Refresh= refresh;
				}

				// SaveAs
				string shellapp = "Shellresapps.dll";
				// 13462 appears twice; only res[0] and res[1] are assigned, so the duplicate only
				// pads the array for the length check.
				resID = new uint[] { 13505,	// SaveAs
									 13462,	// Message_WarningFolderDeleteError
									 13462
				};

				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( shellapp, language, resID );

				if( res.Length > 2 )
				{
					this.SaveAs	= res[0];
					this.Message_WarningFolderDeleteError	= res[1];
				}

				string shellres = "Shellres.dll";
				// These 23 IDs include 14816 at index 4 for Menu; the Shellres.dll lists in the
				// other three loaders lack it, so every index after Details here is one higher
				// than theirs.
				resID = new uint[] {
								   8457,
								   8660,
								   8661,
								   8662,
								   14816,
								   8528,
								   8529,
								   8530,
								   8531,
								   8534,
								   8535,
								   8451,
								   8452,
								   8453,
								   8454,
								   8610,
								   8611,
								   8657,
								   8481,
								   8722,
								   8723,
								   8730,
								   8766,
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( shellres, language, resID );

				// Requires all 23 results, res[0] to res[22]; a shorter array leaves every field
				// in this group unchanged.
				if( res.Length > 22 )
				{
					this.View								= res[0];
					this.LargeIcons							= res[1];
					this.SmallIcons							= res[2];
					this.Details							= res[3];
					this.Menu								= res[4];

					this.FileType_SystemFolder				= res[5];
					this.FileType_Folder					= res[6];
					this.FileType_Application				= res[7];
					this.FileType_Shortcut					= res[8];
					this.FileType_File						= res[9];
					this.FileType_UnknownType				= res[10];

					this.ColHeader_Name						= res[11];
					this.ColHeader_Modified					= res[12];
					this.ColHeader_Size						= res[13];
					this.ColHeader_Type						= res[14];
					
					this.NewFolder							= res[15];
					this.Open								= res[16];
					this.Rename								= res[17];

					this.Message_ConfirmDelete				= res[18];
					this.Message_WarningFileDeleteError		= res[19];
					this.Message_WarningFileRenameError		= res[20];
					// "%s" is turned into "{0}" so String.Format can insert the name, e.g.
					// "Problem creating folder '%s'." becomes "Problem creating folder '{0}'.".
					this.Message_WarningFolderMakeError		= res[21].Replace( "%s", "{0}" );
					this.Message_WarningPathNotFound		= res[22].Replace( "%s", "{0}" );
				}
			}
		}

		/// <summary>
		/// Set string of PPC2005 OS
		/// </summary>
		private void SetString_PPC2005( WMDevice.Platform platform, WMDevice.OSEdition edition )
		{
			// Runs only for the PocketPC platform with the WM2005 edition; it reads the same DLLs
			// as SetString_PPC2003SE except that Refresh comes from outres.dll.
			if( platform == WMDevice.Platform.PocketPC 
				&& edition == WMDevice.OSEdition.WM2005 )
			{
				string browsres = "Browsres.dll";
				int language = 0x00000800;
				string[] res;
				uint[] resID;

				// Menu is read here, as res[1], which is why the Shellres.dll list below has no
				// Menu entry.
				resID = new uint[] { 4131,	// My Device
									 4189,	// Menu
									 6179,	// Delete
									 6175,	// Back
									 4126,	// Message_ConfirmOverwrite
									 6153	// Cancel
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( browsres, language, resID );
				// Six IDs were requested, so all six strings must be present before any of them is
				// applied.
				if( res.Length > 5 )
				{
					this.DeviceName							= res[0];
					this.Menu								= res[1];
					this.Delete								= res[2];
					this.Back								= res[3];

					this.Message_ConfirmOverwrite			= res[4];

					this.Cancel								= res[5];
				}


				string officeres = "officeres.dll";
				resID = new uint[] { 7188,	// All Files
									 12820,	// Select
									 12820,
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( officeres, language, resID );
				if( res.Length > 2 )
				{
					this.Ext_AllFiles						= res[0] + "|*.*";
					
					this.Select								= res[1];
				}

				// Button(Refresh)
				string outres = "outres.dll";
				resID = new uint[] {
									 4713,	// Refresh
				};
				// An empty return keeps the default Refresh text.
				string refresh = SybeVo.GetFileInfo.ReadDLLResources.LoadString( outres, language, resID[ 0] );
				if( refresh.Length > 0 )
				{
					this.Refresh= refresh;
				}

				// SaveAs
				string shellapp = "Shellresapps.dll";
				resID = new uint[] { 13505,	// SaveAs
									 13462,	// Message_WarningFolderDeleteError
									 13462,
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( shellapp, language, resID );

				if( res.Length > 2 )
				{
					this.SaveAs								= res[0];
					this.Message_WarningFolderDeleteError	= res[1];
				}

				string shellres = "Shellres.dll";
				// 22 IDs, one fewer than in SetString_PPC2003SE, so the assignments below use
				// indices 0 to 21.
				resID = new uint[] {
									8457,
									8660,
									8661,
									8662,
									8528,
									8529,
									8530,
									8531,
									8534,
									8535,
									8451,
									8452,
									8453,
									8454,
									8610,
									8611,
									8657,
									8481,
									8722,
									8723,
									8730,
									8766,
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( shellres, language, resID );

				// Needs all 22 results; a shorter array leaves View, the file types, the column
				// headers, NewFolder, Open, Rename and the messages at their earlier values.
				if( res.Length > 21 )
				{
					this.View								= res[0];
					this.LargeIcons							= res[1];
					this.SmallIcons							= res[2];
					this.Details							= res[3];

					this.FileType_SystemFolder				= res[4];
					this.FileType_Folder					= res[5];
					this.FileType_Application				= res[6];
					this.FileType_Shortcut					= res[7];
					this.FileType_File						= res[8];
					this.FileType_UnknownType				= res[9];

					this.ColHeader_Name						= res[10];
					this.ColHeader_Modified					= res[11];
					this.ColHeader_Size						= res[12];
					this.ColHeader_Type						= res[13];
					
					this.NewFolder							= res[14];
					this.Open								= res[15];
					this.Rename								= res[16];

					this.Message_ConfirmDelete				= res[17];
					this.Message_WarningFileDeleteError		= res[18];
					this.Message_WarningFileRenameError		= res[19];
					// Same placeholder conversion as in SetString_PPC2003SE, so the message can be
					// used with String.Format.
					this.Message_WarningFolderMakeError		= res[20].Replace( "%s", "{0}" );
					this.Message_WarningPathNotFound		= res[21].Replace( "%s", "{0}" );
				}
			}
		}


		/// <summary>
		/// Set string of SP2003 OS
		/// </summary>
		private void SetString_SP2003SE( WMDevice.Platform platform, WMDevice.OSEdition edition )
		{
			// Runs only when the platform is Smartphone and the edition value equals
			// OSEdition.PPC2003SE.
			if( platform == WMDevice.Platform.Smartphone 
				&& edition == WMDevice.OSEdition.PPC2003SE )
			{
				string wmploc = "wmploc.dll";
				uint resID1 = 1049;	// My Device
				// DeviceName comes alone from wmploc.dll; an empty result keeps "My Device".
				string mydevice = SybeVo.GetFileInfo.ReadDLLResources.LoadString( wmploc, 0x800, resID1 );
				if( mydevice.Length > 0 )
				{
					this.DeviceName = mydevice;
				}


				string browsres = "Browsres.dll";
				int language = 0x00000800;
				string[] res;
				uint[] resID;

				// Here Select comes from Browsres.dll and no officeres.dll lookup follows, so
				// Ext_AllFiles keeps its default filter string.
				resID = new uint[] { 4112,	// Menu
									 4117,	// Select
									 6179,	// Delete
									 6175,	// Back
									 4177,	// Message_ConfirmOverwrite
									 6153	// Cancel
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( browsres, language, resID );

				// All six strings are needed before Menu, Select, Delete, Back, ConfirmOverwrite
				// and Cancel change together.
				if( res.Length > 5 )
				{
					this.Menu								= res[0];
					this.Select								= res[1];
					this.Delete								= res[2];
					this.Back								= res[3];
					this.Message_ConfirmOverwrite			= res[4];
					this.Cancel								= res[5];

				}


				// Button(Refresh)
				string tap = "tapres.dll";
				resID = new uint[] {
									 28267,	// Refresh

				};
				// Refresh comes from tapres.dll; an empty string leaves the default.
				string refresh = SybeVo.GetFileInfo.ReadDLLResources.LoadString( tap, language, resID[ 0] );
				if( refresh.Length > 0 )
				{
					this.Refresh= refresh;

				}


				// SaveAs
				string shellapp = "Shellresapps.dll";
				resID = new uint[] { 13505,	// SaveAs
									 13462,	// Message_WarningFolderDeleteError
									 13462,
				};
				// As in the PocketPC loaders, the repeated 13462 only fills the third slot needed
				// by the length check.
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( shellapp, language, resID );

				if( res.Length > 2 )
				{
					this.SaveAs								= res[0];
					this.Message_WarningFolderDeleteError	= res[1];
				}

				string shellres = "Shellres.dll";
				resID = new uint[] { 8457,
									 8660,
									 8661,
									 8662,
									 8528,
									 8529,
									 8530,
									 8531,
									 8534,
									 8535,

									 8451,
									 8452,
									 8453,
									 8454,
									 8610,
									 8611,

									 8657,
									 8481,
									 8722,
									 8723,
									 8730,
									 8766,
								};

				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( shellres, language, resID );

				// 22 results are required, indexed in the same order as the PocketPC 2005 list.
				if( res.Length > 21 )
				{
					this.View								= res[0];
					this.LargeIcons							= res[1];
					this.SmallIcons							= res[2];
					this.Details							= res[3];

					this.FileType_SystemFolder				= res[4];
					this.FileType_Folder					= res[5];
					this.FileType_Application				= res[6];
					this.FileType_Shortcut					= res[7];
					this.FileType_File						= res[8];
					this.FileType_UnknownType				= res[9];

					this.ColHeader_Name						= res[10];
					this.ColHeader_Modified					= res[11];
					this.ColHeader_Size						= res[12];
					this.ColHeader_Type						= res[13];
					
					this.NewFolder							= res[14];
					this.Open								= res[15];
					this.Rename								= res[16];

					this.Message_ConfirmDelete				= res[17];
					this.Message_WarningFileDeleteError		= res[18];
					this.Message_WarningFileRenameError		= res[19];
					this.Message_WarningFolderMakeError		= res[20].Replace( "%s", "{0}" );
					this.Message_WarningPathNotFound		= res[21].Replace( "%s", "{0}" );
				}
			}
		}


		/// <summary>
		/// Set string of SP2005 OS
		/// </summary>
		private void SetString_SP2005( WMDevice.Platform platform, WMDevice.OSEdition edition )
		{
			// Runs only for the Smartphone platform with the WM2005 edition; there is no separate
			// Refresh or officeres.dll lookup, so Ext_AllFiles stays at its default.
			if( platform == WMDevice.Platform.Smartphone 
				&& edition == WMDevice.OSEdition.WM2005 )
			{
				string browsres = "Browsres.dll";
				int language = 0x00000800;
				string[] res;
				uint[] resID;

				// Refresh is part of this batch at res[3], so it changes only when all eight
				// strings load.
				resID = new uint[] { 4331,	// My Device

									 4343,	// Menu
									 4117,	// Select
									 4132,	// Refresh
									 6179,	// Delete
									 6175,	// Back
									 4099,	// Message_ConfirmOverwrite
									 6153	// Cancel
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( browsres, language, resID );

				// Eight IDs were requested, so res[0] to res[7] must all exist before any is
				// assigned.
				if( res.Length > 7 )
				{
					this.DeviceName							= res[0];
					this.Menu								= res[1];
					this.Select								= res[2];
					this.Refresh							= res[3];
					this.Delete								= res[4];
					this.Back								= res[5];
					this.Message_ConfirmOverwrite			= res[6];
					this.Cancel								= res[7];
				}



				string shellapp = "Shellresapps.dll";
				resID = new uint[] { 13505,	// SaveAs
									 13462,	// Message_WarningFolderDeleteError
									 13462,
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( shellapp, language, resID );

				if( res.Length > 2 )
				{
					this.SaveAs	= res[0];
					this.Message_WarningFolderDeleteError	= res[1];
				}

				string shellres = "Shellres.dll";
				resID = new uint[] {
									 8457,
									 8660,
									 8661,
									 8662,
									 8528,
									 8529,
									 8530,
									 8531,
									 8534,
									 8535,

									 8451,
									 8452,
									 8453,
									 8454,
									 8610,
									 8611,

									 8657,
									 8481,
									 8722,
									 8723,
									 8730,
									 8766,
				};
				res = SybeVo.GetFileInfo.ReadDLLResources.LoadString( shellres, language, resID );

				// Needs all 22 Shellres.dll strings; the index layout matches the other loaders
				// that omit the Menu ID.
				if( res.Length > 21 )
				{
					this.View								= res[0];
					this.LargeIcons							= res[1];
					this.SmallIcons							= res[2];
					this.Details							= res[3];

					this.FileType_SystemFolder				= res[4];
					this.FileType_Folder					= res[5];
					this.FileType_Application				= res[6];
					this.FileType_Shortcut					= res[7];
					this.FileType_File						= res[8];
					this.FileType_UnknownType				= res[9];

					this.ColHeader_Name						= res[10];
					this.ColHeader_Modified					= res[11];
					this.ColHeader_Size						= res[12];
					this.ColHeader_Type						= res[13];
					
					this.NewFolder							= res[14];
					this.Open								= res[15];
					this.Rename								= res[16];

					this.Message_ConfirmDelete				= res[17];
					this.Message_WarningFileDeleteError		= res[18];
					this.Message_WarningFileRenameError		= res[19];
					// Converting "%s" to "{0}" keeps both path messages in the form that
					// String.Format expects.
					this.Message_WarningFolderMakeError		= res[20].Replace( "%s", "{0}" );
					this.Message_WarningPathNotFound		= res[21].Replace( "%s", "{0}" );
				}
			}
		}

	}// LoadString
}// SybeVo.Windows.Forms

/*
 * Runs LoadString for each platform and edition against resource files written beside the test
 * assembly. Each file holds PEFile.Text values, so an assertion can name the file and ID a field
 * was read from. xUnit builds a new instance for each test, so the constructor and Dispose set and
 * restore the culture and delete that test's files around every test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;
using static SybeVo.Windows.Forms.Tests.PEFile;

namespace SybeVo.Windows.Forms.Tests
{
	/// <summary>
	/// Writes resource files beside the assembly, so its tests run one at a time.
	/// </summary>
	public class LoadStringTests : IDisposable
	{
		private const string Mui = "SybeVo.Windows.Forms.dll.0409.mui";

		/// <summary>
		/// Every ID a full MUI file holds; with one left out, the MUI file is not used.
		/// </summary>
		private static readonly uint[] MuiIDs = {
			1000, 1001, 1002, 1100, 1101, 1102, 1103, 1104, 1105, 1200, 1201, 1202, 1203, 1204, 1205,
			1300, 1301, 1302, 1303, 1400, 1500, 1501, 1502, 1503, 1504, 1505, 2000, 2001, 2100, 2101, 2102, 2103, 2104 };

		/// <summary>
		/// The Pocket PC 2003 SE test adds 14816, the Menu ID, to these IDs.
		/// </summary>
		private static readonly uint[] ShellresIDs = {
			8457, 8660, 8661, 8662, 8528, 8529, 8530, 8531, 8534, 8535, 8451,
			8452, 8453, 8454, 8610, 8611, 8657, 8481, 8722, 8723, 8730, 8766 };

		private readonly List<string> files = new List<string>();
		/// <summary>
		/// Saved so Dispose can put back the culture the constructor changes.
		/// </summary>
		private readonly CultureInfo culture = CultureInfo.CurrentCulture;

		public LoadStringTests()
		{
			// LCID 1033, which names the MUI file "<assembly file name>.0409.mui".
			CultureInfo.CurrentCulture = new CultureInfo( "en-US" );
		}

		public void Dispose()
		{
			CultureInfo.CurrentCulture = this.culture;
			foreach( string file in this.files )
			{
				// Deletes only the files this test wrote, so a later test such as
				// DefaultsStayWithoutResourceFiles finds none of them.
				File.Delete( Path.Combine( AppContext.BaseDirectory, file ) );
			}
		}

		private void Write( string file, params uint[] ids )
		{
			this.files.Add( file );
			// Maps each ID to its Text, e.g. "Browsres.dll 6153 '%s'"; a repeated ID would make
			// ToDictionary throw. PEFile.Write is named in full because this instance Write hides
			// the statically imported one.
			PEFile.Write( Path.Combine( AppContext.BaseDirectory, file ), ids.ToDictionary( id => id, id => Text( file, id ) ) );
		}

		[Fact]
		public void DefaultsStayWithoutResourceFiles()
		{
			var strings = new LoadString( WMDevice.Platform.PocketPC, WMDevice.OSEdition.PPC2003SE );

			Assert.Equal( "Cancel", strings.Cancel );
			Assert.Equal( "All Files (*.*)|*.*", strings.Ext_AllFiles );
		}

		[Fact]
		public void AFullMuiFileGivesEveryTextAndTheSystemDLLsAreNotRead()
		{
			this.Write( Mui, MuiIDs );
			// Browsres.dll is written too, so the assertion shows the MUI texts win over it.
			this.Write( "Browsres.dll", 4131, 6179, 6175, 4126, 6153 );

			var strings = new LoadString( WMDevice.Platform.PocketPC, WMDevice.OSEdition.PPC2003SE );

			// The 33 fields are declared in the order of the IDs.
			Assert.Equal( MuiIDs.Select( id => Text( Mui, id ) ), typeof( LoadString ).GetFields().Select( field => (string)field.GetValue( strings ) ) );
		}

		[Fact]
		public void APartialMuiFileIsIgnoredAndTheSystemDLLsAreRead()
		{
			// Skip(1) drops ID 1000, so the texts come from Browsres.dll instead, and fields with
			// no DLL ID, such as Select, keep their defaults.
			this.Write( Mui, MuiIDs.Skip( 1 ).ToArray() );
			this.Write( "Browsres.dll", 4131, 6179, 6175, 4126, 6153 );

			var strings = new LoadString( WMDevice.Platform.PocketPC, WMDevice.OSEdition.PPC2003SE );

			Assert.Equal( Text( "Browsres.dll", 6153 ), strings.Cancel );
			Assert.Equal( "Select", strings.Select );
		}

		[Fact]
		public void PocketPC2003SEReadsShellresMiscresAndOfficeres()
		{
			this.Write( "Shellres.dll", ShellresIDs.Append( 14816u ).ToArray() );
			this.Write( "miscres.dll", 15947 );
			this.Write( "officeres.dll", 7188, 12820 );

			var strings = new LoadString( WMDevice.Platform.PocketPC, WMDevice.OSEdition.PPC2003SE );

			Assert.Equal( Text( "Shellres.dll", 14816 ), strings.Menu );
			Assert.Equal( Text( "miscres.dll", 15947 ), strings.Refresh );
			// The officeres text gets "|*.*" appended to form a filter.
			Assert.Equal( Text( "officeres.dll", 7188 ) + "|*.*", strings.Ext_AllFiles );
			// A %s becomes a format item: "Shellres.dll 8730 '%s'" is expected as "Shellres.dll
			// 8730 '{0}'".
			Assert.Equal( Text( "Shellres.dll", 8730 ).Replace( "%s", "{0}" ), strings.Message_WarningFolderMakeError );
			Assert.Equal( Text( "Shellres.dll", 8766 ).Replace( "%s", "{0}" ), strings.Message_WarningPathNotFound );
		}

		[Fact]
		public void PocketPC2005ReadsMenuFromBrowsresAndRefreshFromOutres()
		{
			// Unlike the 2003 SE case, Menu's ID 4189 is read from Browsres.dll here.
			this.Write( "Browsres.dll", 4131, 4189, 6179, 6175, 4126, 6153 );
			this.Write( "outres.dll", 4713 );
			this.Write( "Shellres.dll", ShellresIDs );

			var strings = new LoadString( WMDevice.Platform.PocketPC, WMDevice.OSEdition.WM2005 );

			Assert.Equal( Text( "Browsres.dll", 4189 ), strings.Menu );
			Assert.Equal( Text( "outres.dll", 4713 ), strings.Refresh );
			Assert.Equal( Text( "Shellres.dll", 8528 ), strings.FileType_SystemFolder );
		}

		[Fact]
		public void Smartphone2003SEReadsWmplocAndTapres()
		{
			this.Write( "wmploc.dll", 1049 );
			this.Write( "tapres.dll", 28267 );

			var strings = new LoadString( WMDevice.Platform.Smartphone, WMDevice.OSEdition.PPC2003SE );

			Assert.Equal( Text( "wmploc.dll", 1049 ), strings.DeviceName );
			Assert.Equal( Text( "tapres.dll", 28267 ), strings.Refresh );
		}

		[Fact]
		public void Smartphone2005ReadsRefreshFromBrowsres()
		{
			this.Write( "Browsres.dll", 4331, 4343, 4117, 4132, 6179, 6175, 4099, 6153 );

			var strings = new LoadString( WMDevice.Platform.Smartphone, WMDevice.OSEdition.WM2005 );

			Assert.Equal( Text( "Browsres.dll", 4331 ), strings.DeviceName );
			Assert.Equal( Text( "Browsres.dll", 4132 ), strings.Refresh );
		}

		[Fact]
		public void ADLLSetLackingOneIDLeavesItsFieldsAtTheirDefaults()
		{
			// The Browsres set of the Pocket PC 2005 test without 6153, so even DeviceName and
			// Menu, whose IDs are present, keep their defaults.
			this.Write( "Browsres.dll", 4131, 4189, 6179, 6175, 4126 );

			var strings = new LoadString( WMDevice.Platform.PocketPC, WMDevice.OSEdition.WM2005 );

			Assert.Equal( "My Device", strings.DeviceName );
			Assert.Equal( "Menu", strings.Menu );
		}
	}
}

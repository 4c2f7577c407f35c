using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SybeVo.GetFileInfo
{
	/// <summary>
	/// Read string resources from a resource DLL or MUI file, in managed code: the file's
	/// Portable Executable (PE32 or PE32+) resource section is read, and no Windows call made.
	/// </summary>
	public class ReadDLLResources
	{
		/// <summary>
		/// Load strings of a resource file.
		/// </summary>
		/// <param name="dllName">A rooted path, or a file name looked up in the program's folder, then the system folder</param>
		/// <param name="language">The resource language wanted, e.g. 0x800; else the first language of each block is read</param>
		/// <param name="resID">IDs of the strings</param>
		/// <returns>The strings found, in the order of resID; an ID missing or empty gives nothing</returns>
		public static string[] LoadString( string dllName, int language, uint[] resID )
		{
			List<string> found = new List<string>();
			string path = FindFile( dllName );
			if( path == null )
			{
				return found.ToArray();
			}

			byte[] image = File.ReadAllBytes( path );

			//------------------------------
			// find the resource section from the optional header.
			//------------------------------
			int pe = BitConverter.ToInt32( image, 0x3C );
			int optional = pe + 24;
			// The data directories follow the optional header's fields: 96 bytes of them in
			// PE32 (magic 0x10b), 112 in PE32+ (magic 0x20b). The resource entry is the third.
			int directories = optional + ( BitConverter.ToUInt16( image, optional ) == 0x20b ? 112 : 96 );
			int root = RvaToOffset( image, BitConverter.ToUInt32( image, directories + 16 ) );
			int types = root < 0 ? -1 : FindEntry( image, root, 0, 6 );
			if( types < 0 )
			{
				return found.ToArray();
			}

			for( int i = 0; i < resID.Length; i++ )
			{
				string text = FindString( image, root, types, resID[ i ], language );
				if( text.Length > 0 )
				{
					found.Add( text );
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Load a string of a resource file.
		/// </summary>
		/// <param name="dllName">A rooted path, or a file name looked up in the program's folder, then the system folder</param>
		/// <param name="language">The resource language wanted, e.g. 0x800</param>
		/// <param name="resID">ID of the string</param>
		/// <returns>The string, or "" when it is not there</returns>
		public static string LoadString( string dllName, int language, uint resID )
		{
			string[] res = LoadString( dllName, language, new uint[] { resID } );
			return res.Length > 0 ? res[ 0 ] : "";
		}

		/// <summary>
		/// Path of a resource file, as the device's loader looks for it; null when it is not there.
		/// </summary>
		private static string FindFile( string dllName )
		{
			if( Path.IsPathRooted( dllName ) )
			{
				return File.Exists( dllName ) ? dllName : null;
			}

			string path = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, dllName );
			if( File.Exists( path ) )
			{
				return path;
			}

			string system = Environment.SystemDirectory;
			if( system.Length > 0 )
			{
				path = Path.Combine( system, dllName );
				if( File.Exists( path ) )
				{
					return path;
				}
			}
			return null;
		}

		/// <summary>
		/// A string of the string tables (the directory of type 6), or "" when it is not there.
		/// String N stands in block N / 16 + 1 at place N % 16.
		/// </summary>
		private static string FindString( byte[] image, int root, int types, uint id, int language )
		{
			int block = FindEntry( image, root, types, (int)( id / 16 + 1 ) );
			if( block < 0 )
			{
				return "";
			}

			// The block in the language wanted, else its first language.
			int data = FindEntry( image, root, block, language );
			if( data < 0 )
			{
				data = FindEntry( image, root, block, -1 );
			}

			// A data entry holds the RVA of the block: sixteen strings, each a 16-bit length
			// and then that many UTF-16 characters.
			int offset = RvaToOffset( image, BitConverter.ToUInt32( image, root + data ) );
			for( uint i = 0; i < id % 16; i++ )
			{
				offset += 2 + 2 * BitConverter.ToUInt16( image, offset );
			}
			return Encoding.Unicode.GetString( image, offset + 2, 2 * BitConverter.ToUInt16( image, offset ) );
		}

		/// <summary>
		/// Offset from the resource root that the directory's entry with this ID points to;
		/// an ID under zero takes the first entry. -1 when there is none.
		/// </summary>
		private static int FindEntry( byte[] image, int root, int directory, int id )
		{
			int named = BitConverter.ToUInt16( image, root + directory + 12 );
			int ids = BitConverter.ToUInt16( image, root + directory + 14 );
			// Named entries come first, then the entries with an ID.
			int entry = root + directory + 16 + 8 * named;
			for( int i = 0; i < ids; i++, entry += 8 )
			{
				if( id < 0 || BitConverter.ToUInt32( image, entry ) == (uint)id )
				{
					// The high bit marks a subdirectory.
					return (int)( BitConverter.ToUInt32( image, entry + 4 ) & 0x7FFFFFFF );
				}
			}
			return -1;
		}

		/// <summary>
		/// File offset of a relative virtual address, from the section table; -1 when no section holds it.
		/// </summary>
		private static int RvaToOffset( byte[] image, uint rva )
		{
			int pe = BitConverter.ToInt32( image, 0x3C );
			int sections = BitConverter.ToUInt16( image, pe + 6 );
			int section = pe + 24 + BitConverter.ToUInt16( image, pe + 20 );
			for( int i = 0; i < sections; i++, section += 40 )
			{
				uint address = BitConverter.ToUInt32( image, section + 12 );
				uint size = Math.Max( BitConverter.ToUInt32( image, section + 8 ), BitConverter.ToUInt32( image, section + 16 ) );
				if( rva >= address && rva < address + size )
				{
					return (int)( rva - address + BitConverter.ToUInt32( image, section + 20 ) );
				}
			}
			return -1;
		}
	}
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SybeVo.Windows.Forms.Tests
{
	/// <summary>
	/// Writes a minimal resource DLL: the PE headers and one .rsrc section holding string tables.
	/// </summary>
	internal static class PEFile
	{
		/// <summary>
		/// The text each test DLL holds for an ID: it names the file and the ID.
		/// </summary>
		public static string Text( string file, uint id )
		{
			return file + " " + id + " '%s'";
		}

		/// <summary>
		/// Writes the strings into the string tables of one language, block N / 16 + 1 at place N % 16.
		/// </summary>
		public static void Write( string path, IDictionary<uint, string> strings, ushort language = 0x800, bool pe32Plus = false )
		{
			var blocks = strings.GroupBy( pair => pair.Key / 16 + 1 ).OrderBy( block => block.Key ).ToList();
			var stream = new MemoryStream();
			var writer = new BinaryWriter( stream );

			// Resource section at file offset 0x200, RVA 0x1000: the root and type 6 directories,
			// then a language directory and a data entry a block, then the blocks.
			const int rsrc = 0x200;
			int blockDirectories = 24 + 16 + 8 * blocks.Count;
			int data = blockDirectories + 40 * blocks.Count;
			writer.Seek( rsrc, SeekOrigin.Begin );
			Directory( writer, 1 );
			writer.Write( 6 );
			writer.Write( 0x80000000 | 24 );
			Directory( writer, blocks.Count );
			for( int i = 0; i < blocks.Count; i++ )
			{
				writer.Write( blocks[ i ].Key );
				writer.Write( 0x80000000 | (uint)( blockDirectories + 40 * i ) );
			}
			for( int i = 0; i < blocks.Count; i++ )
			{
				var block = new MemoryStream();
				for( uint place = 0; place < 16; place++ )
				{
					string text = blocks[ i ].Where( pair => pair.Key % 16 == place ).Select( pair => pair.Value ).FirstOrDefault() ?? "";
					block.Write( System.BitConverter.GetBytes( (ushort)text.Length ) );
					block.Write( Encoding.Unicode.GetBytes( text ) );
				}
				writer.Seek( rsrc + blockDirectories + 40 * i, SeekOrigin.Begin );
				Directory( writer, 1 );
				writer.Write( (uint)language );
				writer.Write( blockDirectories + 40 * i + 24 );
				writer.Write( (uint)( 0x1000 + data ) );
				writer.Write( (uint)block.Length );
				writer.Write( 0UL );
				writer.Seek( rsrc + data, SeekOrigin.Begin );
				writer.Write( block.ToArray() );
				data += (int)block.Length;
			}

			// Headers: "MZ" pointing at "PE\0\0", the file header, the optional header with
			// its resource directory entry, and the section table.
			int optional = 0x58;
			short optionalSize = (short)( pe32Plus ? 240 : 224 );
			int directories = optional + ( pe32Plus ? 112 : 96 );
			writer.Seek( 0, SeekOrigin.Begin );
			writer.Write( (ushort)0x5A4D );
			writer.Seek( 0x3C, SeekOrigin.Begin );
			writer.Write( 0x40 );
			writer.Write( 0x4550 );
			writer.Write( (ushort)( pe32Plus ? 0x8664 : 0x14C ) );
			writer.Write( (ushort)1 );
			writer.Seek( 0x54, SeekOrigin.Begin );
			writer.Write( optionalSize );
			writer.Write( (ushort)0x2102 );
			writer.Write( (ushort)( pe32Plus ? 0x20B : 0x10B ) );
			writer.Seek( directories - 4, SeekOrigin.Begin );
			writer.Write( 16 );
			writer.Seek( directories + 16, SeekOrigin.Begin );
			writer.Write( 0x1000 );
			writer.Write( data );
			writer.Seek( optional + optionalSize, SeekOrigin.Begin );
			writer.Write( Encoding.ASCII.GetBytes( ".rsrc\0\0\0" ) );
			writer.Write( data );
			writer.Write( 0x1000 );
			writer.Write( data );
			writer.Write( rsrc );
			writer.Seek( 12, SeekOrigin.Current );
			writer.Write( 0x40000040 );
			File.WriteAllBytes( path, stream.ToArray() );
		}

		/// <summary>
		/// A directory's header, for that many ID entries and no named ones; the entries follow it.
		/// </summary>
		private static void Directory( BinaryWriter writer, int ids )
		{
			writer.Write( new byte[ 12 ] );
			writer.Write( (ushort)0 );
			writer.Write( (ushort)ids );
		}
	}
}

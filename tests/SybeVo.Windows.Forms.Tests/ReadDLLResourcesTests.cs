/*
 * Writes a small PE file with PEFile.Write and reads it back through ReadDLLResources.LoadString,
 * covering order, missing IDs, language fallback and a missing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SybeVo.GetFileInfo;
using Xunit;

namespace SybeVo.Windows.Forms.Tests
{
	public class ReadDLLResourcesTests : IDisposable
	{
		/// <summary>
		/// Rooted, so FindFile takes it as it stands; the Guid gives each test its own file.
		/// </summary>
		private readonly string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".dll" );

		public void Dispose()
		{
			File.Delete( this.path );
		}

		[Theory]
		[InlineData( false )]
		[InlineData( true )]
		public void StringsComeInTheOrderOfTheIDs( bool pe32Plus )
		{
			// 3 lands in block 1 at place 3; 17 and 20 land in block 2 at places 1 and 4.
			PEFile.Write( this.path, new Dictionary<uint, string> { { 3, "three" }, { 17, "seventeen" }, { 20, "twenty" } }, pe32Plus: pe32Plus );

			Assert.Equal( new[] { "twenty", "three", "seventeen", "twenty" }, ReadDLLResources.LoadString( this.path, 0x800, new uint[] { 20, 3, 17, 20 } ) );
			Assert.Equal( "seventeen", ReadDLLResources.LoadString( this.path, 0x800, 17u ) );
		}

		[Fact]
		public void AnIDTheFileDoesNotHoldIsLeftOut()
		{
			PEFile.Write( this.path, new Dictionary<uint, string> { { 3, "three" } } );

			// 5 stands in the block of 3, 40 in a block the file does not have.
			Assert.Equal( new[] { "three" }, ReadDLLResources.LoadString( this.path, 0x800, new uint[] { 5, 3, 40 } ) );
			Assert.Equal( "", ReadDLLResources.LoadString( this.path, 0x800, 40u ) );
		}

		[Fact]
		public void AStringOnlyInAnotherLanguageIsFound()
		{
			// Written under 0x409 but asked for as 0x800, so the block's first language is read.
			PEFile.Write( this.path, new Dictionary<uint, string> { { 3, "three" } }, language: 0x409 );

			Assert.Equal( "three", ReadDLLResources.LoadString( this.path, 0x800, 3u ) );
		}

		[Fact]
		public void AFileThatIsNotThereGivesNothing()
		{
			Assert.Empty( ReadDLLResources.LoadString( this.path, 0x800, new uint[] { 3 } ) );
			// Not rooted, so looked up in the base directory, then the system directory.
			Assert.Equal( "", ReadDLLResources.LoadString( "Missing.dll", 0x800, 3u ) );
		}
	}
}

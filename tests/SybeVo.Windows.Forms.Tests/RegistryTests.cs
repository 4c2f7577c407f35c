/*
 * Checks that each of the four root keys names its own hive through ToString, which returns the
 * name the key was built with.
 */
using OpenNETCF.Win32;
using Xunit;

namespace SybeVo.Windows.Forms.Tests
{
	public class RegistryTests
	{
		[Fact]
		public void EachRootKeyNamesItsOwnHive()
		{
			Assert.Equal( "HKEY_LOCAL_MACHINE", Registry.LocalMachine.ToString() );
			Assert.Equal( "HKEY_CURRENT_USER", Registry.CurrentUser.ToString() );
			Assert.Equal( "HKEY_CLASSES_ROOT", Registry.ClassesRoot.ToString() );
			Assert.Equal( "HKEY_USERS", Registry.Users.ToString() );
		}
	}
}

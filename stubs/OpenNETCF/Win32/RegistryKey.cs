// Stand-in for the registry key class of the device's registry, which no package serves.
// It keeps the handle, name and flags that Registry gives its root keys, and names the key
// in ToString(); it opens, reads and writes nothing.
namespace OpenNETCF.Win32
{
	/// <summary>
	/// A key of the device's registry.
	/// </summary>
	public sealed class RegistryKey
	{
		private uint handle;
		private string name;
		private bool writable;
		private bool isRoot;

		/// <summary>
		/// Keeps a key's handle, name and flags.
		/// </summary>
		internal RegistryKey( uint handle, string name, bool writable, bool isRoot )
		{
			this.handle = handle;
			this.name = name;
			this.writable = writable;
			this.isRoot = isRoot;
		}

		/// <summary>
		/// The key's name, for example "HKEY_LOCAL_MACHINE".
		/// </summary>
		public override string ToString()
		{
			return this.name;
		}
	}
}

namespace OpenNETCF.Win32
{
	/// <summary>
	/// Provides access to the WinCE registry.
	/// </summary>
	public sealed class Registry
	{
        /// <summary>
        /// HKEY_LOCAL_MACHINE
        /// </summary>
        public static readonly RegistryKey LocalMachine = new RegistryKey( 0x80000002, "HKEY_LOCAL_MACHINE", true, true );
        /// <summary>
        /// HKEY_CURRENT_USER
        /// </summary>
        public static readonly RegistryKey CurrentUser = new RegistryKey( 0x80000001, "HKEY_CURRENT_USER", true, true );
        /// <summary>
        /// HKEY_CLASSES_ROOT
        /// </summary>
        public static readonly RegistryKey ClassesRoot = new RegistryKey( 0x80000000, "HKEY_CLASSES_ROOT", true, true );
        /// <summary>
        /// HKEY_USERS
        /// </summary>
        public static readonly RegistryKey Users = new RegistryKey( 0x80000003, "HKEY_USERS", true, true );

	}
}

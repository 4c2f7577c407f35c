namespace SybeVo.Windows.Forms
{
	/// <summary>
	/// Kinds of Windows Mobile device, as LoadString tells its resource DLLs apart.
	/// </summary>
	public class WMDevice
	{
		/// <summary>
		/// A WM platform
		/// </summary>
		public enum Platform
		{
			PocketPC,
			Smartphone
		}

		/// <summary>
		/// A WM edition
		/// </summary>
		public enum OSEdition
		{
			PPC2003SE,
			WM2005
		}
	}
}

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ADSSUI
{
	/// <summary>
	/// Win32 
	/// </summary>
	public class Win32 
	{
		/// <summary>
		/// The return value is ignored by callers; on failure the structure stays zeroed, so hIcon
		/// is zero.
		/// </summary>
		[DllImport("shell32.dll")]
		public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
		/// <summary>
		/// The flags can be combined with OR; SHGFI_ICON together with SHGFI_SMALLICON returns a
		/// small icon handle in hIcon.
		/// </summary>
		public const uint SHGFI_ICON              = 0x000000100;     // get icon
		public const uint SHGFI_LARGEICON         = 0x000000000;     // get large icon
		public const uint SHGFI_SMALLICON         = 0x000000001;     // get small icon
		public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;     // use passed dwFileAttribute

		public const uint SHGFI_DISPLAYNAME		  = 0x000000200;     // get display name
		public const uint SHGFI_TYPENAME		  = 0x000000400;     // get type name
	}
}

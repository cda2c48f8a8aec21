/*
 * Mirrors the Win32 SHFILEINFO layout that SHGetFileInfo fills with an icon handle, attributes,
 * display name and type name.
 */
using System;
using System.Runtime.InteropServices;


namespace ADSSUI
{
	public struct SHFILEINFO 
	{
		public IntPtr hIcon;
		public int iIcon; 
		public uint dwAttributes; 
		[ MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 ) ] 
		public string szDisplayName;
		[ MarshalAs( UnmanagedType.ByValTStr, SizeConst = 80 ) ] 
		public string szTypeName; 
	};
}

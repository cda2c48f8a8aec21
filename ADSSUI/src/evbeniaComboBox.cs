/*
 * Builds a drive-picker combo box. init asks the shell for each logical drive's small icon and
 * display name, then fills two parallel lists: drivesList holds the EVBENIALogDrive rows and Items
 * holds their strings. An ImageList is filled alongside, with each icon at the same position as
 * its row. After the drives come a custom-folder row for CustomPath and a "Select Custom..." row;
 * choosing the latter opens a folder dialog that rewrites the custom row and rebuilds. Owner
 * drawing reads the row object by index, and WndProc draws a flat border and drop-down button over
 * the default painting.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace ADSSUI
{
	/// <summary>
	/// One combo row: a drive, the custom folder row, or the "Select Custom..." trigger row.
	/// </summary>
	public class EVBENIALogDrive
	{
		public	string		name;					// C: or C:\\, or some string
		public	string		mediatype;				// for display
		public	MEDIA_TYPE	mediatype_int;
		public	string		caption;
		public bool			isCustomFolder = false;
		/// <summary>
		/// drvCombo passes the running row position as amediatype, so for those rows mediatype_int
		/// holds the row index cast to MEDIA_TYPE, and mediatype is derived from that number (0
		/// gives "Unknown", 11 "DVD/CD", 12 "HDD", any other "Floppy").
		/// </summary>
		public EVBENIALogDrive(string aname, int amediatype)
		{
			mediatype_int	= (MEDIA_TYPE)amediatype;
			name			= aname;
			switch (mediatype_int)
			{
				case MEDIA_TYPE.FixedMedia:
					mediatype = "HDD";
					break;
				case MEDIA_TYPE.RemovableMedia:
					mediatype = "DVD/CD";
					break;
				case MEDIA_TYPE.Unknown:
					mediatype = "Unknown";
					break;
				default:
					mediatype = "Floppy";
					break;
			}
		}
		public override string ToString()
		{
			// Items shows name, three spaces, then caption, so the custom row shows only its path.
			return name + "   " + caption;
		}
	}

	/// <summary>
	/// Chooses the row init selects when nothing is selected yet.
	/// </summary>
	public enum defaultSelectedDrive
	{
		firstHDD,
		floppy,
		firstRemovable,
		custom
	}

	[Localizable(true)]
	public class drvCombo : System.Windows.Forms.ComboBox
	{

		private System.Windows.Forms.ImageList images;
 
		/// <summary>
		/// Win32 
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, int lParam);

		[System.Runtime.InteropServices.DllImport("user32")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[System.Runtime.InteropServices.DllImport("user32")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[System.Runtime.InteropServices.DllImport("user32")]
		public static extern bool DestroyIcon(IntPtr hIcon);

		public const int WM_ERASEBKGND	= 0x14;
		public const int WM_PAINT		= 0x0F;
		public const int WM_NC_PAINT	= 0x85;
		public const int WM_PRINTCLIENT	= 0x0318;

			
		#region properties
		/// <summary>
		/// Kept index-for-index with Items and with the icons in images; OnDrawItem and
		/// selectedDriveObj look rows up by SelectedIndex or e.Index.
		/// </summary>
		private ArrayList						drivesList		= new ArrayList();

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

		private string							customPath		= @"C:\";
		private defaultSelectedDrive			startupSelected;
		private bool							showImages		= false;
		private Color							color1			= Color.Blue;
		private Color							color2			= Color.LightYellow;
		#endregion properties

		#region init
		private System.ComponentModel.IContainer components;

		public drvCombo()
		{
			InitializeComponent();
			init();
		}
		private void init()
		{
			// Remembered before clearing so a rebuild reselects the same row position; -1 means no
			// selection yet, which triggers StartupSelected.
			int prevIndex = SelectedIndex;
			Items.Clear();
			drivesList.Clear();
			// Cleared together with the rows because an icon's position must equal its row's
			// position.
			images.Images.Clear();
			// Matches the 16x16 icon size set on images.
			ItemHeight	= 16;
			string[] strDrives = Environment.GetLogicalDrives();
			int index = 0;
			foreach (string DriveLetter in strDrives)
			{
				SHFILEINFO shinfo = new SHFILEINFO();
				// Get the type name
				Win32.SHGetFileInfo(DriveLetter, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), Win32.SHGFI_ICON|Win32.SHGFI_DISPLAYNAME|Win32.SHGFI_TYPENAME |Win32.SHGFI_SMALLICON);
				// The shell display name becomes the caption shown after the drive letter.
				string	caption			= shinfo.szDisplayName;
				Icon	icon			= Icon.FromHandle(shinfo.hIcon);
				images.Images.Add(icon);
				// The image list keeps its own copy, so the shell's icon handle is released.
				DestroyIcon(shinfo.hIcon);
				// index++ keeps counting rows, so after the loop index equals the drive count,
				// which is the custom row's position.
				EVBENIALogDrive drive	=	new EVBENIALogDrive(DriveLetter, index++);
				drive.caption		= caption;
				drive.isCustomFolder	= false;
				drivesList.Add(drive);
				Items.Add(drive.ToString());
			}

			// With nothing selected, StartupSelected chooses the row: the custom row, or the first
			// drive of its kind (floppy takes the first drive), else the last drive row (with three
			// drives index is 3 and row 2 is chosen).
			if (prevIndex == -1)
			{
				prevIndex	= startupSelected == defaultSelectedDrive.custom ? index : Array.FindIndex(strDrives, driveName =>
				{
					// DriveInfo is queried per drive only while searching, and the search stops at
					// the first match.
					DriveType type	= new DriveInfo(driveName).DriveType;
					return startupSelected == defaultSelectedDrive.floppy
						|| (startupSelected == defaultSelectedDrive.firstHDD && type == DriveType.Fixed)
						|| (startupSelected == defaultSelectedDrive.firstRemovable && (type == DriveType.Removable || type == DriveType.CDRom));
				});
				if (prevIndex == -1)
					prevIndex	= index - 1;
			}

			// The custom row takes position index, and its icon is added next so it lands at the
			// same image position.
			EVBENIALogDrive customDrive		= new EVBENIALogDrive(CustomPath, index++);
			SHFILEINFO	shinfoCust	= new SHFILEINFO();
			// When CustomPath is not an existing directory, the system directory's icon and name
			// are used instead.
			if (Directory.Exists(CustomPath))
				Win32.SHGetFileInfo(CustomPath, 0, ref shinfoCust, (uint)Marshal.SizeOf(shinfoCust), Win32.SHGFI_ICON|Win32.SHGFI_DISPLAYNAME|Win32.SHGFI_SMALLICON);
			else
				Win32.SHGetFileInfo(Environment.SystemDirectory, 0, ref shinfoCust, (uint)Marshal.SizeOf(shinfoCust), Win32.SHGFI_ICON|Win32.SHGFI_DISPLAYNAME|Win32.SHGFI_SMALLICON);

			Icon		iconCust	= Icon.FromHandle(shinfoCust.hIcon);
			images.Images.Add(iconCust);
			DestroyIcon(shinfoCust.hIcon);
			customDrive.caption		= "";
			customDrive.isCustomFolder	= true;
			drivesList.Add(customDrive);
			Items.Add(customDrive.ToString());

			// An empty name marks this row for OnSelectedIndexChanged and stops OnDrawItem drawing
			// an icon; no image is added for it.
			customDrive		= new EVBENIALogDrive("", (int)MEDIA_TYPE.FixedMedia);
			customDrive.caption		= "Select Custom...";
			customDrive.isCustomFolder	= true;
			drivesList.Add(customDrive);
			Items.Add(customDrive.ToString());

			// With the rows built, the remembered or startup position is selected.
			SelectedIndex		= prevIndex;
		}

		[BrowsableAttribute(false)]
		public string selectedDrive
		{
			get
			{
				// The name ends in one backslash, whether or not it had one, so C: and C:\ both
				// come back as C:\.
				if (SelectedIndex > -1 && drivesList.Count > 0)
					return ((EVBENIALogDrive)drivesList[SelectedIndex]).name.TrimEnd('\\') + "\\";
				return null;
			}
		}
		[BrowsableAttribute(false)]
		public EVBENIALogDrive selectedDriveObj
		{
			get
			{
				// Returns null while nothing is selected.
				if (SelectedIndex > -1 && drivesList.Count > 0)
					return (EVBENIALogDrive)drivesList[SelectedIndex];
				return null;
			}
		}
		#endregion init
		
		#region properties
		[CategoryAttribute("ADSSUI")]
		[DescriptionAttribute("Defines path for custom path element.")]
		public string CustomPath
		{
			get
			{
				return customPath;
			}
			set
			{
				customPath	= value;
				foreach (EVBENIALogDrive drive in drivesList)
				{
					// Only the first custom-folder row is renamed; init then rebuilds every row
					// from customPath anyway.
					if (drive.isCustomFolder)
					{
						drive.name	= value;
						break;
					}
				}
				init();
				Invalidate();
			}
		}

		[CategoryAttribute("ADSSUI")]
		[DescriptionAttribute("Defines selected drive when control creates.")]
		public defaultSelectedDrive StartupSelected
		{
			get
			{
				return startupSelected;
			}
			set
			{
				// Rows are cleared here and again inside init.
				startupSelected	= value;
				drivesList.Clear();
				Items.Clear();
				init();
				Invalidate();
			}
		}
		#endregion properties

		#region VisualStudio
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.images = new System.Windows.Forms.ImageList(this.components);
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			// 
			// images
			// 
			this.images.ImageSize = new System.Drawing.Size(16, 16);
			this.images.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "Select Custom Folder Please";
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			
		}
		#endregion Designer generated code
		#endregion VisualStudio

		#region paint

		/// <summary>
		/// The border colour depends on Focused and Enabled, which is why the focus handlers below
		/// repaint.
		/// </summary>
		private void PaintFlatControlBorder(Control ctrl, Graphics g)
		{
			// Black, if focused and enabled, otherwise ControlDark
			Rectangle borderRect = new Rectangle(0, 0, ctrl.Width, ctrl.Height);

			if (!ctrl.Focused || !ctrl.Enabled )
				ControlPaint.DrawBorder(g, borderRect, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			else
				ControlPaint.DrawBorder(g, borderRect, Color.Black, ButtonBorderStyle.Solid);
		}
		public static void PaintFlatDropDown(Control ctrl, Graphics g)
		{
			// draw the dropdown button - do this every time, so the 
			// button is in the correct state
			Rectangle ddRect = new Rectangle(ctrl.Width-18, 0, 18, ctrl.Height);
			ControlPaint.DrawComboButton(g, ddRect, ButtonState.Flat);
		}


		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;		
			// A 2-pixel frame inset by 2 pixels, in BackColor, or in Control when disabled.
			Pen p = new Pen(Enabled ? BackColor: SystemColors.Control, 2);
			g.DrawRectangle(p, new Rectangle(2, 2, Width-3, Height-3));
			p.Dispose();

            PaintFlatDropDown(this, g);
			PaintFlatControlBorder(this, g);

		}
		/// <summary>
		/// Sends WM_PRINTCLIENT with a device context from CreateGraphics, asking the control to
		/// paint its client area into it.
		/// </summary>
		private void SendPrintClientMsg()
		{
			Graphics g = CreateGraphics();
			IntPtr hdc = g.GetHdc();
			SendMessage(Handle, WM_PRINTCLIENT, hdc, 0);
			g.ReleaseHdc(hdc);
			g.Dispose();

		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			Invalidate();
		}
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			Invalidate();
		}
		protected override void OnSelectedValueChanged(EventArgs e)
		{
 
			base.OnSelectedValueChanged (e);
			Invalidate();
		}

		/// <summary>
		/// Simple style keeps default painting. The other styles get a window DC, which covers the
		/// whole window including the non-client area, and it is released after every message.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (DropDownStyle == ComboBoxStyle.Simple)
				base.WndProc (ref m);
			else
			{
				IntPtr hdc = GetWindowDC(Handle);
				Graphics g = Graphics.FromHdc(hdc);

				switch(m.Msg)
				{
					// non-client area
					case WM_NC_PAINT:
						// The default non-client paint runs first (under Mono it also ends the
						// pending paint, without which the control is never painted again), and
						// the flat border is drawn over it.
						base.WndProc(ref m);
						SendMessage(Handle, WM_ERASEBKGND, hdc, 0);
						SendPrintClientMsg();
						PaintFlatControlBorder(this, g);
						// Returning 1 reports the non-client paint as handled.
						m.Result = (IntPtr)1;

						break;
					
					// Default painting runs first, then the inner frame, drop-down button and
					// border are drawn over it through the window DC.
					case WM_PAINT:
					{
						base.WndProc(ref m);
						Pen p = new Pen(Enabled ? BackColor: SystemColors.Control, 2);

						g.DrawRectangle(p, new Rectangle(2, 2, Width-3, Height-3));
						p.Dispose();
						PaintFlatDropDown(this, g);
						PaintFlatControlBorder(this, g);

						break;
					}
					default:
						base.WndProc (ref m);
						break;
				}
				ReleaseDC(m.HWnd, hdc);
				g.Dispose();
			}
		}
		#endregion paint
		#region draw
		/// <summary>
		/// A negative index is passed when no item is being drawn, so nothing is painted.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// The index
			if (e.Index < 0)
				return;

			EVBENIALogDrive drive = (EVBENIALogDrive)drivesList[e.Index];

			int medIndex	= 0;
			switch (drive.mediatype_int)
			{
				case MEDIA_TYPE.FixedMedia:
					medIndex		= 1; //HDD
					break;
				case MEDIA_TYPE.RemovableMedia:
					medIndex		= 2; //RemovableMedia
					break;
				case MEDIA_TYPE.Unknown:
					medIndex		= 3;
					break;
				default:
					medIndex		= 0;
					break;
			}
			if (drive.isCustomFolder)
				medIndex	= 3;

			// This value, the row position stored by init, is what picks the icon; for a drive row
			// at position 2 it reads images.Images[2], that drive's own icon.
			medIndex			= (int)drive.mediatype_int	;

			Brush brText;
			Brush brSelection			= null;
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				// Only the selected row gets the gradient from SelectionColor1 to SelectionColor2
				// at 10 degrees, over the default background.
				brSelection = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, color1, color2, 10);
				brText		= SystemBrushes.HighlightText;
				
			}
			else
				brText = SystemBrushes.ControlText;

			e.DrawBackground();
			
			if (brSelection != null)
			{
				e.Graphics.FillRectangle(brSelection, e.Bounds);
				brSelection.Dispose();
			}

			
			if (drive.name != "")
				e.Graphics.DrawImage(images.Images[medIndex], e.Bounds.Left, e.Bounds.Top, 16, 16);
			// Text starts 16 pixels right of the icon and 2 pixels down.
			e.Graphics.DrawString(drive.ToString(), Font, brText, e.Bounds.Left + 16, e.Bounds.Top + 2);
		}
		#endregion draw
		#region new
		//---------------------------
		// ShowImages
		//---------------------------
		public bool ShowImages
		{
			get
			{
				return showImages;
			}
			// Setting true switches to fixed owner drawing and a drop-down list; setting false
			// only stores the flag.
			set
			{
				showImages = value;
				if (showImages)
				{
					DrawMode		= DrawMode.OwnerDrawFixed ;
					DropDownStyle	= ComboBoxStyle.DropDownList ;
					Invalidate();
				}
			}
		}
		//---------------------------
		// Colors+
		//---------------------------
		[CategoryAttribute("Appearance")]
		public Color SelectionColor1 
		{
			get
			{
				return color1;
			}
			set
			{
				color1 = value;
				Invalidate();
			}
		}
		//---------------------------
		// Colors
		//---------------------------
		[CategoryAttribute("Appearance")]
		public Color SelectionColor2 
		{
			get
			{
				return color2;
			}
			set
			{
				color2 = value;
				Invalidate();
			}
		}

		#endregion new

		#region selectedIndex

		/// <summary>
		/// Picking "Select Custom..." shows the folder dialog. init places the custom folder row
		/// just before it, so SelectedIndex-1 is that row. Both outcomes move the selection to it,
		/// which runs this handler again for a row with a non-empty name.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (selectedDriveObj != null && selectedDriveObj.name == "")
			{
				if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				{
					((EVBENIALogDrive)drivesList[SelectedIndex-1]).name = folderBrowserDialog1.SelectedPath;
					// Assigns the field rather than CustomPath, so the setter's rebuild is skipped
					// and init is called once explicitly.
					customPath	= folderBrowserDialog1.SelectedPath;
					SelectedIndex	= SelectedIndex - 1;
					init();
				}
				else
					SelectedIndex	= SelectedIndex - 1;
			}
			base.OnSelectedIndexChanged (e);
		}
		#endregion selectedIndex
	}
}

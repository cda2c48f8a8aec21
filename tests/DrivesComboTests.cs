/*
 * Checks EVBENIADrivesComboBox through its inner ComboBox: the drive rows built from
 * DriveInfo.GetDrives through the win32_logicaldisk queries, the startup selection, the
 * highlighted owner-drawn row, how many times SelectionChanged is raised, and the custom folder
 * row. Dialog answers are armed before whatever opens the dialog.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DrivesCombo;
using Xunit;

namespace Tests
{
	public class DrivesComboTests
	{
		static ComboBox List(EVBENIADrivesComboBox combo)
		{
			// The cast throws if the first child is not a ComboBox.
			return (ComboBox)combo.Controls[0];
		}

		[Theory]
		[InlineData(defaultSelectedDrive.firstHDD)]
		[InlineData(defaultSelectedDrive.floppy)]
		[InlineData(defaultSelectedDrive.firstRemovable)]
		[InlineData(defaultSelectedDrive.custom)]
		public void D1_lists_the_drives_then_the_custom_entry_and_selects_the_startup_choice(defaultSelectedDrive choice)
		{
			DriveInfo[] drives = DriveInfo.GetDrives();
			EVBENIADrivesComboBox combo = new EVBENIADrivesComboBox();
			combo.CustomPath = "/tmp";
			combo.StartupSelected = choice;
			// A custom startup opens the folder dialog on Show, so Cancel is armed first and
			// CustomPath stays "/tmp".
			if (choice == defaultSelectedDrive.custom)
				Host.AnswerFolderDialog(false);
			using (Host.Show(combo))
			{
				ComboBox list = List(combo);
				Assert.Equal(drives.Length + 1, list.Items.Count);
				for (int i = 0; i < drives.Length; i++)
					Assert.Equal(drives[i].Name + "\\   " + drives[i].VolumeLabel, list.Items[i].ToString());
				Assert.Equal("/tmp   Custom...", list.Items[drives.Length].ToString());

				// Floppy expects row 0. When no drive matches, FindIndex gives -1, which Math.Max
				// turns into 0.
				int expected = 0;
				if (choice == defaultSelectedDrive.custom)
					expected = drives.Length;
				else if (choice == defaultSelectedDrive.firstHDD)
					expected = Math.Max(0, Array.FindIndex(drives, d => d.DriveType == DriveType.Fixed));
				else if (choice == defaultSelectedDrive.firstRemovable)
					expected = Math.Max(0, Array.FindIndex(drives, d => d.DriveType == DriveType.Removable || d.DriveType == DriveType.CDRom));
				Assert.Equal(expected, list.SelectedIndex);
			}
		}

		[Fact]
		public void D2_entries_are_drawn_by_the_control_highlighted_when_selected()
		{
			EVBENIADrivesComboBox combo = new EVBENIADrivesComboBox();
			using (Host.Show(combo))
			{
				ComboBox list = List(combo);
				list.Focus();
				Host.Pump();
				Assert.Equal(SystemColors.Highlight.ToArgb(), Host.ScreenPixel(list, list.Width - 25, list.Height / 2).ToArgb());
			}
		}

		[Fact]
		public void D3_picking_a_drive_queries_it_again_and_raises_SelectionChanged()
		{
			EVBENIADrivesComboBox combo = new EVBENIADrivesComboBox();
			using (Host.Show(combo))
			{
				ComboBox list = List(combo);
				EVBENIALogDrive first = combo.selectedDriveObj;
				// The test first moves to the custom row with Cancel, so that choosing row 0 is a
				// real change. It subscribes afterwards, so only that change is counted.
				Host.AnswerFolderDialog(false);
				list.SelectedIndex = list.Items.Count - 1;
				int raised = 0;
				combo.SelectionChanged += (sender, e) => raised++;

				list.SelectedIndex = 0;

				Assert.Equal(1, raised);
				Assert.Equal(DriveInfo.GetDrives()[0].Name + "\\", combo.selectedDrive);
				// Picking the row queries the drive again, which gives a new object with the same
				// text.
				Assert.NotSame(first, combo.selectedDriveObj);
				Assert.Equal(first.ToString(), combo.selectedDriveObj.ToString());
				// The query adds no rows.
				Assert.Equal(DriveInfo.GetDrives().Length + 1, list.Items.Count);
			}
		}

		[Fact]
		public void D4_the_custom_entry_takes_the_folder_on_OK_keeps_it_on_Cancel_and_follows_CustomPath()
		{
			string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			EVBENIADrivesComboBox combo = new EVBENIADrivesComboBox();
			combo.CustomPath = "/tmp";
			using (Host.Show(combo))
			{
				ComboBox list = List(combo);
				int custom = list.Items.Count - 1;
				int raised = 0;
				combo.SelectionChanged += (sender, e) => raised++;

				Host.AnswerFolderDialog(true);
				list.SelectedIndex = custom;
				Assert.Equal(1, raised);
				Assert.Equal(personal, combo.CustomPath);
				// selectedDrive is the chosen folder with a backslash appended.
				Assert.Equal(personal + "\\", combo.selectedDrive);

				list.SelectedIndex = 0;
				Host.AnswerFolderDialog(false);
				list.SelectedIndex = custom;
				// The count reaches 3: one raise for the move to row 0 and one for the custom row,
				// even though it was cancelled.
				Assert.Equal(3, raised);
				Assert.Equal(personal, combo.CustomPath);

				combo.CustomPath = "/tmp";
				// Setting CustomPath also changes the text of the selected object.
				Assert.Equal("/tmp   Custom...", combo.selectedDriveObj.ToString());
			}
		}
	}
}

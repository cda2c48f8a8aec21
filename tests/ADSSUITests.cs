/*
 * Checks drvCombo and evbeniaButton on a form shown through Host: the rows of the combo, the
 * custom-folder trigger row, and colours read back from the screen. Each test disposes its form
 * through a using block. The folder dialog is answered by a timer armed with
 * Host.AnswerFolderDialog before the selection that opens it, because that selection does not
 * return until the modal dialog closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ADSSUI;
using Xunit;

namespace Tests
{
	public class ADSSUITests
	{
		[Fact]
		public void A1_lists_the_logical_drives_then_the_custom_row_then_the_trigger_row()
		{
			string[] drives = Environment.GetLogicalDrives();
			drvCombo combo = new drvCombo();
			using (Host.Show(combo))
			{
				// Two rows follow the drives, a custom row and a trigger row, so two drives give a
				// Count of 4.
				Assert.Equal(drives.Length + 2, combo.Items.Count);
				for (int i = 0; i < drives.Length; i++)
					Assert.Matches("^" + Regex.Escape(drives[i]) + "   .", (string)combo.Items[i]);
				Assert.Equal(@"C:\   ", combo.Items[drives.Length]);
				Assert.Equal("   Select Custom...", combo.Items[drives.Length + 1]);
				// The default selection is the last drive row, and selectedDrive is that row's
				// drive string with one backslash appended.
				Assert.Equal(drives.Length - 1, combo.SelectedIndex);
				Assert.Equal(drives[drives.Length - 1] + "\\", combo.selectedDrive);

				// Changing CustomPath rewrites the custom row's text and leaves the selection
				// where it was.
				combo.CustomPath = "/tmp";
				Assert.Equal("/tmp   ", combo.Items[drives.Length]);
				Assert.Equal(drives.Length - 1, combo.SelectedIndex);

				// Setting StartupSelected on a shown control moves the selection at once.
				combo.StartupSelected = defaultSelectedDrive.custom;
				Assert.Equal(drives.Length, combo.SelectedIndex);
			}
		}

		[Fact]
		public void A2_select_custom_goes_back_on_Cancel_and_takes_the_folder_on_OK()
		{
			string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			drvCombo combo = new drvCombo();
			using (Host.Show(combo))
			{
				// The trigger row is at custom + 1.
				int custom = combo.Items.Count - 2;

				Host.AnswerFolderDialog(false);
				combo.SelectedIndex = custom + 1;
				// On Cancel the selection falls back to the custom row, and CustomPath keeps its
				// initial value.
				Assert.Equal(custom, combo.SelectedIndex);
				Assert.Equal(@"C:\", combo.CustomPath);

				Host.AnswerFolderDialog(true);
				combo.SelectedIndex = custom + 1;
				Assert.Equal(custom, combo.SelectedIndex);
				// On OK, CustomPath and the custom row take the Personal folder, the node Host
				// picks.
				Assert.Equal(personal, combo.CustomPath);
				Assert.Equal(personal + "   ", combo.Items[custom]);
				Assert.Equal(personal, combo.selectedDriveObj.name);
			}
		}

		[Fact]
		public void A3_the_flat_border_follows_focus_and_the_selected_row_has_the_gradient()
		{
			TextBox other = new TextBox();
			drvCombo combo = new drvCombo();
			combo.ShowImages = true;
			combo.SelectionColor1 = Color.Red;
			combo.SelectionColor2 = Color.Blue;
			combo.Top = 40;
			combo.Width = 200;
			using (Host.Show(other, combo))
			{
				other.Focus();
				Host.Pump();
				// While unfocused, the border pixel is ControlDark; once focused it is black.
				Assert.Equal(SystemColors.ControlDark.ToArgb(), Host.ScreenPixel(combo, 0, 0).ToArgb());

				combo.Focus();
				Host.Pump();
				Assert.Equal(Color.Black.ToArgb(), Host.ScreenPixel(combo, 0, 0).ToArgb());
				// The selected row's gradient runs from SelectionColor1 at the left to
				// SelectionColor2 near the right.
				Host.Near(Color.Red, Host.ScreenPixel(combo, 4, combo.Height / 2));
				Host.Near(Color.Blue, Host.ScreenPixel(combo, combo.Width - 22, combo.Height / 2));
			}
		}

		[Fact]
		public void A4_the_button_paints_Color1_to_Color2_under_its_text_and_repaints_when_they_change()
		{
			evbeniaButton button = new evbeniaButton();
			button.Size = new Size(100, 40);
			button.Text = "WWW";
			button.Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);
			button.ForeColor = Color.Red;
			using (Host.Show(button))
			{
				// The background runs from LightGreen at the top-left corner to DarkBlue at the
				// bottom-right corner.
				Host.Near(Color.LightGreen, Host.ScreenPixel(button, 0, 0));
				Host.Near(Color.DarkBlue, Host.ScreenPixel(button, 99, 39));
				// At least one pixel along y = 20 is strongly red, which is the red text drawn
				// over the gradient.
				Assert.Contains(Enumerable.Range(10, 80).Select(x => Host.ScreenPixel(button, x, 20)), c => c.R > 180 && c.G < 80 && c.B < 80);

				button.Color1 = Color.Red;
				// Pumping lets the repaint finish before the pixel is read.
				Host.Pump();
				Host.Near(Color.Red, Host.ScreenPixel(button, 0, 0));
				button.Color2 = Color.Lime;
				Host.Pump();
				Host.Near(Color.Lime, Host.ScreenPixel(button, 99, 39));
			}
		}
	}
}

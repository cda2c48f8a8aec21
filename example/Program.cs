using System;
using System.Windows.Forms;

namespace Example
{
	/// <summary>
	/// Hosts one of each control; the label shows the selected drive whenever a combo box's
	/// selection changes.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "Drives";
			Label label = new Label();
			label.Dock = DockStyle.Bottom;

			DrivesCombo.EVBENIADrivesComboBox drives = new DrivesCombo.EVBENIADrivesComboBox();
			drives.SetBounds(10, 10, 250, 24);
			drives.SelectionChanged += (sender, e) => label.Text = drives.selectedDrive;

			ADSSUI.drvCombo combo = new ADSSUI.drvCombo();
			combo.ShowImages = true;
			combo.SetBounds(10, 45, 250, 24);
			combo.SelectedIndexChanged += (sender, e) => label.Text = combo.selectedDrive;

			ADSSUI.evbeniaButton button = new ADSSUI.evbeniaButton();
			button.SetBounds(10, 80, 100, 30);

			form.Controls.AddRange(new Control[] { drives, combo, button, label });
			Application.Run(form);
		}
	}
}

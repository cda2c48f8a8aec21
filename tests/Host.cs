using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One form at a time: WinForms under Mono keeps one message queue a thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Hosts controls on a shown Form as a program does, and plays the user's part.</summary>
	static class Host
	{
		public static Form Show(params Control[] controls)
		{
			Form form = new Form();
			form.Controls.AddRange(controls);
			form.Show();
			Pump();
			return form;
		}

		public static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Answers the next modal folder dialog: OK after picking the first folder under the
		/// tree's root (the Personal folder), or Cancel.
		/// </summary>
		public static void AnswerFolderDialog(bool ok)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += (sender, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (dialog == null)
					return;
				timer.Dispose();
				if (ok)
				{
					TreeView tree = dialog.Controls.OfType<TreeView>().Single();
					tree.SelectedNode = tree.Nodes[0].Nodes[0];
					((Button)dialog.AcceptButton).PerformClick();
				}
				else
					((Button)dialog.CancelButton).PerformClick();
			};
			timer.Start();
		}

		public static Color ScreenPixel(Control control, int x, int y)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.CopyFromScreen(control.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
				return bitmap.GetPixel(0, 0);
			}
		}

		/// <summary>Gradients and anti-aliasing leave a colour a few steps off.</summary>
		public static void Near(Color expected, Color actual)
		{
			int distance = System.Math.Abs(expected.R - actual.R) + System.Math.Abs(expected.G - actual.G) + System.Math.Abs(expected.B - actual.B);
			Assert.True(distance < 60, "expected about " + expected + ", was " + actual);
		}
	}
}

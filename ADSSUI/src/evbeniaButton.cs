using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ADSSUI
{
	/// <summary>
	/// Summary description for evbeniaButton.
	/// </summary>
	public class evbeniaButton : System.Windows.Forms.Button
	{
		private System.ComponentModel.Container components = null;		
		private Color	m_color1	= Color.LightGreen;
		private Color	m_color2	= Color.DarkBlue;
		
		public evbeniaButton()
		{
			InitializeComponent();
		}

		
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// The gradient is filled after base.OnPaint, so it covers whatever the base button drew;
		/// the text is then drawn again, centred, over the gradient.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
            base.OnPaint (pe);
 
			Brush	br = new LinearGradientBrush(ClientRectangle,
				Color1, Color2, 45);
			pe.Graphics.FillRectangle(br, ClientRectangle); 
			br.Dispose();
			TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
		/// <summary>
		/// Setting either colour repaints the button at once.
		/// </summary>
		public Color Color1 {
			get {
				return m_color1;
			}
			set {
				m_color1	= value;
				Invalidate();
			}
		}
		public Color Color2 {
			get {
				return m_color2;
			}
			set {
				m_color2	= value;
				Invalidate();
			}
		}
	}
}

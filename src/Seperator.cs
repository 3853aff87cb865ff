using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syvetix
{
	/// <summary>
	/// Summary description for Seperator.
	/// </summary>
	public class Seperator : System.Windows.Forms.Label
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Seperator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			BorderStyle = BorderStyle.None;
			TextAlign = ContentAlignment.MiddleCenter;
			this.BackColor = Color.Transparent;
		}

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

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
			Graphics g = pevent.Graphics;
			
			ThreeColorGradient grad;
			// Outside a holder this uses a flat two-colour gradient from the parent's colour,
			// which fills only the top band.
			if (this.Parent is SpecialButtonHolder)
				grad = ((SpecialButtonHolder)this.Parent).BackGradient;
			else
				grad = new ThreeColorGradient(Parent.BackColor,Parent.BackColor);
			
			// A band with zero height is skipped, because LinearGradientBrush throws on an empty
			// rectangle.
			if (grad.TopFade > 0)
			{
				RectangleF topbox = new RectangleF(0,0,Width,Height*grad.TopFade);
				LinearGradientBrush brush = new LinearGradientBrush(topbox,grad.Top,grad.Middle,LinearGradientMode.Vertical);
				g.FillRectangle(brush,topbox);
				brush.Dispose();
			}
			
			if (grad.BottomFade > 0)
			{
				RectangleF botbox = new RectangleF(0,Height-Height*grad.BottomFade,Width,Height*grad.BottomFade);
				LinearGradientBrush brush = new LinearGradientBrush(botbox,grad.Middle,grad.Bottom,LinearGradientMode.Vertical);
				g.FillRectangle(brush,botbox);
				brush.Dispose();
			}
			
			// This is a vertical line at mid-width running from 10% to 90% of the height. Height
			// 30 gives y from 3 to 27.
			int startx = (int)(Width*.5M);
			int starty = (int)(Height*.1M);
			int len = (int)(Height*.9M) - starty;

			using (Pen pen = new Pen(grad.Bottom,1))
				g.DrawLine(pen,new Point(startx,starty),new Point(startx,starty+len));
		}
	}
}

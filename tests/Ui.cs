using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Syvetix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Syvetix.Tests
{
	/// <summary>
	/// Places controls on a shown Form as the example does, raises their own mouse handlers and
	/// reads their pixels.
	/// </summary>
	internal static class Ui
	{
		public static Form Show(params Control[] controls)
		{
			Form form = new Form();
			form.ClientSize = new Size(400, 200);
			form.Controls.AddRange(controls);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// A holder 300 x 30 at the Form's origin, on a shown Form, with the buttons added by name.
		/// </summary>
		public static HorizontalSpecialButtonHolder Holder(SpecialButtonHolder.SpecialButtonStyle style, out Form form, params string[] names)
		{
			HorizontalSpecialButtonHolder holder = new HorizontalSpecialButtonHolder();
			holder.Size = new Size(300, 30);
			holder.Style = style;
			form = Show(holder);
			foreach (string name in names)
				holder.AddButton(name);
			Application.DoEvents();
			return holder;
		}

		/// <summary>
		/// A left click: MouseDown, then Click and MouseUp, in the order Windows Forms raises them.
		/// </summary>
		public static void Click(Control c)
		{
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
			Raise(c, "OnMouseDown", e);
			Raise(c, "OnClick", EventArgs.Empty);
			Raise(c, "OnMouseUp", e);
		}

		public static void Raise(Control c, string handler, EventArgs e)
		{
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null)
				.Invoke(c, new object[] { e });
		}

		/// <summary>
		/// Pumps messages until the control has stood still for a fifth of a second.
		/// </summary>
		public static void Settle(Control c)
		{
			int x;
			do
			{
				x = c.Left;
				DateTime end = DateTime.Now.AddMilliseconds(200);
				while (DateTime.Now < end)
				{
					Application.DoEvents();
					Thread.Sleep(1);
				}
			} while (c.Left != x);
		}

		public static Bitmap Draw(Control c)
		{
			Bitmap bmp = new Bitmap(c.Width, c.Height);
			c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
			return bmp;
		}

		public static void Near(Color expected, Color actual)
		{
			Assert.True(Math.Abs(expected.R - actual.R) <= 20 && Math.Abs(expected.G - actual.G) <= 20 && Math.Abs(expected.B - actual.B) <= 20,
				"expected about " + expected + ", got " + actual);
		}
	}
}

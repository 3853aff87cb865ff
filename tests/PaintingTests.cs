/*
 * Checks pixels for the holder's background bands, the separator's line and background, and
 * SpecialButton's hover and selected looks. Expected colours come from holder.BackGradient and
 * from the button's own gradients and border colours. One-pixel lines are compared exactly, and
 * gradient fills are compared through Ui.Near.
 */
using System.Drawing;
using System.Windows.Forms;
using Syvetix;
using Xunit;

namespace Syvetix.Tests
{
	public class PaintingTests
	{
		[Fact]
		public void HolderAwayFromItsParentsOriginPaintsItsGradient()
		{
			HorizontalSpecialButtonHolder holder = new HorizontalSpecialButtonHolder();
			// The holder is placed away from the form's origin, so the bands must be computed in
			// the holder's own coordinates. Row 0 is expected to be exactly the bottom colour,
			// with the gradient running from row 2 to row 28.
			holder.Bounds = new Rectangle(50, 100, 300, 30);
			using (Ui.Show(holder))
			{
				holder.AddButton("Home");
				using (Bitmap bmp = Ui.Draw(holder))
				{
					Assert.Equal(holder.BackGradient.Bottom.ToArgb(), bmp.GetPixel(200, 0).ToArgb());
					Ui.Near(holder.BackGradient.Top, bmp.GetPixel(200, 2));
					Ui.Near(holder.BackGradient.Bottom, bmp.GetPixel(200, 28));
				}
			}
		}

		[Fact]
		public void SeparatorDrawsItsLineFromTenToNinetyPercentOfItsHeight()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(SpecialButtonHolder.SpecialButtonStyle.Click, out form, "Home");
			using (form)
			{
				Seperator sep = (Seperator)holder.Controls[1];
				int line = holder.BackGradient.Bottom.ToArgb();
				using (Bitmap bmp = Ui.Draw(sep))
				{
					Assert.NotEqual(line, bmp.GetPixel(0, 1).ToArgb());
					// On the 28-pixel separator, 10 and 90 percent are 2.8 and 25.2. The line is
					// expected on rows 2 through 25, and not on rows 1 or 26.
					Assert.Equal(line, bmp.GetPixel(0, 2).ToArgb());
					Assert.Equal(line, bmp.GetPixel(0, 25).ToArgb());
					Assert.NotEqual(line, bmp.GetPixel(0, 26).ToArgb());
				}

				// The bands fill the separator itself, wherever it stands in the holder.
				sep.BackColor = Color.Red;
				sep.Width = 5;
				using (Bitmap bmp = Ui.Draw(sep))
				{
					Ui.Near(holder.BackGradient.Top, bmp.GetPixel(4, 1));
					Ui.Near(holder.BackGradient.Bottom, bmp.GetPixel(4, 27));
				}
			}
		}

		/// <summary>
		/// Checks the exact top and bottom border rows and the gradient just inside them, all
		/// sampled at column 20.
		/// </summary>
		private static void AssertButton(SpecialButton sb, ThreeColorGradient grad, Color topline, Color bottomline)
		{
			using (Bitmap bmp = Ui.Draw(sb))
			{
				Assert.Equal(topline.ToArgb(), bmp.GetPixel(20, 0).ToArgb());
				Assert.Equal(bottomline.ToArgb(), bmp.GetPixel(20, sb.Height - 1).ToArgb());
				Ui.Near(grad.Top, bmp.GetPixel(20, 1));
				Ui.Near(grad.Bottom, bmp.GetPixel(20, sb.Height - 2));
			}
		}

		[Fact]
		public void ButtonPaintsHoverSelectedAndBothGradientsWithBorders()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(SpecialButtonHolder.SpecialButtonStyle.ClickAndSelect, out form, "Home");
			using (form)
			{
				SpecialButton sb = holder.GetSpecialButton("Home");
				// On hover, the button shows MouseOverGradient with the top border colour on top.
				Ui.Raise(sb, "OnMouseEnter", System.EventArgs.Empty);
				AssertButton(sb, sb.MouseOverGradient, sb.TopBorderColor, sb.BottomBorderColor);
				// Clicking in ClickAndSelect style selects the button. The hovered-and-selected
				// gradient then shows, with the two border colours swapped.
				Ui.Click(sb);
				AssertButton(sb, sb.SelectedMouseOverGradient, sb.BottomBorderColor, sb.TopBorderColor);
				// After the mouse leaves, SelectedGradient shows and the border colours stay
				// swapped.
				Ui.Raise(sb, "OnMouseLeave", System.EventArgs.Empty);
				AssertButton(sb, sb.SelectedGradient, sb.BottomBorderColor, sb.TopBorderColor);
			}
		}
	}
}

/*
 * Tests GPFadeControl on forms shown through Ui. The areas covered are its caption label, the rule
 * of one selection per parent, its colours in the normal, hover and selected states, its gradient
 * directions, and how the progress bar's unfinished part is covered. The caption is reached as the
 * control's first child. The static selection table is read by reflection under the name
 * curSelected, so renaming that field breaks the test that reads it. Borders are compared exactly.
 * Gradient bands are compared through Ui.Near, which allows 20 per channel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Syvetix.Controls;
using Xunit;

namespace Syvetix.Tests
{
	public class GPFadeControlTests
	{
		/// <summary>
		/// Each panel is 136 x 100 at the given x. Callers space them 140 apart (0, 140, 280) so
		/// they never overlap.
		/// </summary>
		private static GPFadeControl Fade(int x)
		{
			GPFadeControl fade = new GPFadeControl();
			fade.Bounds = new Rectangle(x, 0, 136, 100);
			fade.FadeText = "Panel";
			return fade;
		}

		[Fact]
		public void CaptionFollowsItsPropertiesAndIsCentredOnResize()
		{
			GPFadeControl fade = Fade(0);
			using (Ui.Show(fade))
			{
				// The caption Label is expected to be the control's first child.
				Label lab = (Label)fade.Controls[0];
				Assert.True(lab.Visible);
				Assert.Equal("Panel", fade.Text);
				// A whitespace-only caption hides the label. Setting Text later still updates the
				// label's text but leaves it hidden.
				fade.FadeText = "  ";
				Assert.False(lab.Visible);
				fade.Text = "Caption";
				Assert.Equal("Caption", lab.Text);
				Assert.False(lab.Visible);

				fade.FadeColor = Color.Red;
				fade.FontSize = 9f;
				fade.FadeTextAlign = ContentAlignment.MiddleRight;
				Assert.Equal(Color.Red, lab.ForeColor);
				Assert.Equal(9f, lab.Font.Size);
				// The caption stays bold even though only the size was changed.
				Assert.True(lab.Font.Bold);
				Assert.Equal(ContentAlignment.MiddleRight, lab.TextAlign);

				// With a height of 61, the half-height is 61 / 2 = 30 in integer arithmetic, so
				// the label's centre is expected at row 30.
				fade.Height = 61;
				Assert.Equal(30 - lab.Height / 2, lab.Top);
			}
		}

		[Fact]
		public void ClickSelectsOneControlPerParent()
		{
			GPFadeControl first = Fade(0);
			GPFadeControl second = Fade(140);
			using (Ui.Show(first, second))
			{
				int changes = 0, clicks = 0;
				first.SelectionChanged += delegate { changes++; };
				first.FadeClick += delegate(object s, EventArgs e) { Assert.Same(first, s); clicks++; };

				// One click yields exactly one SelectionChanged and one FadeClick, and the click's
				// sender is the panel itself.
				Ui.Click(first);
				Assert.True(first.IsSelected);
				Assert.Equal(1, changes);
				Assert.Equal(1, clicks);

				// Clicking the caption label of the second panel selects that panel. The first
				// panel loses its selection without raising its own SelectionChanged, which is why
				// the count stays 1.
				Ui.Click(second.Controls[0]);
				Assert.True(second.IsSelected);
				Assert.False(first.IsSelected);
				Assert.Equal(1, changes);
			}
			// A closed form's controls leave the shared table of selections.
			Assert.False(((Hashtable)typeof(GPFadeControl).GetField("curSelected", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).ContainsValue(second));
		}

		[Fact]
		public void SelectionRules()
		{
			GPFadeControl first = Fade(0);
			GPFadeControl second = Fade(140);
			GPFadeControl third = Fade(280);
			// Selected before it has a parent, as designer code does.
			third.IsSelected = true;
			third.IsSelected = false;
			TextBox box = new TextBox();
			first.Controls.Add(box);
			using (Ui.Show(first, second, third))
			{
				// A click on an ordinary child control such as a TextBox does not select the panel
				// it sits in.
				Ui.Click(box);
				Assert.False(first.IsSelected);

				// With AllowMultiSelection on the second panel, selecting it leaves the first
				// panel selected too.
				second.AllowMultiSelection = true;
				Ui.Click(first);
				Ui.Click(second);
				Assert.True(first.IsSelected && second.IsSelected);

				int changes = 0;
				first.SelectionChanged += delegate { changes++; };
				// Unselect clears the selection without raising SelectionChanged.
				first.Unselect();
				Assert.False(first.IsSelected);
				Assert.Equal(0, changes);

				int clicks = 0;
				// With AllowSelection off, a click still raises FadeClick but neither selects the
				// panel nor raises SelectionChanged.
				third.AllowSelection = false;
				third.SelectionChanged += delegate { changes++; };
				third.FadeClick += delegate { clicks++; };
				Ui.Click(third);
				Assert.False(third.IsSelected);
				Assert.Equal(0, changes);
				Assert.Equal(1, clicks);
			}
		}

		/// <summary>
		/// Invalidates first so the drawing reflects the latest state. It then samples column 20:
		/// row 2 near the top colour, row 98 near the bottom colour of the 100-pixel height, and
		/// row 0 exactly the border colour.
		/// </summary>
		private static void AssertBands(GPFadeControl fade, Color top, Color bottom, Color border)
		{
			fade.Invalidate();
			using (Bitmap bmp = Ui.Draw(fade))
			{
				Ui.Near(top, bmp.GetPixel(20, 2));
				Ui.Near(bottom, bmp.GetPixel(20, 98));
				Assert.Equal(border.ToArgb(), bmp.GetPixel(20, 0).ToArgb());
			}
		}

		[Fact]
		public void PaintsNormalHoverSelectedAndBothGradients()
		{
			GPFadeControl fade = Fade(0);
			fade.NormalBackTop = Color.Red;
			fade.NormalBackMiddle = Color.Lime;
			fade.NormalBackBottom = Color.Blue;
			fade.HighlightedTopColor = Color.Yellow;
			fade.HighlightedBottomColor = Color.Black;
			fade.SelectedTopColor = Color.Black;
			fade.SelectedBottomColor = Color.Yellow;
			// Selmograd is the gradient for a panel that is both selected and hovered, as the
			// third assertion below shows.
			fade.Selmograd = new ThreeColorGradient(Color.Cyan, Color.Magenta);
			using (Ui.Show(fade))
			{
				// In the normal state the three colours run top, middle, bottom, so row 50 is
				// expected near the middle colour, Lime.
				AssertBands(fade, Color.Red, Color.Blue, fade.Topborder);
				using (Bitmap bmp = Ui.Draw(fade))
					Ui.Near(Color.Lime, bmp.GetPixel(20, 50));

				// The sequence is hover, then selected while hovered, then left while still
				// selected. Each state swaps in its own gradient and a black border.
				Ui.Raise(fade, "OnMouseEnter", EventArgs.Empty);
				AssertBands(fade, Color.Yellow, Color.Black, Color.Black);
				fade.IsSelected = true;
				AssertBands(fade, Color.Cyan, Color.Magenta, Color.Black);
				Ui.Raise(fade, "OnMouseLeave", EventArgs.Empty);
				AssertBands(fade, Color.Black, Color.Yellow, Color.Black);

				fade.AllowHighlight = false;
				// With AllowHighlight off, the normal colours return even though the panel is
				// still selected.
				AssertBands(fade, Color.Red, Color.Blue, fade.Topborder);
			}
		}

		[Fact]
		public void GradientModeTurnsTheBands()
		{
			GPFadeControl fade = Fade(0);
			fade.NormalBackTop = Color.Red;
			fade.NormalBackBottom = Color.Blue;
			// Without a border, row 0 shows the gradient itself, so the top-left pixel can be
			// checked in horizontal mode.
			fade.AllowBorder = false;
			using (Ui.Show(fade))
			{
				// In horizontal mode, colour varies only with x: red at the left edge and blue at
				// x 133, at any row.
				fade.GradientMode = LinearGradientMode.Horizontal;
				using (Bitmap bmp = Ui.Draw(fade))
				{
					Ui.Near(Color.Red, bmp.GetPixel(1, 50));
					Ui.Near(Color.Blue, bmp.GetPixel(133, 50));
					Ui.Near(Color.Red, bmp.GetPixel(1, 0));
				}
				// In forward-diagonal mode, red is at the top-left corner and blue at the
				// bottom-right corner (134, 98).
				fade.GradientMode = LinearGradientMode.ForwardDiagonal;
				using (Bitmap bmp = Ui.Draw(fade))
				{
					Ui.Near(Color.Red, bmp.GetPixel(1, 1));
					Ui.Near(Color.Blue, bmp.GetPixel(134, 98));
				}
			}
		}

		[Fact]
		public void ProgressBarCoversTheUnfinishedPartWithBackColor()
		{
			GPFadeControl bar = Fade(0);
			bar.UseAsProgressBar = true;
			bar.Maximum = 100;
			bar.BackColor = Color.Green;
			using (Ui.Show(bar))
			{
				// Increments add up, so Value reaches 30. On a 136-pixel width that is about 40.8
				// pixels, so x 39 is expected white (reached) and x 42 is expected BackColor (not
				// reached).
				bar.Increment(10);
				bar.Increment(20);
				Assert.Equal(30M, bar.Value);
				using (Bitmap bmp = Ui.Draw(bar))
				{
					Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(39, 50).ToArgb());
					Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(42, 50).ToArgb());
				}
			}
		}

		[Fact]
		public void ProgressBarCoverRules()
		{
			GPFadeControl bar = Fade(0);
			bar.UseAsProgressBar = true;
			bar.BackColor = Color.Green;
			using (Ui.Show(bar))
			{
				// Before Maximum is set, the whole bar is covered with BackColor.
				Assert.Equal(Color.Green.ToArgb(), Ui.Draw(bar).GetPixel(5, 50).ToArgb());
				bar.Maximum = 100;
				// A negative value leaves the bar fully covered.
				bar.Value = -10;
				Assert.Equal(Color.Green.ToArgb(), Ui.Draw(bar).GetPixel(5, 50).ToArgb());
				// A value above Maximum is accepted and leaves even x 130 uncovered.
				bar.Value = 150;
				Assert.Equal(Color.White.ToArgb(), Ui.Draw(bar).GetPixel(130, 50).ToArgb());
			}
		}
	}
}

/*
 * Tests HorizontalSpecialButtonHolder and SpecialButton in each of the three styles. The areas
 * covered are the layout of buttons with a Seperator after each, the renaming of repeated names,
 * lookup by reference and by name, and how GoToButton, MoveNext, MoveBack and clicks move
 * FocusButton and the Selected and Enabled flags. Every holder comes from Ui.Holder, which makes
 * it 300 x 30 at the form's origin. Sliding tests wait with Ui.Settle wherever button positions
 * are checked, because the buttons keep moving after the call returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvetix;
using Xunit;

namespace Syvetix.Tests
{
	public class HolderTests
	{
		/// <summary>
		/// Inside this class the name Click means this style constant, which is why clicks are
		/// always written Ui.Click.
		/// </summary>
		private const SpecialButtonHolder.SpecialButtonStyle Click = SpecialButtonHolder.SpecialButtonStyle.Click;
		private const SpecialButtonHolder.SpecialButtonStyle Sliding = SpecialButtonHolder.SpecialButtonStyle.Sliding;
		private const SpecialButtonHolder.SpecialButtonStyle ClickAndSelect = SpecialButtonHolder.SpecialButtonStyle.ClickAndSelect;

		[Fact]
		public void AddButtonSizesAndLaysOutButtonsWithSeparators()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(Click, out form, "Home");
			using (form)
			{
				holder.AddButton("Help", new Bitmap(16, 16));
				holder.AddButton(new SpecialButton("Plain", null, null));

				// Three buttons give six controls. Buttons sit at even indexes, and a one-pixel
				// Seperator follows each one, including the last.
				Assert.Equal(6, holder.Controls.Count);
				int x = 0;
				using (Graphics g = Graphics.FromHwnd(holder.Handle))
				{
					for (int i = 0; i < holder.Controls.Count; i++)
					{
						Control c = holder.Controls[i];
						// Every control sits at y 1 with height 28 inside the 30-pixel holder.
						// Widths are summed so that each control starts where the previous one
						// ends.
						Assert.Equal(new Point(x, 1), c.Location);
						Assert.Equal(28, c.Height);
						if (i % 2 == 1)
						{
							Assert.IsType<Seperator>(c);
							Assert.Equal(1, c.Width);
						}
						else
						{
							SpecialButton sb = (SpecialButton)c;
							// A button's width is 40 plus its measured text width, truncated, plus
							// 18 if it has an image. For example, text measuring 30.7 pixels with
							// an image gives 40 + 30 + 18 = 88.
							int img = sb.Image == null ? 0 : 18;
							Assert.Equal(40 + (int)g.MeasureString(sb.ButtonName, sb.Font).Width + img, sb.Width);
						}
						x += c.Width;
					}
				}
				Assert.Equal(new string[] { "Home", "Help", "Plain" },
					new string[] { holder.Controls[0].Text, holder.Controls[2].Text, holder.Controls[4].Text });
			}
		}

		[Fact]
		public void AddButtonRenamesRepeatsRejectsNullAndEnablesOnlyTheFirstWhenSliding()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(Sliding, out form, "Home", "Home", "Help");
			using (form)
			{
				// The repeated "Home" at index 2 is renamed "NoName".
				Assert.Equal("NoName", ((SpecialButton)holder.Controls[2]).ButtonName);
				// Adding a null button throws a NullReferenceException.
				Assert.Throws<NullReferenceException>(() => holder.AddButton((SpecialButton)null));
				// In Sliding style only the first button starts enabled.
				Assert.True(holder.Controls[0].Enabled);
				Assert.False(holder.Controls[2].Enabled);
				Assert.False(holder.Controls[4].Enabled);
			}
		}

		[Fact]
		public void FindsButtonsByReferenceAndName()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(Click, out form, "Home", "Help");
			using (form)
			{
				// Name lookup returns the very control in the holder.
				SpecialButton help = holder.GetSpecialButton("Help");
				Assert.Same(holder.Controls[2], help);
				Assert.True(holder.Contains(help));
				Assert.True(holder.Contains("Home"));
				// Contains(SpecialButton) compares references, so a new button with an existing
				// name is not contained.
				Assert.False(holder.Contains(new SpecialButton("Help", null, null)));
				Assert.False(holder.Contains("About"));
				// An unknown name gives null rather than throwing.
				Assert.Null(holder.GetSpecialButton("About"));
			}
		}

		[Fact]
		public void SlidingGoToButtonCentresTheFocusThenMeetsTheEdge()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(Sliding, out form, "Home", "Reports", "Settings", "Help", "About", "Contact", "Plain");
			using (form)
			{
				SpecialButton about = holder.GetSpecialButton("About");
				SpecialButton plain = holder.GetSpecialButton("Plain");
				// In Sliding style the target becomes the focus, selected and enabled. Once
				// movement stops, its centre lies within one pixel of the holder's midpoint, 150.
				holder.GoToButton("About");
				Ui.Settle(about);
				Assert.Same(about, holder.FocusButton);
				Assert.True(about.Selected && about.Enabled);
				Assert.InRange(about.Left + about.Width / 2, 149, 151);

				// The last button cannot be centred, so the row stops with its right edge on the
				// holder's right edge at 300, and the controls still abut.
				holder.GoToButton(plain);
				Ui.Settle(plain);
				Assert.True(plain.Selected && plain.Enabled);
				Assert.False(about.Selected);
				Assert.Equal(300, plain.Right);
				for (int i = 1; i < holder.Controls.Count; i++)
					Assert.Equal(holder.Controls[i - 1].Right, holder.Controls[i].Left);
			}
		}

		[Fact]
		public void SlidingMoveNextAndMoveBackStepTheFocus()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(Sliding, out form, "Home", "Reports", "Settings");
			using (form)
			{
				SpecialButton home = holder.GetSpecialButton("Home");
				SpecialButton reports = holder.GetSpecialButton("Reports");
				SpecialButton settings = holder.GetSpecialButton("Settings");

				// MoveBack from the start focuses the first button, and a further MoveBack stays
				// there.
				holder.MoveBack();
				Assert.Same(home, holder.FocusButton);
				Assert.True(home.Selected);
				holder.MoveBack();
				Assert.Same(home, holder.FocusButton);

				// Three MoveNext calls over three buttons stop at the last one rather than
				// wrapping.
				holder.MoveNext();
				holder.MoveNext();
				holder.MoveNext();
				Assert.Same(settings, holder.FocusButton);
				Assert.True(settings.Selected && settings.Enabled);
				Assert.False(reports.Selected);

				holder.MoveBack();
				Assert.Same(reports, holder.FocusButton);
				Assert.True(reports.Selected);
				// In Sliding style, the button left behind is both deselected and disabled.
				Assert.False(settings.Selected || settings.Enabled);
				// Waits for movement to stop before the form is disposed.
				Ui.Settle(home);
			}
		}

		[Fact]
		public void SlidingClickOnAnEnabledButtonGoesToItAndRaisesSelected()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(Sliding, out form, "Home", "Reports");
			using (form)
			{
				string selected = null;
				holder.OnSpecialButtonSelected += delegate(object s, string name) { selected = name; };
				SpecialButton home = holder.GetSpecialButton("Home");
				// In Sliding style, clicking an enabled button focuses it, selects it and raises
				// OnSpecialButtonSelected with its name.
				Ui.Click(home);
				Assert.Equal("Home", selected);
				Assert.Same(home, holder.FocusButton);
				Assert.True(home.Selected);
			}
		}

		[Fact]
		public void ClickAndSelectClickSelectsTheButtonAndClearsThePrevious()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(ClickAndSelect, out form, "Home", "Reports", "Settings", "Help", "About", "Contact");
			using (form)
			{
				string selected = null;
				holder.OnSpecialButtonSelected += delegate(object s, string name) { selected = name; };
				SpecialButton home = holder.GetSpecialButton("Home");
				SpecialButton about = holder.GetSpecialButton("About");
				// The position is recorded first so the test can show that ClickAndSelect selects
				// without moving any button.
				int aboutx = about.Left;

				Ui.Click(home);
				Ui.Click(about);
				// Lets any pending messages run before the state is checked.
				Application.DoEvents();
				Assert.Equal("About", selected);
				Assert.Same(about, holder.FocusButton);
				Assert.True(about.Selected);
				Assert.False(home.Selected);
				Assert.Equal(aboutx, about.Left);
			}
		}

		[Fact]
		public void ClickAndSelectGoToButtonSelectsFromCode()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(ClickAndSelect, out form, "Home", "Reports", "Settings", "Help");
			using (form)
			{
				SpecialButton home = holder.GetSpecialButton("Home");
				SpecialButton settings = holder.GetSpecialButton("Settings");
				Ui.Click(home);
				// GoToButton selects from code and clears the button selected earlier by a click.
				holder.GoToButton("Settings");
				Assert.Same(settings, holder.FocusButton);
				Assert.True(settings.Selected);
				Assert.False(home.Selected);

				// An unknown name leaves no focus and clears the current selection.
				holder.GoToButton("Nowhere");
				Assert.Null(holder.FocusButton);
				Assert.False(settings.Selected);
			}
		}

		[Fact]
		public void ClickStyleRunsTheButtonsHandlerAndSelectsOnlyWhilePressed()
		{
			Form form;
			HorizontalSpecialButtonHolder holder = Ui.Holder(Click, out form);
			using (form)
			{
				int clicks = 0;
				bool pressed = false;
				string selected = null;
				// The handler records Selected while it runs. Click style shows the button as
				// selected only during the click and never raises OnSpecialButtonSelected.
				SpecialButton plain = new SpecialButton("Plain", null, delegate(object s, EventArgs e) { clicks++; pressed = ((SpecialButton)s).Selected; });
				holder.AddButton(plain);
				holder.OnSpecialButtonSelected += delegate(object s, string name) { selected = name; };

				Ui.Click(plain);
				Assert.Equal(1, clicks);
				Assert.True(pressed);
				Assert.False(plain.Selected);
				Assert.Null(selected);
			}
		}

		[Fact]
		public void StandAloneButtonActsAsClickStyle()
		{
			int clicks = 0;
			// A button with no holder behaves as in Click style: its handler runs and it stays
			// unselected.
			SpecialButton plain = new SpecialButton("Plain", null, delegate { clicks++; });
			using (Ui.Show(plain))
			{
				Ui.Click(plain);
				Assert.Equal(1, clicks);
				Assert.False(plain.Selected);
			}
		}
	}
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Timers;

namespace Syvetix
{
	/// <summary>
	/// Summary description for HorizontalSpecialButtonHolder.
	/// </summary>
	public class HorizontalSpecialButtonHolder : SpecialButtonHolder
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Each Elapsed moves the strip one step, so Interval is the delay between steps in
		/// milliseconds.
		/// </summary>
		private System.Timers.Timer timer;
		/// <summary>
		/// amount is the total shift in pixels for the current slide, negative to the left. howfar
		/// is the distance already moved. AdjustSpecialButtons resets both.
		/// </summary>
		private int amount;
		private int howfar;
		private ThreeColorGradient backgrad = new ThreeColorGradient(Color.FromArgb(231,239,255),Color.FromArgb(189,215,255),Color.FromArgb(132,170,231),0.6f);
		private int interval = 1;
		/// <summary>
		/// Pixels moved per tick. The last tick is shortened so the total lands exactly on amount.
		/// </summary>
		private int distance = 15;

		public HorizontalSpecialButtonHolder()
		{
			InitializeComponent();
			timer = new System.Timers.Timer(interval);
			timer.AutoReset = true;
			timer.SynchronizingObject = this;
			timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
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
				timer.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Write-only. System.Timers.Timer rejects an interval of zero or less.
		/// </summary>
		public int TimerInterval
		{
			set{ timer.Interval = value; }
		}

		public override ThreeColorGradient BackGradient
		{
			get{ return backgrad; }
			set{ backgrad = value; }
		}

		/// <summary>
		/// Compares by reference against the buttons in this holder.
		/// </summary>
		public bool Contains(SpecialButton sb)
		{
			foreach (SpecialButton b in SpecialButtons)
			{
				if (sb == b)
					return true;
			}
			return false;
		}

		public bool Contains(string buttonname)
		{
			foreach (SpecialButton sb in SpecialButtons)
			{
				if (sb.ButtonName == buttonname)
					return true;
			}
			return false;
		}

		public SpecialButton GetSpecialButton(string buttonname)
		{
			foreach (SpecialButton sb in SpecialButtons)
			{
				if (sb.ButtonName == buttonname)
					return sb;
			}
			return null;
		}

		/// <summary>
		/// Text and Name also take the button name. AddButton(SpecialButton) resets Text to
		/// ButtonName anyway.
		/// </summary>
		public void AddButton(string buttonname)
		{
			SpecialButton sb = new SpecialButton();
			sb.ButtonName = buttonname;
			sb.Text = buttonname;
			sb.Name = buttonname;
			AddButton(sb);
		}
		
		/// <summary>
		/// Adds a button to the holder and places the buttons on the holder appropriately.
		/// </summary>
		/// <param name="buttonname">The name of the button.</param>
		/// <param name="img">The image for the button.</param>
		public void AddButton(string buttonname, Image img)
		{
			SpecialButton sb = new SpecialButton();
			sb.ButtonName = buttonname;
			sb.Text = buttonname;
			sb.Name = buttonname;
			sb.Image = img;
			AddButton(sb);
		}
		
		/// <summary>
		/// Adds a SpecialButton to the holder and places the buttons on the holder appropriately.
		/// </summary>
		/// <param name="sb">The button to add.</param>
		public void AddButton(SpecialButton sb)
		{
			if (sb == null)
				throw new NullReferenceException("You attempted to add a SpecialButton that was not instantiated.");
			//if the holder already contains a button with this name, the button
			//is renamed.
			if (Contains(sb.ButtonName))
				sb.ButtonName = "NoName";

			int imgwidth = 0;
			
			//if this button has an image, then make the button a little bigger
			//for the image.
			if (sb.Image != null)
				imgwidth = sb.Image.Width + 2;
			
			//set the text for the button
			sb.Text = sb.ButtonName;
			sb.ImageAlign = ContentAlignment.MiddleLeft;
			sb.TextAlign = ContentAlignment.MiddleCenter;
			
			//using an actual graphics object to accurately measure the font.  If you use
			//CreateGraphics(), the graphics returned will be the size of the button, and
			//it will not have the correct measurements.
			Graphics gr = Graphics.FromHwnd(this.Handle);
			// Reading Handle creates the holder's window handle if it does not exist yet. For
			// example, text 60 px wide with a 16 px image gives 40 + 60 + 18 = 118.
			sb.Width = 40 + (int)gr.MeasureString(sb.Text, sb.Font).Width + imgwidth;
			// This is two pixels shorter than the holder, which matches the y of 1 used by
			// NextObjectLocation.
			sb.Height = NextObjectHeight;
			gr.Dispose();
			
			//set the location of the button based on the other buttons in the holder.
			//this will ensure that the buttons do not have a space between them, and
			//that they all appear aligned.
			sb.Location = NextObjectLocation;

			// SpecialButton defaults to None, which draws no border lines.
			sb.SpecialBorderStyle = BorderStyle.FixedSingle;

			//If this button is not the first button added to the holder and the SpecialButtonStyle
			//is set to sliding, then disable this button.
			if (SpecialButtons.Count != 0 && Style == SpecialButtonStyle.Sliding)
			{
				// In Sliding only the first button starts enabled. MoveNext enables each button as
				// it becomes the focus, and MoveBack disables the one it leaves.
				sb.Enabled = false;
			}
			
			//Add the button to the ArrayList of buttons, and add the button to the 
			//list of controls for the SpecialButtonHolder.
			SpecialButtons.Add(sb);
			// The button must be added before the separator's location is read, because
			// NextObjectLocation uses the right edge of the last control.
			this.Controls.Add(sb);
			
			//add a seperator on the right side of the button.
			Seperator sep = new Seperator();
			// The 1 px separator shifts each later button one pixel to the right.
			sep.Width = 1;
			sep.Height = NextObjectHeight;
			sep.Location = NextObjectLocation;
			this.Controls.Add(sep);
		}
		
		/// <summary>
		/// Returns the location for the next object added to the holder.  This indicates
		/// the next object will be located on the furthest right possible.
		/// </summary>
		/// <value> Returns the location of the next object.</value>
		private Point NextObjectLocation
		{
			get
			{
				// y is 1 so the button sits below the line that OnPaintBackground draws along the
				// top edge.
				if (this.Controls.Count == 0)
				{
					return new Point(0,1);
				}
				else
				{
					// Controls.Add appends, so the last control is the most recently added button
					// or separator.
					Control c = this.Controls[this.Controls.Count-1];
					return new Point(c.Location.X+c.Width,1);
				}
			}
		}

		/// <summary>
		/// The maximum height of the next object that will be added to the holder.
		/// </summary>
		private int NextObjectHeight
		{
			get
			{
				//leave a little space for the holder's border
				return this.Height-2;
			}
		}

		/// <summary>
		/// Simulates a roulette wheel.  Advances the SpecialButtons by one.
		/// </summary>
		public void MoveNext()
		{
			//there has to be a button to move to, if not return.
			if (SpecialButtons.Count == 0)
				return;

			//if the holder does not have a FocusButton, then move the FIRST button to the focus.
			//this basically happens when the holder is first intialized.
			if (FocusButton == null)
			{
				// The first move only gives the focus to the first button, without sliding.
				// GoToButton counts this as one step.
				SpecialButton sb = (SpecialButton)SpecialButtons[0];
				sb.Selected = true;
				FocusButton = sb;
				sb.Refresh();
				return;
			}

			//if we get to here, there is a focus button, so set the next focus.
			bool makingnext = false;
			// If the focus is already the last button, the loop finds no next one and the focus
			// stays where it is.
			foreach (SpecialButton sb in SpecialButtons)
			{
				if (makingnext)
				{
					FocusButton.Selected = false;
					FocusButton = sb;
					FocusButton.Selected = true;
					break;
				}
				if (sb == FocusButton)
					makingnext = true;
			}
			//the focus button is always enabled.
			FocusButton.Enabled = true;
			AdjustSpecialButtons();
		}

		/// <summary>
		/// Simulates a roulette wheel.  Moves the SpecialButtons back by one.
		/// </summary>
		public void MoveBack()
		{
			//there has to be a button to move to, if not return.
			if (SpecialButtons.Count == 0)
				return;

			//if the holder does not have a FocusButton, then move the FIRST button to the focus.
			//this basically happens when the holder is first intialized.
			if (FocusButton == null)
			{
				SpecialButton sb = (SpecialButton)SpecialButtons[0];
				sb.Selected = true;
				FocusButton = sb;
				sb.Refresh();
				return;
			}

			//if we get to here, there is a focus button, so set the back.
			SpecialButton Back = null;
			foreach (SpecialButton sb in SpecialButtons)
			{
				if (sb == FocusButton)
				{
					// The focus is the first button, so there is nothing to move back to, but the
					// strip is still realigned.
					if (Back == null)
						break;
					FocusButton.Selected = false;
					if (Style == SpecialButtonStyle.Sliding)
						FocusButton.Enabled = false;
					FocusButton = Back;
					FocusButton.Selected = true;
					break;
				}
				Back = sb;
			}
			AdjustSpecialButtons();
		}

		/// <summary>
		/// Advances the roulette wheel (moves next or moves back items) to a specified button.
		/// </summary>
		/// <param name="sb">The button the be clicked.</param>
		public override void GoToButton(SpecialButton sb)
		{
			//Button style is set to 'Click'
			if (Style == SpecialButtonStyle.Click)
			{
				//cannot 'goto' a button that just happens when it's clicked.
				return;
			}
			//Button style is set to 'ClickAndSelect'
			else if (Style == SpecialButtonStyle.ClickAndSelect)
			{
				//remove the select from the focus button
				if (FocusButton != null)
					FocusButton.Selected = false;

				//set and select the focus button and redraw, there is no need to adjust
				//since this is not a roulette wheel. An unknown name passes null here.
				FocusButton = sb;
				if (FocusButton != null)
					FocusButton.Selected = true;
				this.Refresh();
			}
			//Button style is set to 'Sliding'
			else
			{
				//figure out where the focus button is, where the new button is, and
				//subtract to see how many roulette pieces to move
				int focusindex = SpecialButtons.IndexOf(FocusButton);
				int sbindex = SpecialButtons.IndexOf(sb);
				
				//if the button isn't in the list, get outta here
				if (sbindex == -1)
					return;
				
				// With no focus yet, focusindex is -1. For example, a target at index 2 gives a
				// difference of 3: the first MoveNext focuses index 0 and the next two reach index
				// 2.
				int difference = sbindex - focusindex;
				//if the buttons being switched are the same, return
				if (difference == 0)
					return;
				//if the difference is positive, then move next, if negative, move back
				//move one spot at a time
				if (difference > 0)
				{
					for (int i = 0; i < difference; i++)
						MoveNext();
				}
				else
				{
					for (int i = 0; i > difference; i--)
						MoveBack();
				}
			}
		}

		/// <summary>
		/// Paints the background of the HorizontalSpecialHolder, if it is used in a Project and the appearances
		/// need to be changed, override this method.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
			Graphics g = pevent.Graphics;
			// The top band covers TopFade of the height and the bottom band covers the rest. With
			// the default 0.6 and a 30 px holder, that is 18 px from Top to Middle and 12 px from
			// Middle to Bottom.
			RectangleF topbox = new RectangleF(0,0,Width,Height*BackGradient.TopFade);
			RectangleF botbox = new RectangleF(0,Height-Height*BackGradient.BottomFade,Width,Height*BackGradient.BottomFade);
			
			LinearGradientBrush brush = new LinearGradientBrush(topbox,BackGradient.Top,BackGradient.Middle,LinearGradientMode.Vertical);
			g.FillRectangle(brush,topbox);
			brush.Dispose();
			
			brush = new LinearGradientBrush(botbox,BackGradient.Middle,BackGradient.Bottom,LinearGradientMode.Vertical);
			g.FillRectangle(brush,botbox);
			brush.Dispose();

			// This is a 1 px line in the bottom colour along the top edge.
			using (Pen pen = new Pen(BackGradient.Bottom,1))
				g.DrawLine(pen,new Point(0,0),new Point(this.Width,0));
		}

		/// <summary>
		/// Adjusts the position of the buttons if needed based on the FocusButton.  NOTE: All
		/// buttons must be the ones there when the width of the holder is made.
		/// </summary>
		private void AdjustSpecialButtons()
		{
			// Only the Sliding style repositions buttons.
			if (FocusButton == null || SpecialButtons.Count == 0 || Style != SpecialButtonStyle.Sliding)
				return;

			SpecialButton first = (SpecialButton)SpecialButtons[0];
			SpecialButton last = (SpecialButton)SpecialButtons[SpecialButtons.Count-1];

			// The strip can shift right only until the first button's left edge is back at 0.
			int maxleft = Math.Abs(first.Location.X);
			// This is the room, as a negative number, to shift left before the last button's right
			// edge meets the holder's right edge. It is clamped to 0 when the strip already fits.
			int maxright = Width - (last.Location.X + last.Width);
			if (maxright > 0)
				maxright = 0;

			// This is the shift that centres the focus button. For example, Width 300 with a 60 px
			// focus button at X 200 gives 150 - 30 - 200 = -80.
			int adjust = Width/2-FocusButton.Width/2-FocusButton.Location.X;

			// A new slide can start mid-animation because positions are absolute: the new amount
			// is measured from where the buttons are now.
			amount = 0;
			howfar = 0;

			// Shifts outside maxright..maxleft are clamped to the bound on their side. With
			// maxright at -50, the -80 above becomes -50.
			if (maxright <= adjust && adjust <= maxleft)
				amount = adjust;
			else
				amount = (adjust > 0)?maxleft:maxright;

			// A running timer is not restarted; it picks up the new amount on its next tick.
			if (amount != 0 && !timer.Enabled)
				timer.Start();
			
			this.Refresh();
		}

		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			lock(this)
			{
				try
				{
					// Elapsed runs on the holder's thread, and the stop-and-restart keeps steps from
					// overlapping. A finished or empty slide leaves the timer stopped.
					timer.Stop();
					if (amount == howfar || amount == 0)
					{
						amount = 0;
						return;
					}
					
					// One step of distance pixels in the direction of amount, which is non-zero
					// here. For example, an amount of -50 moves -15, -15, -15, then -5.
					int howmuch = (distance*amount)/Math.Abs(amount);
					if (Math.Abs(amount-howfar) < Math.Abs(howmuch))
						howmuch = amount-howfar;
				
					foreach(Control c in this.Controls)
					{
						if (c is SpecialButton || c is Seperator)
						{
							// Only buttons and separators move, and y stays at 1.
							c.Location = new Point(c.Location.X+howmuch,1);
							c.Refresh();
						}
					}
					howfar += howmuch;
					timer.Start();
				}
				catch(Exception e1)
				{
					e1.ToString();
				}
			}
		}
	}
}

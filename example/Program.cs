/*
 * Builds a demo window that puts the library's controls side by side and shows their events in a
 * status label. A horizontal button holder uses the style parsed from the first argument. Back,
 * Next and Go buttons drive its navigation. Two selectable fade panels sit below it, along with a
 * fade control used as a progress bar and fed by a stand-alone SpecialButton. Every handler
 * reports through Show, so the label holds at most the latest message and the one before it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvetix;
using Syvetix.Controls;

namespace Syvetix.Example
{
	/// <summary>
	/// The library's one short example: a button strip in the style given as the first argument
	/// (Click, Sliding or ClickAndSelect), two selectable fade panels and a fade progress bar.
	/// </summary>
	public class ExampleForm : Form
	{
		/// <summary>
		/// Created by the field initializer, so it exists before the constructor wires up any
		/// handler that calls Show.
		/// </summary>
		private Label status = new Label();

		public ExampleForm(SpecialButtonHolder.SpecialButtonStyle style)
		{
			this.Text = "Syvetix example: " + style;
			this.ClientSize = new Size(420, 230);

			HorizontalSpecialButtonHolder holder = new HorizontalSpecialButtonHolder();
			holder.Bounds = new Rectangle(0, 0, 300, 30);
			holder.Style = style;
			this.Controls.Add(holder);
			holder.AddButton("Home");
			// Added as a ready-made SpecialButton so it carries its own click handler; the null
			// argument sits where the Help button passes its image.
			holder.AddButton(new SpecialButton("Plain", null, new EventHandler(this.Plain_Click)));
			holder.AddButton("Reports");
			holder.AddButton("Settings");
			holder.AddButton("Help", MakeImage());
			holder.AddButton("About");
			holder.AddButton("Contact");
			// The holder passes the chosen button's name, which Holder_Selected shows as
			// "Selected: <name>".
			holder.OnSpecialButtonSelected += new SpecialButtonHolder.SpecialButtonSelected(this.Holder_Selected);

			// The anonymous delegates capture the local holder, so Back and Next always act on
			// this form's holder.
			AddButton("Back", 0, 40, delegate { holder.MoveBack(); });
			AddButton("Next", 80, 40, delegate { holder.MoveNext(); });
			TextBox name = new TextBox();
			name.Bounds = new Rectangle(165, 42, 90, 20);
			this.Controls.Add(name);
			// The delegate captures the TextBox itself, so the name is read when Go is clicked,
			// not when the form is built.
			AddButton("Go", 260, 40, delegate { holder.GoToButton(name.Text); });

			// Places two 136-pixel-wide panels at x 5 and x 150 (5 + 145 * i), both at y 80.
			for (int i = 0; i < 2; i++)
			{
				GPFadeControl fade = new GPFadeControl();
				fade.Location = new Point(5 + 145 * i, 80);
				fade.FadeText = "Panel " + (i + 1);
				fade.NormalBackMiddle = Color.LightSteelBlue;
				// One anonymous method serves both panels, so the panel is recovered from the
				// sender rather than from the loop variable.
				fade.SelectionChanged += delegate(object s, EventArgs e) { Show(((GPFadeControl)s).FadeText + " selected: " + ((GPFadeControl)s).IsSelected); };
				fade.FadeClick += delegate(object s, EventArgs e) { Show(((GPFadeControl)s).FadeText + " clicked"); };
				this.Controls.Add(fade);
			}

			GPFadeControl bar = new GPFadeControl();
			bar.Location = new Point(5, 125);
			bar.FadeText = "Progress";
			// In progress-bar mode, BackColor paints over the part not yet reached, and turning
			// AllowSelection off keeps clicks from selecting the bar.
			bar.UseAsProgressBar = true;
			bar.Maximum = 100;
			bar.BackColor = Color.DimGray;
			bar.AllowSelection = false;
			this.Controls.Add(bar);
			// A stand-alone SpecialButton, outside any holder.
			SpecialButton step = new SpecialButton("Step", null, delegate { bar.Increment(10); Show("Progress: " + bar.Value); });
			step.Bounds = new Rectangle(150, 130, 75, 25);
			this.Controls.Add(step);

			status.Bounds = new Rectangle(5, 180, 410, 40);
			status.Text = "Ready";
			this.Controls.Add(status);
		}

		/// <summary>
		/// Makes a standard 75 x 25 Button at (x, y) on the form, with onClick as its only handler.
		/// </summary>
		private void AddButton(string text, int x, int y, EventHandler onClick)
		{
			Button b = new Button();
			b.Text = text;
			b.Bounds = new Rectangle(x, y, 75, 25);
			b.Click += onClick;
			this.Controls.Add(b);
		}

		/// <summary>
		/// Draws a 16 x 16 icon for the Help button. The Graphics is disposed here, but the
		/// returned bitmap is handed to the holder.
		/// </summary>
		private static Image MakeImage()
		{
			Bitmap bmp = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.FillEllipse(Brushes.SteelBlue, 1, 1, 14, 14);
				g.DrawString("?", new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold), Brushes.White, 3, 1);
			}
			return bmp;
		}

		/// <summary>
		/// Shows the newest message above the one before it.
		/// </summary>
		private void Show(string text)
		{
			// Keeps the text before the first '\n' of the old label. For example, after "Ready",
			// Show("A") gives "A" over "Ready", and a later Show("B") gives "B" over "A".
			status.Text = text + Environment.NewLine + status.Text.Split('\n')[0];
		}

		private void Holder_Selected(object sender, string buttonname)
		{
			Show("Selected: " + buttonname);
		}

		private void Plain_Click(object sender, EventArgs e)
		{
			Show("Plain clicked");
		}

		[STAThread]
		public static void Main(string[] args)
		{
			// ClickAndSelect is the style used when no argument is given.
			SpecialButtonHolder.SpecialButtonStyle style = SpecialButtonHolder.SpecialButtonStyle.ClickAndSelect;
			if (args.Length > 0)
				style = (SpecialButtonHolder.SpecialButtonStyle)Enum.Parse(typeof(SpecialButtonHolder.SpecialButtonStyle), args[0], true);
			Application.Run(new ExampleForm(style));
		}
	}
}

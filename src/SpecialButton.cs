using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syvetix
{
    /// <summary>
    /// Summary description for SpecialButton.
    /// </summary>
    public class SpecialButton : System.Windows.Forms.Label
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// regfont is the Font at construction and selfont is a bold copy of it. Every paint
        /// replaces Font with one of these two.
        /// </summary>
        private Font selfont;
        private Font regfont;
        /// <summary>
        /// Defaults to None, which makes PaintSpecialButton skip the border lines.
        /// </summary>
        private BorderStyle borderstyle;
        private ThreeColorGradient mograd = new ThreeColorGradient(Color.FromArgb(255, 255, 255), Color.FromArgb(255, 211, 148));
        private ThreeColorGradient selgrad = new ThreeColorGradient(Color.FromArgb(255, 134, 66), Color.FromArgb(255, 223, 156));
        private ThreeColorGradient selmograd = new ThreeColorGradient(Color.FromArgb(255, 223, 156), Color.FromArgb(255, 134, 66));

        /// <summary>
        /// The holder's name lookups and the OnSpecialButtonSelected event use this value. It can
        /// differ from Text and Name.
        /// </summary>
        private string buttonname;
        private bool mouseover;
        private bool selected;
        private Color topborder = Color.White;
        private Color botborder = Color.FromArgb(57, 121, 189);

        public SpecialButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            regfont = this.Font;
            if (selfont == null)
            {
                selfont = new Font(this.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Allows you to create a special button
        /// </summary>
        /// <param name="text">Set the text for the button</param>
        /// <param name="img">The image the button will display</param>
        /// <param name="onClick">The method of which to call when the button has been clicked</param>
        public SpecialButton(string text, Image img, EventHandler onClick)
            : this()
        {
            Text = text;
            Image = img;
            if (onClick != null)
                this.Click += new EventHandler(onClick.Invoke);
            Name = text;
            buttonname = text;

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
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the name of the button.
        /// </summary>
        public string ButtonName
        {
            get { return buttonname; }
            set { buttonname = value; }
        }

        /// <summary>
        /// Returns the ButtonName.
        /// </summary>
        /// <returns>The name of the button.</returns>
        public override string ToString()
        {
            return buttonname;
        }

        /// <summary>
        /// Gets or sets the font for the text of the button when it is selected.
        /// </summary>
        public Font SelectedFont
        {
            get { return selfont; }
            set { selfont = value; }
        }

        public ThreeColorGradient MouseOverGradient
        {
            get { return mograd; }
            set { mograd = value; }
        }

        public ThreeColorGradient SelectedGradient
        {
            get { return selgrad; }
            set { selgrad = value; }
        }

        public ThreeColorGradient SelectedMouseOverGradient
        {
            get { return selmograd; }
            set { selmograd = value; }
        }

        public Color TopBorderColor
        {
            get { return topborder; }
            set { topborder = value; }
        }

        /// <summary>
        /// The color of the bottom border of the button.
        /// </summary>
        public Color BottomBorderColor
        {
            get { return botborder; }
            set { botborder = value; }
        }

        /// <summary>
        /// The border of the button.
        /// </summary>
        public BorderStyle SpecialBorderStyle
        {
            get { return borderstyle; }
            set { borderstyle = value; }
        }

        /// <summary>
        /// Gets the value whether the button is moused over or not.
        /// </summary>
        public bool MouseOver
        {
            get { return mouseover; }
            set { mouseover = value; }
        }

        /// <summary>
        /// Gets the value whether the button is selected or not.
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        /// <summary>
        /// The button selects on press, so the pressed look shows before release.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Selected = true;
            this.Refresh();
        }

        /// <summary>
        /// When the mouse has been clicked and let go, the button checks to see if it has a parent
        /// that is a SpecialButtonHolder.  That has to be the case for this method to work, but
        /// the button should not be in a SpecialButtonHolder if you do not want that functionality.
        /// If there is a parent, then the button will find the parent and fire the click event for
        /// the SpecialButtonHolder.OnSpecialButtonSelected, or if the button is of <see cref="SpecialButtonHolder.SpecialButtonStyle.Click"/>
        /// it will simply just redraw.
        /// </summary>
        /// <param name="e">Contains information about the mouse events (ie button pressed etc).</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (Parent != null && Parent is SpecialButtonHolder)
            {
                SpecialButtonHolder sbh = (SpecialButtonHolder)Parent;

                //if the button style is set to click, don't fire the click event
                //of the SpecialButtonHolder because the object that deals
                //with the click event of the button handles firing it.
                if (sbh.Style == SpecialButtonHolder.SpecialButtonStyle.Click)
                {
                    // In Click style the selection lasts only while the mouse is held down.
                    selected = false;
                    this.Refresh();
                    return;
                }

                //if we get to here, the style is not just "select"
                sbh.GoToButton(this);
                sbh.FireSpecialButtonSelected(this, buttonname);
            }
            else
            {
                // Outside a holder the button behaves like Click style.
                selected = false;
                this.Refresh();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            MouseOver = true;
            this.Refresh();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseOver = false;
            this.Refresh();
        }

        /// <summary>
        /// Draws the button.  If you want to change the appearance of the buttons, you should override
        /// this method (OnPaintBackground).
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            // The font is chosen at paint time, so a change to Selected shows after the next
            // Refresh.
            if (selected)
                Font = selfont;
            else
                Font = regfont;
            PaintSpecialButton(pevent.Graphics);
        }

        /// <summary>
        /// Draws the background and border of the button.
        /// </summary>
        /// <param name="g">The Graphics object to use to paint the button.</param>
        private void PaintSpecialButton(Graphics g)
        {
            ThreeColorGradient grad;
            if (this.Parent is SpecialButtonHolder)
            {
                grad = ((SpecialButtonHolder)this.Parent).BackGradient;
            }
            else
            {
                grad = new ThreeColorGradient(Parent.BackColor, Parent.BackColor);
            }

            // Later checks win, in the order hover, then selected, then both together.
            if (mouseover)
                grad = mograd;
            if (selected)
                grad = selgrad;
            if (mouseover && selected)
                grad = selmograd;

            // A band with zero height is skipped because LinearGradientBrush throws on an empty
            // rectangle. A two-colour gradient has a zero bottom band.
            if (grad.TopFade > 0)
            {
                RectangleF topbox = new RectangleF(0, 0, Width, Height * grad.TopFade);
                // A two-colour gradient has no middle colour, so its one band runs to Bottom.
                Color middle = grad.Middle == Color.Empty ? grad.Bottom : grad.Middle;
                LinearGradientBrush brush = new LinearGradientBrush(topbox, grad.Top, middle, LinearGradientMode.Vertical);
                g.FillRectangle(brush, topbox);
                brush.Dispose();
            }

            if (grad.BottomFade > 0)
            {
                RectangleF botbox = new RectangleF(0, Height - Height * grad.BottomFade, Width, Height * grad.BottomFade);
                LinearGradientBrush brush = new LinearGradientBrush(botbox, grad.Middle, grad.Bottom, LinearGradientMode.Vertical);
                g.FillRectangle(brush, botbox);
                brush.Dispose();
            }

            if (selected || mouseover)
            {
                // With no border style the fills stay and only the edges are skipped.
                if (SpecialBorderStyle == BorderStyle.None)
                    return;
                Color topleftcolor;
                Color bottomrightcolor;
                // When selected, the top and left edges take BottomBorderColor and the bottom and
                // right edges take TopBorderColor. Hovering alone swaps them.
                if (Selected)
                {
                    topleftcolor = BottomBorderColor;
                    bottomrightcolor = TopBorderColor;
                }
                else
                {
                    topleftcolor = TopBorderColor;
                    bottomrightcolor = BottomBorderColor;
                }
                using (Pen pen = new Pen(topleftcolor, 1))
                {
                    g.DrawLine(pen, new Point(0, 0), new Point(Width, 0));
                    g.DrawLine(pen, new Point(0, 0), new Point(0, Height));
                }
                // Width - 1 and Height - 1 keep the right and bottom lines inside the client area.
                using (Pen pen = new Pen(bottomrightcolor, 1))
                {
                    g.DrawLine(pen, new Point(0, Height - 1), new Point(Width - 1, Height - 1));
                    g.DrawLine(pen, new Point(Width - 1, 0), new Point(Width - 1, Height - 1));
                }
            }
        }
    }
}

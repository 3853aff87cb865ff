/*
 * Draws a Windows Forms control as a two-band gradient and picks among normal, highlighted,
 * selected and selected-plus-highlighted gradients from its mouse-over and selection flags. It can
 * also draw a progress cover and a border over the gradient. A child label carries the text and is
 * re-centred vertically on every resize. On Load, mouse enter, leave and up handlers are attached
 * to the control and to every descendant present at that time, so hovering or releasing a button
 * anywhere inside updates its state. A static table keyed by parent control records the last
 * selected control per parent, so that selecting one control unselects the previous sibling unless
 * multi-selection is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace Syvetix.Controls
{
    /// <summary>
    /// Most setters only store a value and do not repaint, so colour, mode and border changes show
    /// on the next paint. Maximum, Value and an actual change of IsSelected trigger a repaint.
    /// </summary>
    public class GPFadeControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components;
        private decimal percentToHide;
        private bool isselected = false;
        private bool allowMultiSelection = false;
        /// <summary>
        /// Static, so it is shared by every instance in the process; it maps a parent control to
        /// the GPFadeControl last selected under that parent.
        /// </summary>
        private static Hashtable curSelected = new Hashtable();
        /// <summary>
        /// Created in InitializeComponent; the text, alignment, colour and font properties all read
        /// and write this label.
        /// </summary>
        private Label lab;
        private bool ismouseover = false;

        #region UseAsProgressBar, Values

        private bool useAsProgressBar = false;
        private decimal maximum;
        private decimal value = 0M;

        #endregion

        #region Colors
        /// <summary>
        /// Backs the overridden BackColor; it is painted only as the progress cover, never as the
        /// normal background, which comes from backgrad.
        /// </summary>
        private Color backColor = System.Drawing.Color.DimGray;
        private Color topborder = System.Drawing.Color.FromArgb(242, 240, 228);
        private Color botborder = System.Drawing.Color.FromArgb(57, 121, 189);
        private LinearGradientMode gradientMode = LinearGradientMode.Vertical;
        private ThreeColorGradient mograd = new ThreeColorGradient(Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 211, 148));
        private ThreeColorGradient selgrad = new ThreeColorGradient(Color.FromArgb(255, 134, 66),
            Color.FromArgb(255, 223, 156));
        /// <summary>
        /// Uses the same two colours as selgrad in reverse order.
        /// </summary>
        private ThreeColorGradient selmograd = new ThreeColorGradient(Color.FromArgb(255, 223, 156),
            Color.FromArgb(255, 134, 66));
        /// <summary>
        /// Normal-state gradient, used when AllowHighlight is off or when the control is neither
        /// hovered nor selected; the NormalBack properties edit this object in place.
        /// </summary>
        private ThreeColorGradient backgrad = new ThreeColorGradient(Color.White, Color.White);
        private Color normalBackMiddle = System.Drawing.Color.Empty;

        #endregion

        #region Properties
        /// <summary>
        /// When false, OnPaintBackground ignores hover and selection and always paints backgrad.
        /// </summary>
        private bool allowHighlight = true;
        private bool allowBorder = true;
        /// <summary>
        /// When false, a mouse-up does not select the control.
        /// </summary>
        private bool allowSelection = true;
        #endregion

        /// <summary>
        /// Raised from a click on the label or on the control itself; the sender is always this
        /// control.
        /// </summary>
        public event System.EventHandler FadeClick;
        /// <summary>
        /// Raised only when the IsSelected setter changes the value; Unselect clears the flag
        /// without raising it.
        /// </summary>
        public event System.EventHandler SelectionChanged;

        /// <summary>
        /// Creates the label and wires this control's own handlers; handlers on descendants are
        /// added later in GPFadeControl_Load.
        /// </summary>
        public GPFadeControl()
        {
            InitializeComponent();
        }

        public System.Drawing.ContentAlignment FadeTextAlign
        {
            set
            {
                lab.TextAlign = value;
            }
            get
            {
                return lab.TextAlign;
            }
        }

        /// <summary>
        /// Unlike Text, this also hides the label when the text is null, empty or only whitespace.
        /// </summary>
        public string FadeText
        {
            set
            {
                lab.Text = value;
                lab.Visible = lab.Text != null && lab.Text.Trim() != string.Empty;
            }
            get
            {
                return lab.Text;
            }
        }

        /// <summary>
        /// Keeps the label vertically centred while x stays 0, because the anchoring stretches it
        /// horizontally. With Height 32 and label height 23, y = 16 - 11 = 5, since integer
        /// division rounds 23 / 2 down.
        /// </summary>
        private void GPFadeControl_Resize(object sender, System.EventArgs e)
        {
            int y = (Height / 2) - (lab.Height / 2);

            lab.Location = new Point(0, y);
        }

        public System.Drawing.Color FadeColor
        {
            set
            {
                lab.ForeColor = value;
            }
            get
            {
                return lab.ForeColor;
            }
        }

        /// <summary>
        /// Sets the label text but, unlike FadeText, leaves the label's visibility unchanged.
        /// </summary>
        public string Text
        {
            get
            {
                return lab.Text;
            }
            set
            {
                lab.Text = value;
            }
        }

        /// <summary>
        /// Builds a new bold font in the current family at the given size, so any style other than
        /// bold is dropped.
        /// </summary>
        public float FontSize
        {
            set
            {
                lab.Font = new System.Drawing.Font(
                    lab.Font.FontFamily, value, System.Drawing.FontStyle.Bold);
            }
            get
            {
                return lab.Font.Size;
            }
        }

        public decimal PercentToHide
        {
            get
            {
                return percentToHide;
            }
            set
            {
                percentToHide = value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components and the selection table are cleaned only on explicit disposal. The
            // keys are copied first, because removing Hashtable entries while enumerating its live
            // key collection would throw.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }

                // The table keeps no disposed control, whichever parent it was recorded under.
                foreach (object key in new ArrayList(curSelected.Keys))
                {
                    if (curSelected[key] == this)
                    {
                        curSelected.Remove(key);
                    }
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Stored in a private field and never passed to the base class; because OnPaintBackground
        /// is overridden, this colour appears only in the progress cover.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lab = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lab
            // 
            lab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            lab.BackColor = System.Drawing.Color.Transparent;
            lab.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lab.Location = new System.Drawing.Point(0, 8);
            lab.Name = "lab";
            lab.Size = new System.Drawing.Size(136, 23);
            lab.TabIndex = 0;
            lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lab.Click += new System.EventHandler(this.lab_Click);
            // 
            // GPFadeControl
            // 
            this.Controls.Add(lab);
            this.Name = "GPFadeControl";
            this.Size = new System.Drawing.Size(136, 32);
            this.Click += new System.EventHandler(this.GPFadeControl_Click);
            this.Resize += new System.EventHandler(this.GPFadeControl_Resize);
            this.Load += new System.EventHandler(this.GPFadeControl_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GPFadeControl_MouseUp);
            this.MouseEnter += new System.EventHandler(this.GPFadeControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.GPFadeControl_MouseLeave);
            this.ResumeLayout(false);
        }
        #endregion

        #region Border Colors

        /// <summary>
        /// Drawn as the border only in the normal state, where it overwrites the black border drawn
        /// by PaintBackgroundGradient.
        /// </summary>
        public Color Topborder
        {
            set
            {
                topborder = value;
            }
            get
            {
                return topborder;
            }
        }

        public Color Botborder
        {
            set
            {
                botborder = value;
            }
            get
            {
                return botborder;
            }
        }

        #endregion

        #region Gradient Colors

        /// <summary>
        /// Vertical splits the control into top and bottom bands and Horizontal into left and right
        /// bands. Any other mode paints one band over the whole control, running from Top to the
        /// middle colour.
        /// </summary>
        [
            Category("FadeBehavior")
        ]
        public LinearGradientMode GradientMode
        {
            set
            {
                gradientMode = value;
            }
            get
            {
                return gradientMode;
            }
        }

        /// <summary>
        /// Assigning a new object replaces all three highlight colours at once; the Highlighted
        /// colour properties edit the current object in place.
        /// </summary>
        public ThreeColorGradient Mograd
        {
            get { return mograd; }
            set { mograd = value; }
        }

        public ThreeColorGradient Selgrad
        {
            get { return selgrad; }
            set { selgrad = value; }
        }

        #region Colors for Selected

        /// <summary>
        /// Edits selgrad in place and does not repaint.
        /// </summary>
        [
            Category("FadeColors")
        ]
        public Color SelectedTopColor
        {
            set
            {
                selgrad.Top = value;
            }
            get
            {
                return selgrad.Top;
            }
        }

        [
            Category("FadeColors")
        ]
        public Color SelectedMiddleColor
        {
            set
            {
                selgrad.Middle = value;
            }
            get
            {
                return selgrad.Middle;
            }
        }

        [
            Category("FadeColors")
        ]
        public Color SelectedBottomColor
        {
            set
            {
                selgrad.Bottom = value;
            }
            get
            {
                return selgrad.Bottom;
            }
        }

        #endregion

        #region Colors for Highlighted

        [
            Category("FadeColors")
        ]
        public Color HighlightedTopColor
        {
            set
            {
                mograd.Top = value;
            }
            get
            {
                return mograd.Top;
            }
        }

        [
            Category("FadeColors")
        ]
        public Color HighlightedMiddleColor
        {
            set
            {
                mograd.Middle = value;
            }
            get
            {
                return mograd.Middle;
            }
        }

        [
            Category("FadeColors")
        ]
        public Color HighlightedBottomColor
        {
            set
            {
                mograd.Bottom = value;
            }
            get
            {
                return mograd.Bottom;
            }
        }

        #endregion

        /// <summary>
        /// Used when the control is both selected and under the mouse.
        /// </summary>
        public ThreeColorGradient Selmograd
        {
            set
            {
                selmograd = value;
            }
            get
            {
                return selmograd;
            }
        }

        /// <summary>
        /// Rebuilds backgrad from its current colours. It uses the two-colour constructor when
        /// Middle is Empty; otherwise it passes all three colours with .5f as the fourth argument.
        /// </summary>
        private void SetBackroundGradient()
        {
            if (this.NormalBackMiddle == System.Drawing.Color.Empty)
            {
                this.backgrad = new ThreeColorGradient(this.NormalBackTop, this.NormalBackBottom);
            }
            else
            {
                this.backgrad = new ThreeColorGradient(this.NormalBackTop, this.NormalBackMiddle, this.NormalBackBottom, .5f);
            }
        }

        #region Control Normal Colors

        /// <summary>
        /// Writes straight into backgrad, so the change shows on the next paint of the normal
        /// state.
        /// </summary>
        [
            Category("FadeColors")
        ]
        public Color NormalBackBottom
        {
            set
            {
                this.backgrad.Bottom = value;
            }
            get
            {
                return this.backgrad.Bottom;
            }
        }

        [
            Category("FadeColors")
        ]
        public Color NormalBackTop
        {
            set
            {
                this.backgrad.Top = value;
            }
            get
            {
                return this.backgrad.Top;
            }
        }

        /// <summary>
        /// Color.Empty here makes both bands fall back to a plain Top-to-Bottom gradient during
        /// painting.
        /// </summary>
        [
            Category("FadeColors")
        ]
        public Color NormalBackMiddle
        {
            set
            {
                this.backgrad.Middle = value;
            }
            get
            {
                return this.backgrad.Middle;
            }
        }

        #endregion
        #endregion

        public bool IsSelected
        {
            set
            {
                if (value != isselected)
                {
                    isselected = value;
                    // Refresh repaints synchronously, so handlers of SelectionChanged see the
                    // control already drawn in its new state.
                    this.Refresh();
                    if (SelectionChanged != null)
                    {
                        this.SelectionChanged(this, new EventArgs());
                    }
                }

                // This block runs whenever true is assigned, even if the control was already
                // selected, so curSelected is refreshed to point at this control. The table keeps
                // one entry per parent, so with AllowMultiSelection only the most recently
                // selected control is recorded. Hashtable rejects a null key, so a control selected
                // before it has a Parent, as designer code does, is not recorded.
                if (isselected && this.Parent != null)
                {
                    // The previous control is cleared through Unselect. That raises no
                    // SelectionChanged on it, and its table entry is overwritten by the next line.
                    if (curSelected[this.Parent] != null
                        && curSelected[this.Parent] != this
                        && !this.AllowMultiSelection)
                    {
                        ((GPFadeControl)curSelected[this.Parent]).Unselect();
                    }

                    curSelected[this.Parent] = this;
                }
            }
            get
            {
                return isselected;
            }
        }

        /// <summary>
        /// Bypasses the IsSelected setter, so no event is raised, curSelected is not touched, and
        /// the repaint is only queued.
        /// </summary>
        public void Unselect()
        {
            isselected = false;
            this.Invalidate();
        }

        private bool IsMouseOver
        {
            set
            {
                ismouseover = value;
            }
            get
            {
                return ismouseover;
            }
        }

        #region Profileable
        /// <summary>
        /// Read only at the moment a control becomes selected; with it on, selecting this control
        /// leaves earlier selections in place.
        /// </summary>
        [
            Category("FadeBehavior")
        ]
        public bool AllowMultiSelection
        {
            set
            {
                allowMultiSelection = value;
            }
            get
            {
                return allowMultiSelection;
            }
        }

        [
            Category("FadeBehavior")
        ]
        public bool AllowHighlight
        {
            set
            {
                allowHighlight = value;
            }
            get
            {
                return allowHighlight;
            }
        }

        [
            Category("FadeBehavior")
        ]
        public bool AllowBorder
        {
            // When on, a black border is drawn last by PaintBackgroundGradient. In the normal
            // state OnPaintBackground then redraws the same rectangle in topborder, so only
            // highlighted or selected states show black.
            set
            {
                allowBorder = value;
            }
            get
            {
                return allowBorder;
            }
        }

        [
            Category("FadeBehavior")
        ]
        public bool AllowSelection
        {
            set
            {
                allowSelection = value;
            }
            get
            {
                return allowSelection;
            }
        }
        #endregion

        /// <summary>
        /// Later checks win: selected alone gives selgrad, hover gives mograd, and both together
        /// give selmograd. The base background painting is never called.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            ThreeColorGradient tcg = null;

            if (this.AllowHighlight)
            {
                if (isselected)
                {
                    tcg = this.selgrad;
                }
                if (ismouseover)
                {
                    tcg = this.mograd;
                }
                if (ismouseover && isselected)
                {
                    tcg = this.selmograd;
                }
            }

            if (tcg != null)
            {
                this.PaintBackgroundGradient(pevent.Graphics, tcg);
            }
            else
            {
                if (backgrad != null)
                {
                    this.PaintBackgroundGradient(pevent.Graphics, backgrad);

                    // Runs after PaintBackgroundGradient, so this topborder rectangle covers the
                    // black one in the normal state.
                    if (this.allowBorder)
                    {
                        using (Pen pen = new Pen(topborder))
                        {
                            pevent.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Increments the Value by this amount.
        /// </summary>
        public void Increment(int amount)
        {
            this.Value += amount;
        }

        public bool UseAsProgressBar
        {
            get
            {
                return useAsProgressBar;
            }
            set
            {
                useAsProgressBar = value;
            }
        }

        /// <summary>
        /// The upper bound of the proper values. 
        /// </summary>
        public decimal Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                maximum = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// If not UseAsProgressBar, it is ignored.  Otherwise used to determine how wide
        /// the shading goes.  Tacitly assumed to be a positive number.
        /// </summary>
        public decimal Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Paints the two gradient bands, then the progress cover, then the border. The early
        /// return matters because a LinearGradientBrush cannot be built on a zero-size rectangle.
        /// </summary>
        private void PaintBackgroundGradient(Graphics g, ThreeColorGradient tcg)
        {
            if (this.Width == 0 || this.Height == 0)
            {
                return;
            }

            RectangleF first,
                second;

            first = new RectangleF(0, 0, 0, 0);
            second = new RectangleF(0, 0, 0, 0);

            if (this.gradientMode == LinearGradientMode.Vertical)
            {
                // An even height is bumped to the next odd number so the two bands reach at least
                // the full height. With TopFade 0.5 and Height 32, split is 33 * 0.5 = 16.5, and
                // the bands span 0 to 33.
                float split = ((this.Height % 2) == 0 ? this.Height + 1 : this.Height) * tcg.TopFade;
                first = new RectangleF(0, 0, this.Width, split);
                second = new RectangleF(0, split, this.Width, this.Height + 1 - split);
            }
            else if (this.gradientMode == LinearGradientMode.Horizontal)
            {
                // Same rule as the vertical case, applied to Width: with Width 136 and TopFade
                // 0.5, split is 68.5.
                float split = ((this.Width % 2) == 0 ? this.Width + 1 : this.Width) * tcg.TopFade;
                first = new RectangleF(0, 0, split, this.Height);
                second = new RectangleF(split, 0, this.Width + 1 - split, this.Height);
            }
            else
            {
                // For diagonal modes second stays empty, so only one band is painted.
                first = new RectangleF(0, 0, this.Width, this.Height);
            }

            // A TopFade of 0 leaves the first band empty and skips it, so the second band covers
            // the whole control.
            if (first.Height != 0 && first.Width != 0)
            {
                // The first band runs from Top to Middle; with no Middle it runs Top to Bottom.
                Color middle = tcg.Middle;
                if (middle == System.Drawing.Color.Empty)
                {
                    middle = tcg.Bottom;
                }

                LinearGradientBrush brush =
                    new LinearGradientBrush(first, tcg.Top, middle, this.gradientMode);

                g.FillRectangle(brush, first);
                brush.Dispose();
            }

            if (second.Height != 0 && second.Width != 0)
            {
                // The second band runs from Middle to Bottom; with no Middle it also runs Top to
                // Bottom, so each band repeats the full gradient.
                Color middle = tcg.Middle;
                if (middle == System.Drawing.Color.Empty)
                {
                    middle = tcg.Top;
                }

                LinearGradientBrush brush =
                    new LinearGradientBrush(second, middle, tcg.Bottom, this.gradientMode);

                g.FillRectangle(brush, second);
                brush.Dispose();
            }

            try
            {
                // Covers the unfinished right-hand part with BackColor. With Width 136, Maximum
                // 100 and Value 25, percentLeft is 0.75, backWidth is 102 and the cover starts at
                // x = 34. Maximum of zero or less covers everything. Value at or above Maximum
                // covers nothing. A negative Value is clamped to full cover.
                if (this.useAsProgressBar)
                {
                    decimal percentLeft = 1;
                    if (maximum > 0)
                    {
                        // Decimal division, guarded by maximum > 0 so it never divides by zero.
                        percentLeft = (1 - (value / maximum));
                    }

                    if (percentLeft > 0)
                    {
                        if (percentLeft > 1)
                        {
                            percentLeft = 1M;
                        }

                        using (SolidBrush backBrush = new SolidBrush(this.BackColor))
                        {
                            // The cast truncates: with Width 135 and percentLeft 0.5 the product
                            // is 67.5, so backWidth is 67 and the cover starts at x = 68.
                            int backWidth = (int)(Width * percentLeft);

                            Rectangle backRect = new Rectangle(this.Width - backWidth, 0, backWidth, this.Height);
                            g.FillRectangle(backBrush, backRect);
                        }
                    }
                }
            }
            catch //oops was out of range
            {
            }

            // This border goes over the progress cover as well.
            if (!this.allowBorder)
            {
                return;
            }

            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black))
            {
                g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        /// <summary>
        /// Also attached to every descendant on Load, so entering a child such as the label sets
        /// the flag too.
        /// </summary>
        private void GPFadeControl_MouseEnter(object sender, System.EventArgs e)
        {
            this.ismouseover = true;
            this.Invalidate();
        }

        private void GPFadeControl_MouseLeave(object sender, System.EventArgs e)
        {
            this.ismouseover = false;
            this.Invalidate();
        }

        /// <summary>
        /// Any mouse button selects. This only ever sets selection to true, so clicking again does
        /// not toggle it off.
        /// </summary>
        private void GPFadeControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!this.allowSelection)
            {
                return;
            }

            this.IsSelected = true;
            this.Invalidate();
        }

        /// <summary>
        /// Walks this control and all its current descendants depth-first with an explicit stack.
        /// Controls added after Load get no handlers.
        /// </summary>
        private void GPFadeControl_Load(object sender, System.EventArgs e)
        {
            Stack cstack = new Stack();
            cstack.Push(this);
            while (cstack.Count > 0)
            {
                System.Windows.Forms.Control cur = (System.Windows.Forms.Control)cstack.Pop();
                foreach (System.Windows.Forms.Control c in cur.Controls)
                {
                    cstack.Push(c);
                }

                cur.MouseEnter += new System.EventHandler(this.GPFadeControl_MouseEnter);
                cur.MouseLeave += new System.EventHandler(this.GPFadeControl_MouseLeave);
                // Check boxes, radio buttons and text boxes still drive hover but do not select
                // the control on mouse-up, so interacting with them leaves the selection alone.
                if (!(cur is System.Windows.Forms.CheckBox)
                    && !(cur is System.Windows.Forms.RadioButton)
                    && !(cur is System.Windows.Forms.TextBox))
                {
                    cur.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GPFadeControl_MouseUp);
                }
            }
        }

        /// <summary>
        /// Raises FadeClick with this control as sender, even though the click came from the label.
        /// </summary>
        private void lab_Click(object sender, System.EventArgs e)
        {
            if (FadeClick != null)
            {
                this.FadeClick(this, e);
            }
        }

        /// <summary>
        /// Forwards clicks on the control's own surface, so both surfaces raise the same FadeClick.
        /// </summary>
        private void GPFadeControl_Click(object sender, System.EventArgs e)
        {
            this.lab_Click(sender, e);
        }
    }
}

using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syvetix
{
	/// <summary>
	/// Summary description for SpecialButtonHolder.
	/// </summary>
	public abstract class SpecialButtonHolder : Panel
	{
		/// <summary>
		/// The SpecialButton structure allows for creation of different
		/// types of Buttons.  For instance, you can take this class and
		/// make it vertical like an accordian, or even make the buttons
		/// appear in a perfect circle if you take into some math.
		/// </summary>
		public enum SpecialButtonStyle { Click , Sliding , ClickAndSelect }
		/// <summary>
		/// buttonname is the button's ButtonName, not its Text or Name.
		/// </summary>
		public delegate void SpecialButtonSelected(object sender,string buttonname);
		
		private SpecialButton focus;		
		private SpecialButtonStyle sbstyle;
                
        /// <summary>
        /// Holds only SpecialButton objects, in left-to-right order. Every loop over it casts each
        /// item.
        /// </summary>
        private ArrayList buttons = new ArrayList();	
		private ThreeColorGradient backgrad = new ThreeColorGradient(Color.Gray,Color.Transparent);

		public SpecialButtonHolder() : base()
		{
		}
	
		/// <summary>
		/// Occurs when a SpecialButton on this holder has been selected via a click event.
		/// </summary>
		public event SpecialButtonSelected OnSpecialButtonSelected;

		/// <summary>
		/// Used to fire the OnSpecialButtonSelected.
		/// </summary>
		/// <param name="sender">The SpecialButtonSelected event.</param>
		/// <param name="buttonname">The <see cref="SpecialButton.ButtonName">name</see> of the 
        /// SpecialButton that was clicked.</param>
		public void FireSpecialButtonSelected(object sender, string buttonname)
		{
			// When no handler is attached, nothing happens.
			if (OnSpecialButtonSelected != null)
				OnSpecialButtonSelected(sender,buttonname);
		}
		
		/// <summary>
		/// Gets the button that is the current focus of the SpecialButtonHolder.  The focus is
		/// the particular button which has been selected.  The location of this button in the holder,
		/// will remain the same at all times, in order to provide this button expansion.  This button
		/// may expand, but it should not move from the position it was at to start.
		/// </summary>
		public SpecialButton FocusButton
		{
			get{ return focus; }
			set{ focus = value; }
		}

		/// <summary>
		/// Gets or sets the current style of the SpecialButtonHolder.  The default is
        /// <see cref="SpecialButtonStyle.Click"/>.
		/// </summary>
		public SpecialButtonStyle Style
		{
			get{ return sbstyle; }
			set{ sbstyle = value; }
		}

        protected ArrayList SpecialButtons
        {
            get { return this.buttons; }
            set { this.buttons = value; }
        }

		/// <summary>
		/// Gets or sets a ThreeColorGradient object which represents the
		/// background gradient of the holder.  This only works if the
		/// background gradient is not changed.  If the gradient is changed,
		/// override the OnPaintBackground method.
		/// </summary>
		public virtual ThreeColorGradient BackGradient
		{
			// HorizontalSpecialButtonHolder overrides this with its own gradient, so this field is
			// not used there.
			get{ return backgrad; }
			set{ backgrad = value; }
		}
		
		/// <summary>
		/// When names repeat, the first match wins. When nothing matches, this returns null.
		/// </summary>
		private SpecialButton GetButtonFromName(string buttonname)
		{
			foreach (SpecialButton sb in SpecialButtons)
			{
				if (sb.ButtonName == buttonname)
					return sb;
			}
			return null;
		}

		/// <summary>
		/// Advances the roulette wheel (moves next or moves back items) to a specified button.
		/// </summary>
		/// <param name="buttonname">Name of the button.</param>
		public void GoToButton(string buttonname)
		{
			// An unknown name passes null to GoToButton.
			GoToButton(GetButtonFromName(buttonname));
		}

		/// <summary>
		/// Advances the roulette wheel (moves next or moves back items) to a specified button.
		/// </summary>
		/// <param name="sb">The button the be clicked.</param>
		public virtual void GoToButton(SpecialButton sb)
		{}
	}
}

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syvetix
{
	/// <summary>
	/// Summary description for ThreeColorGradient.
	/// </summary>
	public class ThreeColorGradient
	{
		private Color top;
		private Color middle;
		private Color bottom;
		/// <summary>
		/// This is the fraction of the height used for the Top-to-Middle band. The rest is the
		/// Middle-to-Bottom band.
		/// </summary>
		private float topfade;
		
		/// <summary>
		/// Creates an empty ThreeColorGradient object.
		/// </summary>
		public ThreeColorGradient(){}
		
		/// <summary>
		/// Creates a simple ThreeColorGradient, first color to second color.  The middle color is set to 
		/// color.Empty (there is no middle color).
		/// </summary>
		/// <param name="top">The top color.</param>
		/// <param name="bottom">The bottom color.</param>
		public ThreeColorGradient(Color top, Color bottom)
		{
			this.top = top;
			middle = Color.Empty;
			this.bottom = bottom;
			// With no middle colour, the whole height is one top band and BottomFade is 0.
			topfade = 1.0f;
		}
		
		/// <summary>
		/// Creates a ThreeColorGradient with a top, middle, bottom and where the middle color sits in a location.
		/// </summary>
		/// <param name="top">The top color.</param>
		/// <param name="middle">The middle color.</param>
		/// <param name="bottom">The bottom color.</param>
		/// <param name="topfade">The height of the middle color equally on either polarity.</param>
		public ThreeColorGradient(Color top, Color middle, Color bottom, float topfade)
		{
			this.top = top;
			this.middle = middle;
			this.bottom = bottom;
			// Assigning through the property clamps the value to 0..1.
			TopFade = topfade;
		}
		
		/// <summary>
		/// Creates a ThreeColorGradient where the middle color is the same on top and on bottom.
		/// </summary>
		/// <param name="top">The top color.</param>
		/// <param name="middle">The middle color.</param>
		/// <param name="bottom">The bottom color.</param>
		public ThreeColorGradient(Color top, Color middle, Color bottom) : this(top,middle,bottom,0.5f){}

		/// <summary>
		/// Gets or sets the top color of the ThreeColorGradient.  
		/// </summary>
		public Color Top
		{
			get { return top; }
			set { top = value; }
		}

		/// <summary>
		/// Gets or sets the middle color of the ThreeColorGradient.
		/// </summary>
		public Color Middle
		{
			get { return middle; }
			set 
			{
				middle = value;
				// The setter switches only between the default fades of 1 and 0.5, so a custom
				// fade such as 0.6 is kept.
				if (middle != Color.Empty && TopFade == 1f)
					topfade = .5f;
				if (middle == Color.Empty && topfade == .5f)
					topfade = 1f;
			}
		}

		/// <summary>
		/// Gets or sets the Bottom color of the ThreeColorGradient.
		/// </summary>
		public Color Bottom
		{
			get { return bottom; }
			set { bottom = value; }
		}
		
		/// <summary>
		/// Gets or sets a float value between 0 and 1 a float that indicates the percentage of the colors gradient
		/// that shold expands to the top color.
		/// </summary>
		public float TopFade
		{
			get { return topfade; }
			set
			{
				topfade = value;
				if (topfade > 1f)
					topfade = 1f;
				if (topfade < 0f)
					topfade = 0f;
			}
		}

		/// <summary>
		/// Gets or sets a float value between 1 and 0 a float that indicates the percentage of the colors gradient
		/// that shold expands to the bottom color.
		/// </summary>
		public float BottomFade
		{
			// BottomFade is derived, not stored: a TopFade of 0.6 gives 0.4.
			get { return 1f-TopFade; }
		}
	}
}

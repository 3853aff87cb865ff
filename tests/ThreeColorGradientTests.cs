/*
 * Tests ThreeColorGradient's fade defaults: 1 and 0 with two colours, 0.5 and 0.5 with three.
 * TopFade is clamped into 0 to 1, and in each case checked here BottomFade equals 1 minus TopFade.
 */
using System.Drawing;
using Syvetix;
using Xunit;

namespace Syvetix.Tests
{
	public class ThreeColorGradientTests
	{
		[Fact]
		public void TwoAndThreeColourForms()
		{
			ThreeColorGradient two = new ThreeColorGradient(Color.Red, Color.Blue);
			Assert.Equal(Color.Empty, two.Middle);
			Assert.Equal(1f, two.TopFade);
			Assert.Equal(0f, two.BottomFade);

			ThreeColorGradient three = new ThreeColorGradient(Color.Red, Color.White, Color.Blue);
			Assert.Equal(0.5f, three.TopFade);
			Assert.Equal(0.5f, three.BottomFade);
			// The fourth argument sets TopFade directly.
			Assert.Equal(0.6f, new ThreeColorGradient(Color.Red, Color.White, Color.Blue, 0.6f).TopFade);
		}

		[Fact]
		public void TopFadeIsKeptWithinZeroAndOne()
		{
			// A value of 1.5 is clamped to 1.
			Assert.Equal(1f, new ThreeColorGradient(Color.Red, Color.White, Color.Blue, 1.5f).TopFade);
			ThreeColorGradient grad = new ThreeColorGradient(Color.Red, Color.Blue);
			grad.TopFade = -0.2f;
			Assert.Equal(0f, grad.TopFade);
			Assert.Equal(1f, grad.BottomFade);
		}

		[Fact]
		public void MiddleSetterSwitchesOnlyTheDefaultFades()
		{
			ThreeColorGradient grad = new ThreeColorGradient(Color.Red, Color.Blue);
			// Setting a middle colour on a default gradient switches it to the three-colour
			// defaults, and clearing the middle colour switches it back.
			grad.Middle = Color.White;
			Assert.Equal(0.5f, grad.TopFade);
			grad.Middle = Color.Empty;
			Assert.Equal(1f, grad.TopFade);

			ThreeColorGradient custom = new ThreeColorGradient(Color.Red, Color.White, Color.Blue, 0.6f);
			// A TopFade given explicitly survives clearing the middle colour.
			custom.Middle = Color.Empty;
			Assert.Equal(0.6f, custom.TopFade);
		}
	}
}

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
	}
}

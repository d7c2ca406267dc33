/*
 * Checks how UiFrame paints: a two-colour border, a caption box that blanks the top line with the
 * parent's colour, and class-wide default colours that only frames made after SetDefaultColors
 * pick up. PaintFrame feeds OnPaint a chosen area to stand in for a partial repaint, and Inked
 * counts the pixels that differ from yellow.
 */
namespace selvaVex.Tests
{
	using System.Drawing;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>Paints the frame as a repaint of one area of it would.</summary>
	public class PaintFrame : UiFrame
	{
		public void PaintArea(Graphics graphics, Rectangle area)
		{
			this.OnPaint(new PaintEventArgs(graphics, area));
		}
	}

	public class UiFrameTests
	{
		[Fact]
		public void FrameDrawsTwoColourBorderAndCaptionOnTheParentsColour()
		{
			UiFrame before = new UiFrame();
			// The defaults are static and shared, so the finally block has to put them back or
			// later tests would see red and blue borders.
			UiFrame.SetDefaultColors(Color.Red, Color.Blue);
			try
			{
				Panel panel = new Panel();
				panel.BackColor = Color.FromArgb(10, 200, 30);
				UiFrame frame = new UiFrame();
				frame.Text = "Controls";
				// A transparent frame is what lets the caption box show the panel's colour.
				frame.BackColor = Color.Transparent;
				frame.Bounds = new Rectangle(0, 0, 200, 100);
				panel.Controls.Add(frame);
				Size text = TextRenderer.MeasureText("Controls", frame.Font);
				int top = text.Height / 2;
				// With a text height of 14, top is 7 and bottom is 7 + (100 - 8) - 1 = 98.
				int bottom = top + (100 - (int)(text.Height / 2f + 1f)) - 1;
				Bitmap bitmap = SliderTests.Paint(frame);
				// Top-left colour on the left and top lines, bottom-right one pixel down and right.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 50).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(1, 50).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(198, 50).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(199, 50).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(190, top).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(190, top + 1).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(100, bottom).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(100, bottom + 1).ToArgb());
				// The caption box, 6 px in and 12 px wider than the text, hides the top line.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(4, top).ToArgb());
				// The box runs from 6 to 6 + width + 12, so +10 lies inside it and +13 lies past
				// it, back on the red line.
				Assert.Equal(panel.BackColor.ToArgb(), bitmap.GetPixel(6 + text.Width + 10, top).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(6 + text.Width + 13, top).ToArgb());
				// Created before the call: the first defaults.
				Assert.Equal(Color.White, before.BorderColorTopLeft);
				Assert.Equal(Color.Black, before.BorderColorBottomRight);
			}
			finally
			{
				UiFrame.SetDefaultColors(Color.White, Color.Black);
			}
		}

		[Fact]
		public void RepaintAwayFromTheTopDrawsNoCaption()
		{
			PaintFrame frame = new PaintFrame();
			frame.Text = "Controls";
			frame.BackColor = Color.Yellow;
			frame.Bounds = new Rectangle(0, 0, 200, 100);
			Size text = TextRenderer.MeasureText("Controls", frame.Font);
			Bitmap bitmap = new Bitmap(200, 100);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// The graphics is not clipped to the area, so drawing outside it still reaches the
				// bitmap.
				frame.PaintArea(graphics, new Rectangle(40, 50, 120, 30));
			}
			// The caption's text would stand 6 px in from the area's left.
			Assert.Equal(0, Inked(bitmap, new Rectangle(46, 50, text.Width, text.Height)));
			Assert.NotEqual(0, Inked(bitmap, new Rectangle(6, 0, text.Width, text.Height)));
		}

		private static int Inked(Bitmap bitmap, Rectangle area)
		{
			int count = 0;
			for (int x = area.Left; x < area.Right; x++)
			{
				for (int y = area.Top; y < area.Bottom; y++)
				{
					if (bitmap.GetPixel(x, y).ToArgb() != Color.Yellow.ToArgb())
					{
						count++;
					}
				}
			}
			return count;
		}
	}
}

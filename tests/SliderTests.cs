// WinForms under Mono draws through libgdiplus, which is not safe to use from parallel tests.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace selvaVex.Tests
{
	using System.Drawing;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>Hands the control the mouse events a form would.</summary>
	public class MouseSlider : Slider
	{
		public void Press(int x, int y)
		{
			this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
		}

		public void Drag(int x, int y)
		{
			this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
		}
	}

	public class SliderTests
	{
		// The ball1a placeholder's flat colour.
		private static readonly int Thumb = Color.FromArgb(0xC0, 0, 0).ToArgb();

		internal static Bitmap Paint(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
			return bitmap;
		}

		[Fact]
		public void SliderSetInCodeDrawsGrooveAndThumbAtTheValue()
		{
			Slider slider = new Slider();
			slider.Size = new Size(200, 20);
			int changes = 0;
			slider.ValueChanged += (sender, e) => changes++;
			slider.Value = 30;
			Assert.Equal(1, changes);
			Bitmap bitmap = Paint(slider);
			// (200 - 16) * 30 / 100 = 55
			Assert.Equal(Thumb, bitmap.GetPixel(55, 4).ToArgb());
			Assert.NotEqual(Thumb, bitmap.GetPixel(54, 4).ToArgb());
			Assert.NotEqual(Thumb, bitmap.GetPixel(71, 4).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(0, 8).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(199, 8).ToArgb());

			// Taller than wide: vertical, Maximum at the top, (100 - 70) * (200 - 16) / 100 = 55.
			slider.Size = new Size(20, 200);
			slider.Value = 70;
			bitmap = Paint(slider);
			Assert.Equal(Thumb, bitmap.GetPixel(4, 55).ToArgb());
			Assert.NotEqual(Thumb, bitmap.GetPixel(4, 54).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(8, 199).ToArgb());
		}

		[Fact]
		public void SliderDraggedOnTheThumbFollowsIt()
		{
			MouseSlider slider = new MouseSlider();
			slider.Size = new Size(200, 20);
			slider.Value = 30;
			int changes = 0;
			ScrollEventArgs scroll = null;
			slider.ValueChanged += (sender, e) => changes++;
			slider.Scroll += (sender, e) => scroll = e;
			// Off the thumb (55..71): no drag.
			slider.Press(150, 10);
			slider.Drag(160, 10);
			Assert.Equal(30, slider.Value);
			Assert.Null(scroll);
			// 5 px into the thumb, then 5 px right: its left edge at 60, 100 * 60 / 184 = 32.
			slider.Press(60, 10);
			slider.Drag(65, 10);
			Assert.Equal(32, slider.Value);
			Assert.Equal(1, changes);
			Assert.Equal(ScrollEventType.SmallIncrement, scroll.Type);
			Assert.Equal(30, scroll.OldValue);
			Assert.Equal(32, scroll.NewValue);
			Assert.Equal(Thumb, Paint(slider).GetPixel(60, 4).ToArgb());
			slider.Drag(20, 10);
			Assert.Equal(ScrollEventType.SmallDecrement, scroll.Type);
			Assert.Equal(8, slider.Value);
		}

		[Fact]
		public void AutoScaleKeepsTheThumbInsideAtTheValue()
		{
			Slider slider = new Slider();
			slider.Size = new Size(200, 40);
			slider.Value = 100;
			slider.AutoScale = true;
			// Scaled to 40 x 40 and drawn from 200 - 40 = 160 to the right edge (the scaling
			// blends the outermost pixel).
			Bitmap bitmap = Paint(slider);
			Assert.Equal(Thumb, bitmap.GetPixel(161, 5).ToArgb());
			Assert.Equal(Thumb, bitmap.GetPixel(198, 38).ToArgb());
			Assert.Equal(slider.BackColor.ToArgb(), bitmap.GetPixel(158, 5).ToArgb());
		}

		[Fact]
		public void ImageAndStylePickAndClampTheirPictures()
		{
			Slider slider = new Slider();
			slider.Size = new Size(200, 20);
			slider.Value = 30;
			// Past the slider's last picture: slblue5.
			slider.Image = 99;
			Assert.Equal(16, slider.Image);
			Assert.Equal(Color.FromArgb(32, 144, 192).ToArgb(), Paint(slider).GetPixel(55, 4).ToArgb());
			// A dial has five pictures: dial1e.
			slider.Style = 7;
			Assert.Equal(1, slider.Style);
			Assert.Equal(4, slider.Image);
			Assert.Equal(Color.FromArgb(168, 168, 168).ToArgb(), Paint(slider).GetPixel(5, 15).ToArgb());
			// Back to a slider: ball1e, placed with its own 16 px size.
			slider.Style = 0;
			Bitmap bitmap = Paint(slider);
			Assert.Equal(Color.FromArgb(192, 0, 128).ToArgb(), bitmap.GetPixel(55, 4).ToArgb());
			Assert.NotEqual(Color.FromArgb(192, 0, 128).ToArgb(), bitmap.GetPixel(54, 4).ToArgb());
		}

		[Fact]
		public void ValueIsClampedIntoTheRangeAndChangesOnlyOnce()
		{
			Slider slider = new Slider();
			int changes = 0;
			slider.ValueChanged += (sender, e) => changes++;
			slider.Value = 150;
			Assert.Equal(100, slider.Value);
			slider.Value = 120;
			Assert.Equal(1, changes);
			slider.Value = -5;
			Assert.Equal(0, slider.Value);
			Assert.Equal(2, changes);
			// Setting the range pulls Value into it.
			slider.Minimum = 10;
			Assert.Equal(10, slider.Value);
			slider.Value = 90;
			slider.Maximum = 50;
			Assert.Equal(50, slider.Value);
			// With Minimum above Maximum the value is clamped to Maximum.
			slider.Minimum = 80;
			slider.Value = 90;
			Assert.Equal(50, slider.Value);
		}

		[Fact]
		public void DialDraggedUpwardsRaisesValueBySensitivitySteps()
		{
			MouseSlider dial = new MouseSlider();
			dial.Style = 1;
			dial.Value = 50;
			// Clamped to 100, which gives 6 pixels a step.
			dial.Sensitivity = 150;
			int changes = 0;
			dial.ValueChanged += (sender, e) => changes++;
			dial.Press(24, 100);
			// A 2-pixel move gives (2 + 3) / 6, no step.
			dial.Drag(24, 98);
			Assert.Equal(50, dial.Value);
			Assert.Equal(0, changes);
			// 20 pixels up from the press: (20 + 3) / 6 = 3 steps.
			dial.Drag(24, 80);
			Assert.Equal(53, dial.Value);
			Assert.Equal(1, changes);
			// Downwards lowers it again.
			dial.Drag(24, 92);
			Assert.Equal(51, dial.Value);
			// A range below zero still draws the dial (dial1a), with the dot at Maximum 150
			// degrees round from the top: (24 + 19 * 0.5 - 1, 24 + 19 * 0.866 - 1) = (32, 39).
			dial.Minimum = -50;
			dial.Maximum = 10;
			Bitmap bitmap = Paint(dial);
			Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), bitmap.GetPixel(5, 15).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(33, 40).ToArgb());
		}
	}
}

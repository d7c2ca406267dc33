namespace selvaVex.Tests
{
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
		}
	}
}

/*
 * Builds a window whose frame holds two sliders and a dial, with a label showing all three values
 * that is refreshed whenever any of them raises ValueChanged.
 */
namespace selvaVex.Example
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>A form with a frame holding a horizontal and a vertical slider, a dial and the values.</summary>
	public class ExampleForm : Form
	{
		private Slider m_sliderHorizontal;
		private Slider m_sliderVertical;
		private Slider m_dial;
		private Label m_labelValues;

		public ExampleForm()
		{
			this.Text = "selvaVex example";
			this.ClientSize = new Size(320, 280);
			UiFrame frame = new UiFrame();
			frame.Text = "Controls";
			frame.Bounds = new Rectangle(10, 10, 300, 260);
			this.m_sliderHorizontal = new Slider();
			this.m_sliderHorizontal.Bounds = new Rectangle(20, 30, 200, 20);
			this.m_sliderHorizontal.Value = 30;
			this.m_sliderVertical = new Slider();
			// Being taller than wide makes this slider vertical, with Maximum at the top.
			this.m_sliderVertical.Bounds = new Rectangle(250, 30, 20, 200);
			this.m_sliderVertical.Value = 70;
			this.m_dial = new Slider();
			// Style 1 turns this Slider into a dial.
			this.m_dial.Style = 1;
			this.m_dial.Bounds = new Rectangle(20, 70, 48, 48);
			this.m_dial.Value = 50;
			this.m_labelValues = new Label();
			this.m_labelValues.Bounds = new Rectangle(20, 140, 200, 20);
			// The values were set before these handlers were attached, so those changes never
			// reached the label.
			this.m_sliderHorizontal.ValueChanged += this.ShowValues;
			this.m_sliderVertical.ValueChanged += this.ShowValues;
			this.m_dial.ValueChanged += this.ShowValues;
			frame.Controls.AddRange(new Control[] { this.m_sliderHorizontal, this.m_sliderVertical, this.m_dial, this.m_labelValues });
			this.Controls.Add(frame);
			// Fills the label once with the starting values 30, 70 and 50; the sender and event
			// arguments are not used.
			this.ShowValues(null, EventArgs.Empty);
		}

		private void ShowValues(object sender, EventArgs e)
		{
			this.m_labelValues.Text = String.Format("{0}  {1}  {2}", this.m_sliderHorizontal.Value, this.m_sliderVertical.Value, this.m_dial.Value);
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(new ExampleForm());
		}
	}
}

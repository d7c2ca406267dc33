/*
 * A GroupBox that paints its own two-tone frame and caption. Two class-wide default colors are
 * copied into each frame when it is built, so SetDefaultColors affects only frames created
 * afterwards. Painting draws the top-left-color rectangle, then the same rectangle one pixel down
 * and right in the bottom-right color, and finally blanks a box behind the caption and writes the
 * text there.
 */
namespace selvaVex
{
	using System.Windows.Forms;
	using System.Drawing;

	public class UiFrame : GroupBox
	{
		private static Color m_borderColorTopLeftDefault;
		private static Color m_borderColorBottomRightDefault;

		private Color m_borderColorTopLeft;
		private Color m_borderColorBottomRight;


		public Color BorderColorTopLeft
		{
			get
			{
				return this.m_borderColorTopLeft;
			}
			set
			{
				this.m_borderColorTopLeft = value;
			}
		}

		public Color BorderColorBottomRight
		{
			get
			{
				return this.m_borderColorBottomRight;
			}
			set
			{
				this.m_borderColorBottomRight = value;
			}
		}

		public static void SetDefaultColors(Color colorTopLeft, Color colorBottomRight)
		{
			UiFrame.m_borderColorTopLeftDefault = colorTopLeft;
			UiFrame.m_borderColorBottomRightDefault = colorBottomRight;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Control control;
			base.OnPaint(e);
			string text = this.Text;
			string textMeasured = (text != null && text.Length > 0) ? text : "X";
			SizeF sizeF = TextRenderer.MeasureText(textMeasured, this.Font);
			Rectangle clientRectangle = this.ClientRectangle;
			clientRectangle.Y += (int)(sizeF.Height / 2);
			clientRectangle.Height -= (int)(sizeF.Height / 2 + 1);
			clientRectangle.Width--;
			ControlPaint.DrawBorder(e.Graphics, clientRectangle, this.m_borderColorTopLeft, ButtonBorderStyle.Solid);
			clientRectangle.Offset(1, 1);
			// The second rectangle overlaps the first, leaving the first color showing only on its
			// top and left edges.
			ControlPaint.DrawBorder(e.Graphics, clientRectangle, this.m_borderColorBottomRight, ButtonBorderStyle.Solid);
			if (text != null && text.Length > 0)
			{
				Rectangle clipRectangle = this.ClientRectangle;
				clipRectangle.X += 6;
				// The caption box starts 6 pixels in from the client rectangle and is 12 pixels
				// wider than the text, which blanks the border line behind the caption.
				clipRectangle.Width = (int)sizeF.Width + 12;
				clipRectangle.Height = (int)sizeF.Height;
				Color backColor;
				control = this;
				// Walks up the parent chain to the first color with nonzero alpha; with none found
				// a fixed opaque color is used.
				while (true)
				{
					backColor = control.BackColor;
					if (backColor.A != 0)
					{
						break;
					}
					control = control.Parent;
					if (control == null)
					{
						backColor = Color.FromArgb(unchecked((int)0xFFC0C0C0));
						break;
					}
				}
				SolidBrush brushBack = new SolidBrush(backColor);
				e.Graphics.FillRectangle(brushBack, clipRectangle);
				brushBack.Dispose();
				SolidBrush brushText = new SolidBrush(this.ForeColor);
				e.Graphics.DrawString(text, this.Font, brushText, clipRectangle);
				brushText.Dispose();
			}
		}

		public UiFrame()
		{
			try
			{
				m_borderColorTopLeft = m_borderColorTopLeftDefault;
				m_borderColorBottomRight = m_borderColorBottomRightDefault;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		static UiFrame()
		{
			m_borderColorTopLeftDefault = Color.White;
			m_borderColorBottomRightDefault = Color.Black;
		}
	}
}

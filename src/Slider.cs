/*
 * A UserControl that holds an integer Value between Minimum and Maximum and lets the user change
 * it with the mouse, shown either as a knob sliding along a groove or as a dial with a dot. Style
 * and Image pick one of the numbered pictures, which is looked up by name and loaded from the
 * resource set. SetTopLeftImg then scales that picture to the control and works out the knob
 * position from Value, and OnPaint draws only from those cached fields. Each setter for scale,
 * range, value, style or image ends in SetTopLeftImg. The mouse handlers route by Style, and a
 * drag feeds new values through SetValueInternal, which clamps them and raises ValueChanged.
 */
using System.Reflection;

namespace selvaVex
{
	using System.Drawing;
	using System.Resources;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Value control drawn as a slider (Style 0) or a dial (Style 1) from images in the
	/// "selvaVex.rsrc" resources; it raises ValueChanged and, while a slider is dragged, Scroll.
	/// </summary>
	public class Slider : UserControl
	{
		private Container components;

		#region Err constants

		private static int Err_InvalidPropertyValue = 380;
		#endregion

		#region RGB constants

		private static int CTLSTYLE_Dial = 1;
		private static int CTLSTYLE_Slider = 0;
		private static int RGB_Black = 0;
		private static int RGB_White = 0xFFFFFF;
		private static int RGB_DarkGrey = 0x1F1F1F;
		private static int RGB_Grey = 0x7F7F7F;
		private static int RGB_LightGrey = 0xC0C0C0;
		#endregion

		#region default constants

		private static int m_def_BorderColor = 0;
		private static int m_def_Image = 0;
		private static string m_def_ToolTipText = "";
		private static int m_def_Min = 0;
		private static int m_def_Max = 100;
		private static int m_def_BorderStyle = 0;
		private static int m_def_Value = 0;
		private static int m_def_BorderWidth = 0;
		private static int m_def_Sensitivity = 50;
		private static int m_def_Style = 0;
		#endregion

		#region properties

		#region private member variables

		private Color m_colorBorder;
		/// <summary>
		/// Used by SliderPaint to draw the border; the BorderColor setter replaces it and disposes
		/// the previous pen.
		/// </summary>
		private Pen m_penBorder;
		/// <summary>
		/// Current knob or dial face, loaded by StyleOrImageChanged; its unscaled size is cached in
		/// m_widthImg and m_heightImg.
		/// </summary>
		private Image m_img;
		/// <summary>
		/// Marker dot drawn over the dial face; loaded once, in the constructor.
		/// </summary>
		private Image m_imgDot1;
		#endregion


		/// <summary>
		/// Dial drag sensitivity, kept in 0..100 by its setter; a higher value needs more pointer
		/// travel per step (see DialMouseMove).
		/// </summary>
		public int m_iSensitivity = m_def_Sensitivity;

		public int m_BorderColor;

		/// <summary>
		/// 0 selects the slider and 1 the dial, matching CTLSTYLE_Slider and CTLSTYLE_Dial.
		/// </summary>
		public int m_iStyleProp;

		public int m_iImageProp;

		/// <summary>
		/// Absolute picture index handed to StrNameOfImage: the Image value plus the first index of
		/// the current style's group.
		/// </summary>
		public int m_iImg;

		public int m_widthImg;

		public int m_heightImg;

		public int m_widthImgScaled;

		public int m_heightImgScaled;

		/// <summary>
		/// Factor applied to the picture size; 1 unless AutoScale is on.
		/// </summary>
		public float m_scaleImg;

		public bool m_fAutoScale;

		public int m_iMin;

		public int m_iMax;

		public int m_iValue;

		public int m_BorderStyle;

		public int m_BorderWidth;

		public int m_hdcMem;

		/// <summary>
		/// Nonzero while a left-button drag is active; cleared on button release or when the
		/// pointer leaves the control.
		/// </summary>
		public int m_fTracking;

		/// <summary>
		/// Knob top edge in control pixels, used in vertical orientation.
		/// </summary>
		public int m_yTopImg;

		/// <summary>
		/// Knob left edge in control pixels, used in horizontal orientation.
		/// </summary>
		public int m_xLeftImg;

		/// <summary>
		/// True when the control is taller than it is wide; decides which axis the slider runs
		/// along.
		/// </summary>
		public bool m_fVerticalOrientation;

        public int m_widthCtrl;

        public int m_heightCtrl;

        /// <summary>
        /// Distance from the knob's edge to the point where it was grabbed, so the knob does not
        /// jump under the pointer.
        /// </summary>
        public int m_xMouseOffset;

        public int m_yMouseOffset;

        /// <summary>
        /// Dial reference Y; it moves only when a drag actually changes the value, so small
        /// movements add up.
        /// </summary>
        public int m_yMouseMovePrev;

        public int m_iValuePrevPaint;

        /// <summary>
        /// Raised by OnValueChanged, and only when the stored value actually changes.
        /// </summary>
        public System.EventHandler ValueChanged;

        public bool AutoScale
		{
			get
			{
				return this.m_fAutoScale;
			}
			set
			{
				this.m_fAutoScale = value;
				// Turning scaling on or off changes the knob size and therefore its position.
				this.SetTopLeftImg();
			}
		}

		public Color BorderColor
		{
			get
			{
				return this.m_colorBorder;
			}
			set
			{
				this.m_colorBorder = value;
				// The old pen is released before a new one is made for the new color.
				if (this.m_penBorder != null)
				{
					this.m_penBorder.Dispose();
				}
				this.m_penBorder = new Pen(value);
			}
		}

		public int Value
		{
			get
			{
				return this.m_iValue;
			}
			set
			{
				// Not a mouse move, so the knob position is recomputed from the new value.
				this.SetValueInternal(value, false);
			}
		}

		/// <summary>Implements the side-effects of SetValue, but without impacting on the public Value property over-ride.</summary>
		protected void SetValueInternal(int valNew, bool fByMouseMove)
		{
			// The old value is kept so ValueChanged is raised only on a real change.
			int iValue = this.m_iValue;
			// Min is applied before max, so when Minimum exceeds Maximum the result is Maximum,
			// e.g. min 10, max 5, input 7 gives 10, then 5.
			if (valNew < this.m_iMin)
			{
				valNew = this.m_iMin;
			}
			if (valNew > this.m_iMax)
			{
				valNew = this.m_iMax;
			}
			this.m_iValue = valNew;
			// A drag has already placed the knob at the pointer, so only a repaint is needed;
			// other callers get the position derived from the value.
			if (fByMouseMove)
			{
				this.Invalidate();
			}
			else
			{
				this.SetTopLeftImg();
			}
			if (iValue != this.m_iValue)
			{
				this.OnValueChanged(new EventArgs());
			}
		}

		public int Minimum
		{
			get
			{
				return this.m_iMin;
			}
			set
			{
				this.m_iMin = value;
				// The current value is pulled into range only while the range is valid; the Value
				// setter then raises ValueChanged if it moved.
				if (this.m_iMin < this.m_iMax)
				{
					if (this.m_iValue < this.m_iMin)
					{
						this.Value = this.m_iMin;
					}
					if (this.m_iValue > this.m_iMax)
					{
						this.Value = this.m_iMax;
					}
				}
				this.SetTopLeftImg();
			}
		}

		public int Maximum
		{
			get
			{
				return this.m_iMax;
			}
			set
			{
				this.m_iMax = value;
				// Same rule as Minimum: clamping is skipped while Maximum is not above Minimum.
				if (this.m_iMin < this.m_iMax)
				{
					if (this.m_iValue < this.m_iMin)
					{
						this.Value = this.m_iMin;
					}
					if (this.m_iValue > this.m_iMax)
					{
						this.Value = this.m_iMax;
					}
				}
				this.SetTopLeftImg();
			}
		}

		public int Sensitivity
		{
			get
			{
				return this.m_iSensitivity;
			}
			set
			{
				if (value < 0)
				{
					value = 0;
				}
				if (value > 100)
				{
					value = 100;
				}
				this.m_iSensitivity = value;
			}
		}

		public int Image
		{
			get
			{
				return this.m_iImageProp;
			}
			set
			{
				// Stored as given; StyleOrImageChanged clamps it to the current style's picture
				// count and loads the picture.
				this.m_iImageProp = value;
				this.StyleOrImageChanged();
			}
		}

		public int Style
		{
			get
			{
				return this.m_iStyleProp;
			}
			set
			{
				// Anything above 1 becomes the dial and anything below 0 becomes the slider.
				if (value > 1)
				{
					value = 1;
				}
				if (value < 0)
				{
					value = 0;
				}
				this.m_iStyleProp = value;
				this.StyleOrImageChanged();
			}
		}

		private Image ImageResource(string strName)
		{
			// The object stored under this name is cast to Image, so each name from StrNameOfImage
			// must hold a picture.
			return (Image)this.m_rsmgr.GetObject(strName);
		}
		#endregion

		#region private procedures

		#region assembly variables for resources

		/// <summary>
		/// Picture indices understood by StrNameOfImage; the MinValue and MaxValue entries bound
		/// the dial group (0..4) and the slider group (6..22).
		/// </summary>
		private static int IMG_MIN = 0;
		private static int IMG_DialMinValue = 0;
		private static int IMG_Dial1a = 0;
		private static int IMG_Dial1b = 1;
		private static int IMG_Dial1c = 2;
		private static int IMG_Dial1d = 3;
		private static int IMG_Dial1e = 4;
		private static int IMG_DialMaxValue = 4;
		private static int IMG_Dot1 = 5;
		private static int IMG_SliderMinValue = 6;
		private static int IMG_Ball1a = 6;
		private static int IMG_Ball1b = 7;
		private static int IMG_Ball1c = 8;
		private static int IMG_Ball1d = 9;
		private static int IMG_Ball1e = 10;
		private static int IMG_SlGrey0 = 11;
		private static int IMG_SlGrey1 = 12;
		private static int IMG_SlGrey2 = 13;
		private static int IMG_SlGrey3 = 14;
		private static int IMG_SlGrey4 = 15;
		private static int IMG_SlGrey5 = 16;
		private static int IMG_SlBlue0 = 17;
		private static int IMG_SlBlue1 = 18;
		private static int IMG_SlBlue2 = 19;
		private static int IMG_SlBlue3 = 20;
		private static int IMG_SlBlue4 = 21;
		private static int IMG_SlBlue5 = 22;
		private static int IMG_SliderMaxValue = 22;
		private static int IMG_MAX = 22;

		// bitwise operator constants
		private static int SRCPAINT = 0xEE0086;
		private static int SRCAND = 0x8800C6;

		/// <summary>
		/// Reads the named pictures from this assembly's "selvaVex.rsrc" set.
		/// </summary>
		private System.Resources.ResourceManager m_rsmgr;


		#endregion

		/// <summary>Allow IDE to properly fire up app. Created by .NET IDE; do not modify directly in source.</summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Enabled = false;
			this.Name = "Slider";
			this.ResumeLayout(false);
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			// Copying is not done, so handlers are invoked through the field as it stands.
			if (this.ValueChanged != null)
			{
				this.ValueChanged(this, e);
			}
		}

		#region events Protected, added by IDE, do not modify

		protected override void OnPaint(PaintEventArgs e)
		{
			// Any Style other than 0 is painted as a dial.
			if (this.m_iStyleProp == CTLSTYLE_Slider)
			{
				this.SliderPaint(e);
			}
			else
			{
				this.DialPaint(e);
			}
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The slider handler may clear this again if the press misses the knob; the dial
				// keeps it set.
				this.m_fTracking = 1;
			}
			if (this.m_iStyleProp == CTLSTYLE_Slider)
			{
				this.SliderMouseDown(e);
			}
			else
			{
				this.DialMouseDown(e);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.m_fTracking = 0;
			base.OnMouseLeave(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.m_iStyleProp == CTLSTYLE_Slider)
			{
				this.SliderMouseMove(e);
			}
			else
			{
				this.DialMouseMove(e);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.m_fTracking = 0;
			base.OnMouseUp(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// Cached before SetTopLeftImg, which works only from these fields.
			this.m_widthCtrl = this.ClientSize.Width;
			this.m_heightCtrl = this.ClientSize.Height;
			this.SetTopLeftImg();
			base.OnResize(e);
		}
		#endregion

		/// <summary>For dial,  and slider with left and right images</summary>
		private int Range()
		{
			// A zero span becomes 1 so callers can divide by it; a negative span is returned as
			// is.
			int result = this.m_iMax - this.m_iMin;
			if (result == 0)
			{
				result = 1;
			}
			return result;
		}

		/// <summary>For both Slider and Dial.</summary>
		private void StyleOrImageChanged()
		{
			if (this.m_iImageProp < 0)
			{
				this.m_iImageProp = 0;
			}
			// Slider Image values run 0..16 over pictures 6..22, and dial values run 0..4 over
			// pictures 0..4; e.g. slider Image 20 is clamped to 16, giving index 22, "slblue5".
			if (this.m_iStyleProp == CTLSTYLE_Slider)
			{
				if (this.m_iImageProp > 16)
				{
					this.m_iImageProp = 16;
				}
				this.m_iImg = this.m_iImageProp + IMG_Ball1a;
			}
			else
			{
				if (this.m_iImageProp > 4)
				{
					this.m_iImageProp = 4;
				}
				this.m_iImg = this.m_iImageProp + IMG_Dial1a;
			}
			string strName = this.StrNameOfImage(this.m_iImg);
			// Loads the image and its size before the position is worked out, because
			// SetTopLeftImg needs the image size; the image it replaces is released.
			if (this.m_img != null)
			{
				this.m_img.Dispose();
			}
			this.m_img = this.ImageResource(strName);
			this.m_widthImg = this.m_img.Width;
			this.m_heightImg = this.m_img.Height;
			this.SetTopLeftImg();
		}

		/// <summary>For both Slider and Dial.</summary>
		private string StrNameOfImage(int iImg)
		{
			string result;
			// Index 9 gives "ball1d"; any index outside 0..22 gives null.
			switch (iImg)
			{
			case 0:result = "dial1a";
				break;

			case 1:result = "dial1b";
				break;

			case 2:result = "dial1c";
				break;

			case 3:result = "dial1d";
				break;

			case 4:result = "dial1e";
				break;

			case 5:result = "dot1";
				break;

			case 6:result = "ball1a";
				break;

			case 7:result = "ball1b";
				break;

			case 8:result = "ball1c";
				break;

			case 9:result = "ball1d";
				break;

			case 10:result = "ball1e";
				break;

			case 11:result = "slgrey0";
				break;

			case 12:result = "slgrey1";
				break;

			case 13:result = "slgrey2";
				break;

			case 14:result = "slgrey3";
				break;

			case 15:result = "slgrey4";
				break;

			case 16:result = "slgrey5";
				break;

			case 17:result = "slblue0";
				break;

			case 18:result = "slblue1";
				break;

			case 19:result = "slblue2";
				break;

			case 20:result = "slblue3";
				break;

			case 21:result = "slblue4";
				break;

			case 22:result = "slblue5";
				break;

			default:result = null;
				break;
			}
			return result;
		}

		/// <summary>For both Slider and Dial.</summary>
		private void SetTopLeftImg()
		{
			// The scale is worked out first, as the position uses the scaled size.
			this.m_scaleImg = 1f;
			// Uses the smaller of the two ratios so the picture fits both ways, e.g. control
			// 100x60 with a 50x40 picture gives 2.0 and 1.5, so 1.5 and 75x60.
			if (this.m_fAutoScale)
			{
				this.m_scaleImg = (float)this.m_widthCtrl / this.m_widthImg;
				float scaleHeight = (float)this.m_heightCtrl / this.m_heightImg;
				if (scaleHeight < this.m_scaleImg)
				{
					this.m_scaleImg = scaleHeight;
				}
			}
			this.m_widthImgScaled = (int)(this.m_widthImg * this.m_scaleImg);
			this.m_heightImgScaled = (int)(this.m_heightImg * this.m_scaleImg);
			if (this.m_iStyleProp == CTLSTYLE_Slider)
			{
				this.m_fVerticalOrientation = this.m_widthCtrl < this.m_heightCtrl;
				// Vertical positions count down from Maximum so the top is the highest value; e.g.
				// min 0, max 100, value 25, width 200, knob 40: left = 25*160/100 = 40.
				this.m_yTopImg = ((this.m_iMax - this.m_iValue) * (this.m_heightCtrl - this.m_heightImgScaled)) / (this.Range());
				this.m_xLeftImg = ((this.m_iValue - this.m_iMin) * (this.m_widthCtrl - this.m_widthImgScaled)) / (this.Range());
			}
			this.Invalidate();
		}

		#region Slider procedures

		private void SliderPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			int center;
			SolidBrush solidBrush = new SolidBrush(this.BackColor);
			// The single border is drawn one pixel smaller so its right and bottom edges land
			// inside the client area.
			if (this.BorderStyle == BorderStyle.Fixed3D)
			{
				graphics.DrawRectangle(this.m_penBorder, 0, 0, this.m_widthCtrl, this.m_heightCtrl);
			}
			else
			{
				if (this.BorderStyle == BorderStyle.FixedSingle)
				{
					graphics.DrawRectangle(this.m_penBorder, 0, 0, this.m_widthCtrl - 1, this.m_heightCtrl - 1);
				}
			}
			int top;
			int width;
			int left;
			if (this.m_fVerticalOrientation)
			{
				// The groove runs through the middle of the knob: a black line with a white line
				// beside it, and background filled on both sides.
				top = 0;
				int bottom = this.m_heightCtrl;
				center = this.m_widthImgScaled / 2;
				graphics.FillRectangle(solidBrush, 0, top, center - 1, bottom - top);
				graphics.FillRectangle(solidBrush, center + 2, top, this.m_widthCtrl - center, bottom - top);
				graphics.DrawLine(Pens.Black, center, 0, center, this.m_heightCtrl);
				graphics.DrawLine(Pens.White, center + 1, 0, center + 1, this.m_heightCtrl);
				if (this.m_img != null)
				{
					graphics.DrawImage(this.m_img, 0, this.m_yTopImg, this.m_widthImgScaled, this.m_heightImgScaled);
				}
			}
			else
			{
				left = 0;
				width = this.m_widthCtrl;
				center = this.m_heightImgScaled / 2;
				graphics.FillRectangle(solidBrush, left, 0, width, center - 1);
				graphics.FillRectangle(solidBrush, left, center + 2, width, this.m_heightCtrl);
				graphics.DrawLine(Pens.Black, 0, center, this.m_widthCtrl, center);
				graphics.DrawLine(Pens.White, 0, center + 1, this.m_widthCtrl, center + 1);
				if (this.m_img != null)
				{
					graphics.DrawImage(this.m_img, this.m_xLeftImg, 0, this.m_widthImgScaled, this.m_heightImgScaled);
				}
			}
			solidBrush.Dispose();
		}

		private void SliderMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (this.m_fVerticalOrientation)
				{
					// Only the slide axis is tested, so a press anywhere across the knob's span on
					// that axis starts a drag.
					this.m_fTracking = (e.Y >= this.m_yTopImg && e.Y <= this.m_yTopImg + this.m_heightImgScaled) ? 1 : 0;
					if (this.m_fTracking != 0)
					{
						this.m_yMouseOffset = e.Y - this.m_yTopImg;
					}
				}
				else
				{
					this.m_fTracking = (e.X >= this.m_xLeftImg && e.X <= this.m_xLeftImg + this.m_widthImgScaled) ? 1 : 0;
					if (this.m_fTracking != 0)
					{
						this.m_xMouseOffset = e.X - this.m_xLeftImg;
					}
				}
			}
		}

		private void SliderMouseMove(MouseEventArgs e)
		{
			int xLeft;
			int yTop;
			int valuePrev, valueNew;
			valuePrev = this.m_iValue;
			if (e.Button == MouseButtons.Left)
			{
				if (this.m_fTracking != 0)
				{
					if (this.m_fVerticalOrientation)
					{
						yTop = e.Y - this.m_yMouseOffset;
						// The knob is kept within its travel, from 0 to the control size minus the
						// knob size.
						if (yTop < 0)
						{
							yTop = 0;
						}
						if (yTop > this.m_heightCtrl - this.m_heightImgScaled)
						{
							yTop = this.m_heightCtrl - this.m_heightImgScaled;
						}
						// NOTE: for vertical sliders, 0 is at the bottom, so we need to flip this value. ie m_iMax - foo
						valueNew = this.m_iMax - this.Range() * yTop / (this.m_heightCtrl - this.m_heightImgScaled);
						this.m_yTopImg = yTop;
					}
					else
					{
						xLeft = e.X - this.m_xMouseOffset;
						if (xLeft < 0)
						{
							xLeft = 0;
						}
						if (xLeft > this.m_widthCtrl - this.m_widthImgScaled)
						{
							xLeft = this.m_widthCtrl - this.m_widthImgScaled;
						}
						// Multiplying before dividing keeps precision; e.g. width 200, knob 40,
						// range 0..100, knob left 80 gives 100*80/160 = 50.
						valueNew = this.m_iMin + this.Range() * xLeft / (this.m_widthCtrl - this.m_widthImgScaled);
						this.m_xLeftImg = xLeft;
					}
					// The knob stays where the pointer put it, so the value is set without
					// recomputing its position.
					this.SetValueInternal(valueNew, true);
					if (m_iValue != valuePrev)
					{
						ScrollEventType type;
						if (this.m_iValue > valuePrev)
						{
							type = ScrollEventType.SmallIncrement;
						}
						else
						{
							type = ScrollEventType.SmallDecrement;
						}
						// Scroll is raised only when the value moves, with the old and new values
						// and the direction of the step.
						this.OnScroll(new ScrollEventArgs(type, valuePrev, this.m_iValue));
					}
				}
			}
		}
		#endregion

		#region Dial procedures

		private void DialPaint(PaintEventArgs e)
		{
			int y, x;
			double angle;
			Graphics graphics = e.Graphics;
			// The previous-value marker is set a full range above Maximum on every paint, so the 3%
			// skip test that follows never skips, whatever the sign of the range.
			this.m_iValuePrevPaint = this.m_iMax + this.Range();
			// With no valid range the dial is not drawn at all.
			if (this.m_iMax <= this.m_iMin)
			{
				return;
			}

			if ((this.m_iValuePrevPaint - this.m_iValue) / (this.m_iMax - this.m_iMin) < 0.03)
			{
				return;
			}
			this.m_iValuePrevPaint = this.m_iValue;
			y = 0;
			x = y;
			// With scaling on, the face is moved in by the smaller of the two side margins on both
			// axes.
			if (this.m_fAutoScale)
			{
				x = (this.m_widthCtrl - this.m_widthImgScaled) / 2;
				y = (this.m_heightCtrl - this.m_heightImgScaled) / 2;
				if (x < y)
				{
					y = x;
				}
				x = y;
			}
			if (this.m_img != null)
			{
				graphics.DrawImage(this.m_img, x, y, this.m_widthImgScaled, this.m_heightImgScaled);
			}
			// The midpoint value puts the dot straight up (angle 0); Maximum gives -150 degrees
			// (lower right) and Minimum +150 (lower left), a 300 degree sweep.
			angle = (this.m_iMax + this.m_iMin) / 2 - this.m_iValue;
			// The dot circles at 40% of the scaled face width from the face's center.
			int radius = (int)(0.4 * this.m_widthImgScaled);
			if (this.Range() >= 1)
			{
				angle = angle * 3.14159 / (0.6 * this.Range());
			}
			x = (int)(this.m_widthImgScaled / 2 - radius * Math.Sin(angle) - 1.0);
			y = (int)(this.m_heightImgScaled / 2 - radius * Math.Cos(angle) - 1.0);
			if (this.m_imgDot1 != null)
			{
				graphics.DrawImage(this.m_imgDot1, x, y);
			}
		}

		private void DialMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Start point for the vertical drag that changes a dial's value.
				this.m_yMouseMovePrev = e.Y;
			}
		}

		private void DialMouseMove(MouseEventArgs e)
		{
			int valuePrev;
			int valueNew;
			double divisor;
			if (e.Button == MouseButtons.Left && this.m_fTracking != 0 && this.m_yMouseMovePrev != e.Y)
			{
				valuePrev = this.m_iValue;
				// Sensitivity 50 gives divisor 3.5; with value 50, moving up 7 pixels gives 50 +
				// (7 + 1.75)/3.5 = 52.5, truncated to 52.
				divisor = 1.0 + 0.05 * this.m_iSensitivity;
				valueNew = (int)(this.m_iValue + (this.m_yMouseMovePrev - e.Y + 0.5 * divisor) / divisor);
				this.SetValueInternal(valueNew, true);
				if (this.m_iValue != valuePrev)
				{
					this.m_yMouseMovePrev = e.Y;
				}
			}
		}

		#endregion
		#endregion

		#region constructors

		public Slider()
		{
			// This call is required by the Windows.Forms Form Designer.
			
			try
			{
				this.InitializeComponent();
				try {
					// If the resource set cannot be opened the error is swallowed here, and the
					// picture loads below then fail.
					this.m_rsmgr = new ResourceManager("selvaVex.rsrc", Assembly.GetExecutingAssembly());
				}	
				catch (Exception)
				{}
				this.m_img = null;
				this.m_imgDot1 = null;
				this.m_iSensitivity = m_def_Sensitivity;
				this.m_iStyleProp = m_def_Style;
				this.m_iMin = m_def_Min;
				this.m_iMax = m_def_Max;
				this.m_iValue = m_def_Value;
				// Needs m_rsmgr, so it must follow the resource manager's creation.
				this.m_imgDot1 = this.ImageResource(StrNameOfImage(IMG_Dot1));
				// InitializeComponent leaves the control disabled; it is enabled only once its
				// resources are in place.
				this.Enabled = true;
				// Creates the pen SliderPaint needs for its border.
				this.BorderColor = Color.DarkGray;
				// Setting Image loads the default picture, whose number the field keeps.
				this.Image = m_def_Image;
			}
			catch
			{
				// On any failure the base control is released and the exception passed on to the
				// caller.
				base.Dispose(true);
				throw;
			}
		}
		#endregion


		#region ActiveX Automation procedures

		#region to allow for propert clean-up

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				try
				{
					// The pen and both pictures are owned by this control and released here.
					this.DisposeComponents();
					this.m_penBorder.Dispose();
					this.m_img.Dispose();
					if (this.m_imgDot1 != null)
					{
						this.m_imgDot1.Dispose();
					}
				}
				finally
				{
					// Runs even if releasing one of the resources above throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Runs once before the class is first used and gives each constant the value its
		/// declaration already has, so both places must change together.
		/// </summary>
		static Slider()
		{
			IMG_SliderMaxValue = 22;
			IMG_SlBlue5 = 22;
			IMG_SlBlue4 = 21;
			IMG_SlBlue3 = 20;
			IMG_SlBlue2 = 19;
			IMG_SlBlue1 = 18;
			IMG_SlBlue0 = 17;
			IMG_SlGrey5 = 16;
			IMG_SlGrey4 = 15;
			IMG_SlGrey3 = 14;
			IMG_SlGrey2 = 13;
			IMG_SlGrey1 = 12;
			IMG_SlGrey0 = 11;
			IMG_Ball1e = 10;
			IMG_Ball1d = 9;
			IMG_Ball1c = 8;
			IMG_Ball1b = 7;
			IMG_Ball1a = 6;
			IMG_SliderMinValue = 6;
			IMG_Dot1 = 5;
			IMG_DialMaxValue = 4;
			IMG_Dial1e = 4;
			IMG_Dial1d = 3;
			IMG_Dial1c = 2;
			IMG_Dial1b = 1;
			IMG_Dial1a = 0;
			IMG_DialMinValue = 0;
			IMG_MIN = 0;
			SRCPAINT = 15597702;
			SRCAND = 8913094;
			m_def_Sensitivity = 50;
			m_def_BorderWidth = 0;
			m_def_Value = 0;
			m_def_BorderStyle = 0;
			m_def_Max = 100;
			m_def_Min = 0;
			m_def_Image = 0;
			m_def_BorderColor = 0;
			RGB_LightGrey = 0xC0C0C0;
			RGB_Grey = 0x7F7F7F;
			RGB_DarkGrey = 0x1F1F1F;
			RGB_White = 0xFFFFFF;
			RGB_Black = 0;
			CTLSTYLE_Dial = 1;
			CTLSTYLE_Slider = 0;
			Err_InvalidPropertyValue = 380;
			m_def_ToolTipText = "";
			m_def_Style = 0;
			IMG_MAX = 22;
		}
	}
}

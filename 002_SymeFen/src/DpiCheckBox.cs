/*
 * When disabled, paints the text again over the base rendering in DpiHelper.DisabledForeColor,
 * shifted right by a DPI-scaled offset; dpiScale is the screen's horizontal DPI divided by 96,
 * read once at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

[ToolboxBitmap(typeof(CheckBox))]
	public class DpiCheckBox : CheckBox
	{
		private double dpiScale;

		public DpiCheckBox()
		{
			Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
			this.dpiScale = graphics.DpiX / 96.0;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!base.Enabled)
			{
				Graphics graphics = e.Graphics;
				Rectangle clientRectangle = base.ClientRectangle;
				TextFormatFlags textFormatFlags = TextFormatFlags.Default;
				if (base.TextAlign == ContentAlignment.TopRight)
				{
					textFormatFlags = TextFormatFlags.Right;
				}
				// At 144 DPI dpiScale is 1.5, so X moves 24 and then back one to 23; at 96 DPI it
				// moves exactly 16.
				clientRectangle.X += (int)(16.0 * this.dpiScale);
				if (this.dpiScale != 1.0)
				{
					clientRectangle.X--;
				}
				clientRectangle.Y++;
				TextRenderer.DrawText(graphics, this.Text, this.Font, clientRectangle, DpiHelper.DisabledForeColor, textFormatFlags);
			}
		}
	}

/*
 * Radio button that draws its own text when disabled, in the helper's disabled colour, shifted
 * right past the check glyph by an amount scaled to screen DPI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

[ToolboxBitmap(typeof(RadioButton))]
public class DpiRadioButton : RadioButton
{
	private double dpiScale;
	public DpiRadioButton()
	{
		// The scale is read once from the screen DC at construction, where 96 DPI gives 1.0.
		Graphics g = Graphics.FromHwnd(IntPtr.Zero);
		this.dpiScale = (double)g.DpiX / 96;
	}

	protected override void OnPaint(PaintEventArgs paintEventArgs_0)
	{
		base.OnPaint(paintEventArgs_0);
		if (!this.Enabled)
		{
			Graphics graphics = paintEventArgs_0.Graphics;
			Rectangle clientRectangle = this.ClientRectangle;
			TextFormatFlags textFormatFlags = TextFormatFlags.Default;
			if (this.TextAlign == ContentAlignment.TopRight)
			{
				textFormatFlags = TextFormatFlags.Right;
			}

			// The offset is 16 px at 96 DPI. At 144 DPI it is 24, less 1, so 23.
			clientRectangle.X += (int)(16 * dpiScale);
			if(dpiScale != 1)
			{
				clientRectangle.X -= 1;
			}
			clientRectangle.Y += 2;

            TextRenderer.DrawText(graphics, this.Text, this.Font, clientRectangle, DpiHelper.DisabledForeColor,textFormatFlags);
		}
	}
}

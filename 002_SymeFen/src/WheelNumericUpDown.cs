/*
 * Gives NumericUpDown a mouse wheel that moves the value by exactly one Increment per wheel event,
 * and a setter that clamps values instead of rejecting them when they are out of range.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// 转场时长选择框属性类
/// </summary>
[System.Drawing.ToolboxBitmap(typeof(NumericUpDown))]
public class WheelNumericUpDown : NumericUpDown
{
    protected override void OnMouseWheel(MouseEventArgs mouseEventArgs_0)
    {
        HandledMouseEventArgs xhandledMouseEventArgs = mouseEventArgs_0 as HandledMouseEventArgs;
        if (xhandledMouseEventArgs != null)
        {
            xhandledMouseEventArgs.Handled = true;
        }
        if (mouseEventArgs_0.Delta > 0)
        {
            // Steps up only while a full Increment of room remains, e.g. with max 9.9, step 0.1
            // and value 9.85, the value stays put.
            if (this.ReadValue() <= base.Maximum - base.Increment)
            {
                this.WriteValue(Math.Min(this.ReadValue() + base.Increment, base.Maximum));
                return;
            }
        }
        else if (this.ReadValue() > base.Minimum)
        {
            this.WriteValue(Math.Max(this.ReadValue() - base.Increment, base.Minimum));
        }
    }
	[System.Runtime.CompilerServices.SpecialName]
	public decimal ReadValue()
	{
		return base.Value;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public void WriteValue(decimal value)
	{
		// Clamping first keeps the Value setter from throwing on values outside Minimum and
		// Maximum.
		value = Math.Max(base.Minimum, value);
		value = Math.Min(base.Maximum, value);
		base.Value = value;
	}
}

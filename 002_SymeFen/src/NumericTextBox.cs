/*
 * Limits keystrokes in a TextBox to digits and control keys, plus one optional dot and an optional
 * leading minus. The box can also restore the last non-blank text when it is left empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 带提示的文本框；设置了小数、负数或必填规则后只能输入数字
/// </summary>
[ToolboxBitmap(typeof(TextBox))]
public class NumericTextBox : TextBox
{
    /// <summary>
    /// Any of the three rule setters turns this on, even when called with false, so
    /// SetRequired(false) still restricts input to digits.
    /// </summary>
    private bool numeric;
    private bool allowDecimal = true;
    private bool allowNegative;
    private bool required;
    /// <summary>
    /// Starts at "0", so a required box that is left blank before any text was typed becomes "0".
    /// </summary>
    private string lastValue = "0";
    private ToolTip hintTip = new ToolTip();

    public void SetAllowDecimal(bool value)
    {
        numeric = true;
        allowDecimal = value;
    }

    public void SetAllowNegative(bool value)
    {
        numeric = true;
        allowNegative = value;
    }

    /// <summary>
    /// 不能为空：离开时为空则恢复上一个值
    /// </summary>
    public void SetRequired(bool value)
    {
        numeric = true;
        required = value;
    }

    /// <summary>
    /// 提示文字，鼠标停留时显示
    /// </summary>
    public void SetHint(string text)
    {
        hintTip.SetToolTip(this, text);
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        if (!numeric)
        {
            return;
        }
        char c = e.KeyChar;
        bool valid = char.IsDigit(c) || char.IsControl(c)
            || (allowDecimal && c == '.' && !Text.Contains("."))
            || (allowNegative && c == '-' && SelectionStart == 0 && !Text.Contains("-"));
        e.Handled = !valid;
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        if (Text.Trim().Length != 0)
        {
            lastValue = Text;
        }
    }

    protected override void OnLeave(EventArgs e)
    {
        if (required && Text.Trim().Length == 0)
        {
            Text = lastValue;
        }
        base.OnLeave(e);
    }
}

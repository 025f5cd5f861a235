/*
 * A Label that ignores the form's automatic scaling until EnableDpiScaling(true) is called. Only
 * then does ScaleControl pass the scale factor on to the base.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 文字标签，EnableDpiScaling(true) 时随窗体按 DPI 缩放
/// </summary>
[ToolboxBitmap(typeof(Label))]
public class TextLabel : Label
{
    private bool dpiScaling;

    public void EnableDpiScaling(bool value)
    {
        dpiScaling = value;
    }

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
        if (dpiScaling)
        {
            base.ScaleControl(factor, specified);
        }
    }
}

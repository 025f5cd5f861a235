using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 屏幕 DPI 缩放相关
/// </summary>
public static class DpiHelper
{
    /// <summary>
    /// 禁用控件的文字颜色
    /// </summary>
    public static Color DisabledForeColor = SystemColors.GrayText;

    /// <summary>
    /// 屏幕 DPI 与 96 的比例，例如 144 DPI 为 1.5
    /// </summary>
    private static float GetDpiScale()
    {
        using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
        {
            return graphics.DpiX / 96f;
        }
    }

    /// <summary>
    /// 按屏幕 DPI 缩放控件的大小和位置
    /// </summary>
    public static void ScaleControl(Control control)
    {
        float scale = GetDpiScale();
        if (scale != 1f)
        {
            control.Scale(new SizeF(scale, scale));
        }
    }
}

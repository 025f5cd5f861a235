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
    /// 屏幕 DPI 是否不为 96（窗体需按内容重新计算高度）
    /// </summary>
    public static bool IsScaled()
    {
        return GetDpiScale() != 1f;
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

    /// <summary>
    /// 按屏幕 DPI 缩放的像素值
    /// </summary>
    public static int Scale(int value)
    {
        return (int)Math.Round(value * GetDpiScale());
    }

    /// <summary>
    /// 把控件与其标签在垂直方向上对齐，水平方向放在标签右边 offset 处
    /// </summary>
    public static void AlignToLabel(Control control, Control label, int offset)
    {
        control.Left = label.Right + offset;
        control.Top = label.Top + (label.Height - control.Height) / 2;
    }

    /// <summary>
    /// 屏幕工作区宽度
    /// </summary>
    public static int GetScreenWidth()
    {
        return Screen.PrimaryScreen.WorkingArea.Width;
    }

    public static int GetScreenHeight()
    {
        return Screen.PrimaryScreen.WorkingArea.Height;
    }

    /// <summary>
    /// 屏幕工作区宽高比
    /// </summary>
    public static double GetScreenRatio()
    {
        return GetScreenWidth() * 1.0 / GetScreenHeight();
    }

    /// <summary>
    /// 文字的显示宽度（像素）
    /// </summary>
    public static int GetTextWidth(string text, Font font)
    {
        return TextRenderer.MeasureText(text, font).Width;
    }

    public static int GetTextHeight(string text, Font font)
    {
        return TextRenderer.MeasureText(text, font).Height;
    }

    /// <summary>
    /// 随机颜色
    /// </summary>
    public static Color NewColor()
    {
        Random random = new Random(Guid.NewGuid().GetHashCode());
        return Color.FromArgb(random.Next(256), random.Next(256), random.Next(256));
    }

    /// <summary>
    /// 程序图标
    /// </summary>
    public static Image GetApplicationIcon()
    {
        return ImageResources.GetAppLogo();
    }
}

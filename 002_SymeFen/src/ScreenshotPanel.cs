/*
 * A panel that paints its assigned image stretched over the whole client area as its background,
 * so a point on the panel scales directly to a pixel of the image. Setting Image only stores the
 * reference and invalidates the panel; the drawing happens in OnPaintBackground on the next paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 截图面板：把视频截图拉伸铺满整个面板，面板坐标乘比例即为视频像素；可放选区框
/// </summary>
[ToolboxBitmap(typeof(PictureBox))]
public class ScreenshotPanel : Panel, ISupportInitialize
{
    private Image image;

    public ScreenshotPanel()
    {
        // 不开 OptimizedDoubleBuffer：Mono 下面板与截图同为 640x360 时双缓冲的内容整块不显示
        base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
    }

    /// <summary>
    /// 显示的截图，旧图由调用方负责释放
    /// </summary>
    public Image Image
    {
        get
        {
            return this.image;
        }
        set
        {
            this.image = value;
            // Passing true also invalidates child controls placed on the panel, so anything drawn
            // over the image repaints along with it.
            base.Invalidate(true);
        }
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        base.OnPaintBackground(e);
        if (this.image != null)
        {
            // Drawing into ClientRectangle stretches the image to the panel's size without keeping
            // its aspect ratio; with no image only the normal background is painted.
            e.Graphics.DrawImage(this.image, base.ClientRectangle);
        }
    }

    /// <summary>
    /// 设计器代码会调用 BeginInit/EndInit，无需处理
    /// </summary>
    void ISupportInitialize.BeginInit()
    {
    }

    void ISupportInitialize.EndInit()
    {
    }
}

/*
 * Transparent crop frame inside a parent panel. A left press hit-tests the edges and corners; each
 * mouse move then builds new bounds from the press point and the bounds saved at press time,
 * moving or resizing the box. Bounds are clamped to the parent's client area with a minimum side
 * of 8 pixels, and a positive ratio keeps height/width fixed. Painting draws the border, an
 * optional dashed inner border, eight grip squares and centered text. The hover cursor follows the
 * edge under the mouse, while the body cursor set from outside is remembered.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// 选区框：放在截图面板里，可拖动位置、拖边角改大小，可锁定高宽比
/// </summary>
[ToolboxBitmap(typeof(Panel))]
public class CropBoxControl : Control
{
    /// <summary>
    /// 边角拖动的感应宽度
    /// </summary>
    private const int GripSize = 6;

    /// <summary>
    /// 最小边长
    /// </summary>
    private const int MinSize = 8;

    private Color innerBorderColor = Color.Empty;

    /// <summary>
    /// 锁定的高宽比（高/宽），0 表示不锁定
    /// </summary>
    private double ratio;

    private bool dragging;
    private bool dragLeft;
    private bool dragTop;
    private bool dragRight;
    private bool dragBottom;
    private Point dragStart;
    private Rectangle startBounds;

    /// <summary>
    /// 框内（移动）时的光标，即设计器设的 Cursor
    /// </summary>
    private Cursor bodyCursor = Cursors.SizeAll;
    /// <summary>
    /// Set while ShowCursor assigns a resize cursor, so OnCursorChanged does not take it as a new
    /// body cursor.
    /// </summary>
    private bool changingCursor;

    public CropBoxControl()
    {
        // 与 ScreenshotPanel 一样不开双缓冲（Mono 下会整块不显示）
        base.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        base.BackColor = Color.Transparent;
    }

    /// <summary>
    /// 设置内框线颜色，Color.Empty 不画内框
    /// </summary>
    public void SetInnerBorder(Color color)
    {
        this.innerBorderColor = color;
        base.Invalidate();
    }

    /// <summary>
    /// 锁定高宽比（高/宽，如 0.75、1），0 为自由；设置后立即按比例调整大小
    /// </summary>
    public void SetRadius(double ratio)
    {
        // Zero or a negative value unlocks the ratio.
        this.ratio = (ratio > 0.0) ? ratio : 0.0;
        if (this.ratio > 0.0 && base.Parent != null)
        {
            // 保持左上角和宽度，高度按比例；放不下时再按高度缩宽度
            Size area = base.Parent.ClientSize;
            // E.g. a 400×300 parent, a box at (100,200) that is 200 wide, and ratio 0.75: width
            // stays 200, height 150 exceeds the 100 free rows, so height becomes 100 and width
            // 133.
            int width = Math.Min(base.Width, area.Width - base.Left);
            int height = (int)Math.Round(width * this.ratio);
            if (height > area.Height - base.Top)
            {
                height = area.Height - base.Top;
                width = (int)Math.Round(height / this.ratio);
            }
            // The 8-pixel minimum is applied after the ratio, so a very small box no longer keeps
            // the ratio exactly.
            base.SetBounds(base.Left, base.Top, Math.Max(width, MinSize), Math.Max(height, MinSize));
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Graphics graphics = e.Graphics;
        // Width-1 and Height-1 keep the 1-pixel pen inside the client area.
        Rectangle bounds = new Rectangle(0, 0, base.Width - 1, base.Height - 1);
        using (Pen pen = new Pen(this.ForeColor))
        {
            graphics.DrawRectangle(pen, bounds);
        }
        // The inner border is inset by 2 pixels, so it is skipped when either side is 4 pixels or
        // less.
        if (!this.innerBorderColor.IsEmpty && base.Width > 4 && base.Height > 4)
        {
            using (Pen pen = new Pen(this.innerBorderColor))
            {
                pen.DashStyle = DashStyle.Dash;
                graphics.DrawRectangle(pen, Rectangle.Inflate(bounds, -2, -2));
            }
        }
        // 四角和四边中点画小方块，提示可拖动改大小
        using (SolidBrush brush = new SolidBrush(this.ForeColor))
        {
            // xs and ys give the start, middle and end positions of a 4-pixel square; the 3×3 grid
            // minus its centre gives the eight grips.
            int[] xs = new int[] { 0, (base.Width - 4) / 2, base.Width - 4 };
            int[] ys = new int[] { 0, (base.Height - 4) / 2, base.Height - 4 };
            foreach (int x in xs)
            {
                foreach (int y in ys)
                {
                    if (x != xs[1] || y != ys[1])
                    {
                        graphics.FillRectangle(brush, x, y, 4, 4);
                    }
                }
            }
        }
        TextRenderer.DrawText(graphics, this.Text, this.Font, base.ClientRectangle, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        base.Invalidate();
    }

    protected override void OnForeColorChanged(EventArgs e)
    {
        base.OnForeColorChanged(e);
        base.Invalidate();
    }

    protected override void OnCursorChanged(EventArgs e)
    {
        if (!this.changingCursor)
        {
            // Only cursor changes made from outside are stored as the body cursor.
            this.bodyCursor = this.Cursor;
        }
        base.OnCursorChanged(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (e.Button != MouseButtons.Left || base.Parent == null)
        {
            return;
        }
        // The grip flags are fixed at press time and decide, for the whole drag, whether it moves
        // or resizes the box.
        this.HitTest(e.Location, out this.dragLeft, out this.dragTop, out this.dragRight, out this.dragBottom);
        // Positions are taken in parent coordinates from the screen mouse position, because the
        // control moves during the drag and its own coordinates would shift under the mouse.
        this.dragStart = base.Parent.PointToClient(Control.MousePosition);
        this.startBounds = base.Bounds;
        this.dragging = true;
        base.Capture = true;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (!this.dragging)
        {
            bool left, top, right, bottom;
            this.HitTest(e.Location, out left, out top, out right, out bottom);
            this.ShowCursor(left, top, right, bottom);
            return;
        }
        Point point = base.Parent.PointToClient(Control.MousePosition);
        int dx = point.X - this.dragStart.X;
        int dy = point.Y - this.dragStart.Y;
        Rectangle bounds;
        if (!this.dragLeft && !this.dragTop && !this.dragRight && !this.dragBottom)
        {
            bounds = this.MoveBounds(dx, dy);
        }
        else
        {
            bounds = this.ResizeBounds(dx, dy);
        }
        // Bounds are set only when they changed; the parent's immediate Update repaints the area
        // the box has left while the drag is still going.
        if (bounds != base.Bounds)
        {
            base.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            base.Parent.Update();
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (e.Button == MouseButtons.Left)
        {
            this.dragging = false;
            base.Capture = false;
        }
    }

    /// <summary>
    /// 判断鼠标在哪条边或哪个角上，都不在即为框内
    /// </summary>
    private void HitTest(Point point, out bool left, out bool top, out bool right, out bool bottom)
    {
        // The grip is 6 pixels but shrinks to a third of the shorter side, never below 2; e.g. a
        // 12×9 box gets 3.
        int grip = Math.Min(GripSize, Math.Max(2, Math.Min(base.Width, base.Height) / 3));
        left = point.X < grip;
        right = point.X >= base.Width - grip;
        top = point.Y < grip;
        bottom = point.Y >= base.Height - grip;
    }

    private void ShowCursor(bool left, bool top, bool right, bool bottom)
    {
        Cursor cursor = this.bodyCursor;
        // Diagonals are checked before single edges, so a corner shows a diagonal arrow.
        if ((left && top) || (right && bottom))
        {
            cursor = Cursors.SizeNWSE;
        }
        else if ((right && top) || (left && bottom))
        {
            cursor = Cursors.SizeNESW;
        }
        else if (left || right)
        {
            cursor = Cursors.SizeWE;
        }
        else if (top || bottom)
        {
            cursor = Cursors.SizeNS;
        }
        if (this.Cursor != cursor)
        {
            this.changingCursor = true;
            this.Cursor = cursor;
            this.changingCursor = false;
        }
    }

    /// <summary>
    /// 移动：大小不变，限制在面板内
    /// </summary>
    private Rectangle MoveBounds(int dx, int dy)
    {
        Size area = base.Parent.ClientSize;
        // Clamped so the whole box stays inside the parent; if the box is larger than the parent,
        // the outer Max pins it at 0.
        int x = Math.Max(0, Math.Min(this.startBounds.X + dx, area.Width - this.startBounds.Width));
        int y = Math.Max(0, Math.Min(this.startBounds.Y + dy, area.Height - this.startBounds.Height));
        return new Rectangle(x, y, this.startBounds.Width, this.startBounds.Height);
    }

    /// <summary>
    /// 改大小：拖动的边跟着鼠标，对边不动；锁定比例时另一方向随之变化
    /// </summary>
    private Rectangle ResizeBounds(int dx, int dy)
    {
        Size area = base.Parent.ClientSize;
        Rectangle start = this.startBounds;
        int left = start.Left;
        int top = start.Top;
        int right = start.Right;
        int bottom = start.Bottom;
        if (this.dragLeft)
        {
            // Each dragged edge follows the mouse but stays inside the parent and at least MinSize
            // from the opposite edge.
            left = Math.Max(0, Math.Min(start.Left + dx, start.Right - MinSize));
        }
        if (this.dragRight)
        {
            right = Math.Min(area.Width, Math.Max(start.Right + dx, start.Left + MinSize));
        }
        if (this.dragTop)
        {
            top = Math.Max(0, Math.Min(start.Top + dy, start.Bottom - MinSize));
        }
        if (this.dragBottom)
        {
            bottom = Math.Min(area.Height, Math.Max(start.Bottom + dy, start.Top + MinSize));
        }
        int width = right - left;
        int height = bottom - top;
        if (this.ratio <= 0.0)
        {
            return new Rectangle(left, top, width, height);
        }
        bool horizontal = this.dragLeft || this.dragRight;
        bool vertical = this.dragTop || this.dragBottom;
        // With a locked ratio, width is the driving value: a corner drag takes the larger of width
        // and height/ratio, a top or bottom drag derives width from height, and a left or right
        // drag keeps the mouse width.
        double exactWidth = width;
        if (horizontal && vertical)
        {
            exactWidth = Math.Max(width, height / this.ratio);
        }
        else if (vertical)
        {
            exactWidth = height / this.ratio;
        }
        // 只拖左右边时上边不动，只拖上下边时左边不动；拖角时对角不动
        double maxWidth = this.dragLeft ? start.Right : area.Width - start.Left;
        double maxHeight = this.dragTop ? start.Bottom : area.Height - start.Top;
        // Width is capped by the room on the anchored side in both directions, then raised so
        // neither side falls below 8; e.g. ratio 0.5, a 100×50 box at (0,0) in a 300×120 area,
        // bottom-right corner dragged by (+50,+100): width 150, height 120, exact width
        // max(150,240)=240, cap min(300,240)=240, result 240×120.
        exactWidth = Math.Min(exactWidth, Math.Min(maxWidth, maxHeight / this.ratio));
        exactWidth = Math.Max(exactWidth, Math.Max(MinSize, MinSize / this.ratio));
        width = (int)Math.Round(exactWidth);
        height = (int)Math.Round(exactWidth * this.ratio);
        // When the left or top edge is dragged, that edge is recomputed from the fixed opposite
        // edge, so the anchor stays put after rounding.
        left = this.dragLeft ? start.Right - width : start.Left;
        top = this.dragTop ? start.Bottom - height : start.Top;
        return new Rectangle(left, top, width, height);
    }
}

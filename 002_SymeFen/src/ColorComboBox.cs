/*
 * Owner-drawn drop-down list of named colors taken from KnownColor, skipping system colors,
 * Transparent and LightGray, with an optional random entry first. The items are Color values:
 * OnFormat turns them into names for the item text and for keyboard search, and OnDrawItem paints
 * a swatch next to the name. SetSelectedColor finds an item by name, then by opaque ARGB. A color
 * with no matching item is kept in unlistedColor, so GetSelectedColor can return it unchanged.
 * Each time the list is refilled, the drop-down width is recalculated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 颜色下拉框：列出 ffmpeg 认得的命名颜色，每项画色块和名称
/// </summary>
[ToolboxBitmap(typeof(ComboBox))]
public class ColorComboBox : ComboBox
{
    /// <summary>
    /// 随机颜色项的名称，Effect 生成命令时遇到它会换成随机颜色
    /// </summary>
    private const string RandomColorName = "随机";

    /// <summary>
    /// When true, FillItems puts the random entry first; the constructor fills the list with it
    /// false.
    /// </summary>
    private bool useKnownColors;

    /// <summary>
    /// 没有对应项时记下的颜色，原样返回
    /// </summary>
    private Color unlistedColor = Color.Empty;

    public ColorComboBox()
    {
        // Owner drawing with a fixed item height is what makes OnDrawItem run, and DropDownList
        // rules out free text, so the selection is always an item or nothing.
        base.DrawMode = DrawMode.OwnerDrawFixed;
        base.DropDownStyle = ComboBoxStyle.DropDownList;
        base.FormattingEnabled = true;
        this.FillItems();
    }

    /// <summary>
    /// 取选中的颜色，其 Name 存入设置并写进 ffmpeg 滤镜
    /// </summary>
    public Color GetSelectedColor()
    {
        if (base.SelectedIndex < 0)
        {
            // With nothing selected, this returns the remembered unlisted color, which is
            // Color.Empty before any SetSelectedColor or after a match.
            return this.unlistedColor;
        }
        return (Color)base.SelectedItem;
    }

    /// <summary>
    /// 按名称（不分大小写）选中颜色，名称对不上时按 ARGB 找；都找不到则不选任何项，GetSelectedColor 原样返回该颜色
    /// </summary>
    public void SetSelectedColor(Color color)
    {
        int index = this.FindColor(color);
        // Clearing unlistedColor on a match stops a stale color from coming back if the selection
        // later becomes -1.
        this.unlistedColor = (index < 0) ? color : Color.Empty;
        base.SelectedIndex = index;
    }

    /// <summary>
    /// 为 true 时列表开头多一项“随机”（只有特效窗体用，Effect 会把它换成随机颜色）
    /// </summary>
    public void SetUseKnownColors(bool value)
    {
        if (this.useKnownColors == value)
        {
            return;
        }
        // The color is read before refilling, because Items.Clear drops the selection, and it is
        // reselected afterwards; if no item matches it then, it is kept as unlisted.
        Color selected = this.GetSelectedColor();
        this.useKnownColors = value;
        this.FillItems();
        this.SetSelectedColor(selected);
    }

    private void FillItems()
    {
        base.BeginUpdate();
        base.Items.Clear();
        if (this.useKnownColors)
        {
            // The random entry is a Color made from a name only, so drawing and lookup compare its
            // Name.
            base.Items.Add(Color.FromName(RandomColorName));
        }
        foreach (KnownColor knownColor in Enum.GetValues(typeof(KnownColor)))
        {
            Color color = Color.FromKnownColor(knownColor);
            // 系统颜色、Transparent 和 LightGray 不在 ffmpeg 的颜色表里（ffmpeg 只认 LightGrey）
            if (color.IsSystemColor || knownColor == KnownColor.Transparent || knownColor == KnownColor.LightGray)
            {
                continue;
            }
            base.Items.Add(color);
        }
        base.EndUpdate();
        this.UpdateDropDownWidth();
    }

    /// <summary>
    /// Names are matched first, ignoring case, so a saved "red" finds Red; only fully opaque colors
    /// fall back to an ARGB comparison, which returns the first item with that value, and -1 means
    /// neither step matched.
    /// </summary>
    private int FindColor(Color color)
    {
        for (int i = 0; i < base.Items.Count; i++)
        {
            if (string.Equals(((Color)base.Items[i]).Name, color.Name, StringComparison.OrdinalIgnoreCase))
            {
                return i;
            }
        }
        if (color.A == 255)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                if (((Color)base.Items[i]).ToArgb() == color.ToArgb())
                {
                    return i;
                }
            }
        }
        return -1;
    }

    protected override void OnFormat(ListControlConvertEventArgs e)
    {
        // 项的文字用颜色名，键盘按首字母查找也按它来
        if (e.ListItem is Color)
        {
            e.Value = ((Color)e.ListItem).Name;
        }
        base.OnFormat(e);
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        this.UpdateDropDownWidth();
    }

    /// <summary>
    /// 窄框（例如 49 像素）的下拉列表放宽到能看全最长的名称；Mono 在 DropDown 事件前就定好列表宽度，所以提前算
    /// </summary>
    private void UpdateDropDownWidth()
    {
        int width = base.Width;
        foreach (Color color in base.Items)
        {
            // An item needs the swatch width, 12 pixels of margin, the text width and room for a
            // vertical scrollbar; the widest item, but never less than the box's own width, sets
            // DropDownWidth.
            int itemWidth = this.GetSwatchWidth() + 12 + TextRenderer.MeasureText(color.Name, this.Font).Width + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, itemWidth);
        }
        base.DropDownWidth = width;
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        e.DrawBackground();
        if (e.Index >= 0 && e.Index < base.Items.Count)
        {
            Color color = (Color)base.Items[e.Index];
            // The swatch sits 2 pixels in from the item's corner, and its height is the item
            // height minus 5, so the outline drawn around it stays inside the item.
            Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, this.GetSwatchWidth(), e.Bounds.Height - 5);
            // The random entry is recognised by its name, not by its color value.
            if (color.Name == RandomColorName)
            {
                this.DrawRandomSwatch(e.Graphics, swatch);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
            }
            e.Graphics.DrawRectangle(Pens.Black, swatch);
            // Text starts 4 pixels right of the swatch and ends in an ellipsis if it does not fit;
            // NoPrefix shows an & literally.
            Rectangle textBounds = new Rectangle(swatch.Right + 4, e.Bounds.Y, e.Bounds.Right - swatch.Right - 4, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, color.Name, e.Font, textBounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }
        e.DrawFocusRectangle();
        base.OnDrawItem(e);
    }

    private int GetSwatchWidth()
    {
        // At least 12 pixels; e.g. an ItemHeight of 15 gives 19.
        return Math.Max(12, base.ItemHeight + 4);
    }

    /// <summary>
    /// 随机项画成四色方块
    /// </summary>
    private void DrawRandomSwatch(Graphics graphics, Rectangle swatch)
    {
        Color[] colors = new Color[] { Color.Red, Color.Lime, Color.Blue, Color.Yellow };
        // With odd sizes the spare pixel goes to the right column and the bottom row: a 19×10
        // swatch splits into widths 9 and 10 and heights 5 and 5.
        int halfWidth = swatch.Width / 2;
        int halfHeight = swatch.Height / 2;
        for (int i = 0; i < 4; i++)
        {
            // i from 0 to 3 maps to top-left, top-right, bottom-left and bottom-right, filled red,
            // lime, blue and yellow.
            int x = (i % 2 == 0) ? swatch.X : swatch.X + halfWidth;
            int y = (i < 2) ? swatch.Y : swatch.Y + halfHeight;
            int width = (i % 2 == 0) ? halfWidth : swatch.Width - halfWidth;
            int height = (i < 2) ? halfHeight : swatch.Height - halfHeight;
            using (SolidBrush brush = new SolidBrush(colors[i]))
            {
                graphics.FillRectangle(brush, x, y, width, height);
            }
        }
    }
}

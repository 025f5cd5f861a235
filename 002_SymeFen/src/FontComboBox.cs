/*
 * Fills a combo box with the names of installed font families, with duplicates dropped and names
 * sorted without regard to case, and can draw each item in its own typeface. Items are
 * owner-drawn. With previews on, the font for each name is built once, cached, and disposed
 * together with the control. Names that give no usable font are drawn in the item font. Text can
 * also be typed freely, and GetFontName uses the control's own font when the box is blank.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

/// <summary>
/// 字体下拉框：列出已安装的字体，可用各自的字体画出名称
/// </summary>
[ToolboxBitmap(typeof(ComboBox))]
public class FontComboBox : ComboBox
{
    private bool previewFonts;

    /// <summary>
    /// 预览用的字体，按名称缓存，建不出来的记为 null
    /// </summary>
    private readonly Dictionary<string, Font> previewFontCache = new Dictionary<string, Font>();

    public FontComboBox()
    {
        // OnDrawItem is raised only when DrawMode is not Normal. Fixed mode keeps every item the
        // same height.
        base.DrawMode = DrawMode.OwnerDrawFixed;
        List<string> names = new List<string>();
        using (InstalledFontCollection fonts = new InstalledFontCollection())
        {
            foreach (FontFamily family in fonts.Families)
            {
                // Mono 下同一字体可能出现多次
                if (!names.Contains(family.Name))
                {
                    names.Add(family.Name);
                }
            }
        }
        // Mono 给出的字体不按名称排序
        names.Sort(StringComparer.CurrentCultureIgnoreCase);
        base.Items.AddRange(names.ToArray());
    }

    /// <summary>
    /// 取字体名称：框里的文字，可以是列表外手填的名称；为空时用控件自身的字体
    /// </summary>
    public string GetFontName()
    {
        // The text is trimmed, so a name made only of spaces counts as empty.
        string name = this.Text.Trim();
        if (name.Length == 0)
        {
            name = this.Font.Name;
        }
        return name;
    }

    /// <summary>
    /// 为 true 时每项用它自己的字体画出
    /// </summary>
    public void SetPreviewFonts(bool value)
    {
        this.previewFonts = value;
        base.Invalidate();
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        e.DrawBackground();
        if (e.Index >= 0 && e.Index < base.Items.Count)
        {
            string name = base.GetItemText(base.Items[e.Index]);
            // With previews off no font is created, so nothing is added to the cache.
            Font font = this.previewFonts ? this.GetPreviewFont(name) : null;
            TextRenderer.DrawText(e.Graphics, name, font ?? e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }
        e.DrawFocusRectangle();
        base.OnDrawItem(e);
    }

    private Font GetPreviewFont(string name)
    {
        Font font;
        // A cached null also counts as a hit, so a name that failed once is not tried again on
        // every repaint.
        if (this.previewFontCache.TryGetValue(name, out font))
        {
            return font;
        }
        font = null;
        try
        {
            using (FontFamily family = new FontFamily(name))
            {
                // 有的字体没有常规体，只有粗体或斜体
                foreach (FontStyle style in new FontStyle[] { FontStyle.Regular, FontStyle.Bold, FontStyle.Italic, FontStyle.Bold | FontStyle.Italic })
                {
                    if (family.IsStyleAvailable(style))
                    {
                        // Built at the control's point size, so every preview matches the size of
                        // the box text.
                        font = new Font(family, this.Font.SizeInPoints, style, GraphicsUnit.Point);
                        break;
                    }
                }
            }
        }
        catch (ArgumentException)
        {
            // An unknown family name raises ArgumentException. It is cached as null, the same as a
            // family with no usable style.
            font = null;
        }
        this.previewFontCache[name] = font;
        return font;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Only the cached preview fonts belong to this control. Null entries are skipped, and
            // the cache is emptied so nothing is disposed twice.
            foreach (Font font in this.previewFontCache.Values)
            {
                if (font != null)
                {
                    font.Dispose();
                }
            }
            this.previewFontCache.Clear();
        }
        base.Dispose(disposing);
    }
}

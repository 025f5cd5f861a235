/*
 * Tab control whose page area reaches past the default border: 3 pixels wider and taller for
 * normal tabs, and 6 wider and 4 taller for button-style tabs.
 */
using System.Drawing;
using System.Windows.Forms;

[ToolboxBitmap(typeof(TabControl))]
public class OperateTabControl : TabControl
{
    public override Rectangle DisplayRectangle
    {
        get
        {
            Rectangle displayRectangle = base.DisplayRectangle;
            if (this.Appearance == TabAppearance.Normal)
            {
                return new Rectangle(displayRectangle.Left - 2, displayRectangle.Top - 1, displayRectangle.Width + 3, displayRectangle.Height + 3);
            }
            return new Rectangle(displayRectangle.Left - 3, displayRectangle.Top - 1, displayRectangle.Width + 6, displayRectangle.Height + 4);
        }
    }
}

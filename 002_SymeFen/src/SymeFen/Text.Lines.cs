/*
 * Turns Content into the lines a text overlay draws. Modes other than Title keep the user's line
 * breaks. In Title mode VideoTask has put the source file name into Content. Characters in
 * DeleteChars trim that text, and when BrokenTitle is on, each character in BrokenChars ends a
 * line; the character is kept only if IncludeChars is on.
 */
using System.Collections.Generic;

namespace SymeFen
{
    public partial class Text
    {
        /// <summary>
        /// 要显示的各行文字。文件名模式下先删除指定符号及其前（后）的内容，再按标点符号断行
        /// </summary>
        internal string[] GetLines()
        {
            string text = Content ?? string.Empty;
            if (Mode != TextMode.Title)
            {
                // Empty lines are kept here, unlike in Title mode.
                return text.Replace("\r\n", "\n").Split('\n');
            }
            foreach (char c in DeleteChars ?? string.Empty)
            {
                int index = DeleteBefore ? text.IndexOf(c) : text.LastIndexOf(c);
                if (index >= 0)
                {
                    // Each character trims the text left by the previous one. For "ab-cd" with
                    // '-', DeleteBefore gives "cd" and otherwise gives "ab".
                    text = DeleteBefore ? text.Substring(index + 1) : text.Substring(0, index);
                }
            }
            List<string> lines = new List<string>();
            string line = string.Empty;
            foreach (char c in text)
            {
                if (BrokenTitle && (BrokenChars ?? string.Empty).IndexOf(c) >= 0)
                {
                    lines.Add(IncludeChars ? line + c : line);
                    line = string.Empty;
                }
                else
                {
                    line += c;
                }
            }
            lines.Add(line);
            // Lines that are only whitespace are dropped, so adjacent break characters add no
            // empty line.
            return lines.FindAll(l => l.Trim().Length != 0).ToArray();
        }
    }
}

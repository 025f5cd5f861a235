/*
 * Wraps MessageBox.Show behind overloads that fill in defaults: each shorter overload calls a
 * longer one, and only the six-argument form reaches MessageBox. The warning, error and info
 * helpers fix the caption and icon, show a single OK button and drop the result.
 */
using System.Windows.Forms;

/// <summary>
/// 消息框
/// </summary>
public static class MessageHelper
{
    public static DialogResult ShowMessage(IWin32Window owner, string text)
    {
        return MessageHelper.ShowMessage(owner, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public static DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        // Button1 is the default button unless a caller picks another through the six-argument
        // overload.
        return MessageHelper.ShowMessage(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
    }

    public static DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }

    public static void ShowWarning(IWin32Window owner, string text)
    {
        MessageHelper.ShowMessage(owner, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public static void ShowError(IWin32Window owner, string text)
    {
        MessageHelper.ShowMessage(owner, text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static void ShowInfo(IWin32Window owner, string text)
    {
        MessageHelper.ShowMessage(owner, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// 显示授权内容
    /// </summary>
    public static void ShowRegCardInfo(string content)
    {
        // The owner is whatever AppHost.GetMainForm returns, not a window supplied by the caller.
        MessageHelper.ShowMessage(AppHost.GetMainForm(), content, "授权信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}

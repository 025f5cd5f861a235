/*
 * Runs a layout hook once the form has loaded, passes task callbacks from any thread over to the
 * UI thread, and adds a status text and a percentage to the title bar. SetStatus and SetProgress
 * share the cached caption fields, which keep the base title apart from the added text.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// 窗体基类：布局钩子、任务状态回调（转到界面线程）、标题栏上的状态与进度
/// </summary>
public class BaseForm : Form
{
    private string caption;
    private string shownCaption;
    private string status = string.Empty;
    private int progress = -1;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        OnPrepareLayout();
    }

    /// <summary>
    /// 显示前调整布局
    /// </summary>
    protected virtual void OnPrepareLayout()
    {
    }

    /// <summary>
    /// 任务状态改变（在界面线程上调用）
    /// </summary>
    protected virtual void OnTaskStateChanged(TaskState state, object data)
    {
    }

    /// <summary>
    /// 任务回调，可在任意线程上调用
    /// </summary>
    protected void HandleJobCallback(TaskState state, object data)
    {
        // Callbacks that arrive after the form is disposed, or before its handle exists, are
        // dropped, since BeginInvoke needs a live handle.
        if (IsDisposed || !IsHandleCreated)
        {
            return;
        }
        if (InvokeRequired)
        {
            // BeginInvoke queues the call and returns, so the worker thread is not blocked.
            BeginInvoke(new Action<TaskState, object>(OnTaskStateChanged), state, data);
        }
        else
        {
            OnTaskStateChanged(state, data);
        }
    }

    /// <summary>
    /// 在标题栏显示状态
    /// </summary>
    protected void SetStatus(string text)
    {
        status = text;
        ShowCaption();
    }

    /// <summary>
    /// 在标题栏显示进度 (0-100)
    /// </summary>
    protected void SetProgress(int percent)
    {
        progress = percent;
        ShowCaption();
    }

    private void ShowCaption()
    {
        // If Text no longer equals what was last shown, the title was changed from outside and
        // becomes the new base; otherwise the old base is reused, so status and percentage never
        // stack up.
        if (caption == null || Text != shownCaption)
        {
            caption = Text;
        }
        shownCaption = caption;
        if (!string.IsNullOrEmpty(status))
        {
            shownCaption += " - " + status;
        }
        // The percentage is hidden for the initial -1 and for 100 and above; e.g. status
        // "Encoding" with progress 42 gives "Title - Encoding (42%)".
        if (progress >= 0 && progress < 100)
        {
            shownCaption += string.Format(" ({0}%)", progress);
        }
        Text = shownCaption;
    }
}

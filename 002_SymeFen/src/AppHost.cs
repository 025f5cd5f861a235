/// <summary>
/// 提供主窗口
/// </summary>
public static class AppHost
{
    /// <summary>
    /// Holds the form last passed to SetMainForm; it is null until then.
    /// </summary>
    private static MainForm mainForm;

    public static void SetMainForm(MainForm form)
    {
        mainForm = form;
    }

    public static MainForm GetMainForm()
    {
        return mainForm;
    }
}

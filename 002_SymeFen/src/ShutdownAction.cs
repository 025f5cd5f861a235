/// <summary>
/// 任务完成后倒计时结束时的操作
/// </summary>
public enum ShutdownAction
{
    Shutdown,
    Exit,
}

/// <summary>
/// 任务状态。未开始的状态（Idle、Queued）取值最小
/// </summary>
public enum TaskState
{
    Idle,
    Queued,
    Added,
    Removed,
    Paused,
    Started,
    Progressing,
    ItemProgressing,
    Analyzing,
    SceneDetecting,
    /// <summary>
    /// Run reports Stopped, Completed or Failed when a task ends.
    /// </summary>
    Stopped,
    Completed,
    Failed,
}

/// <summary>
/// 列表项加入、移除或状态改变
/// </summary>
public delegate void ItemChangedHandler(EntryItem item, TaskState state);

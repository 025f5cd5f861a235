/// <summary>
/// 统计数据的类别
/// </summary>
public enum DataType
{
    Feature,
    Medias,
}

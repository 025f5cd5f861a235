/// <summary>
/// 三个字符串。
/// </summary>
public struct StringTriple
{
    /// <summary>
    /// 构造方法。
    /// </summary>
    public StringTriple(string first, string second, string third)
    {
        this.First = first;
        this.Second = second;
        this.Third = third;
    }

    /// <summary>
    /// Public mutable fields; being a struct, a copy's fields change independently of the original.
    /// </summary>
    public string First;
    public string Second;
    public string Third;
}

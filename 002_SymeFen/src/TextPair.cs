/// <summary>
/// Holds two related strings as a simple value pair, First and Second.
/// </summary>
public struct TextPair
{
    public string First;
    public string Second;

    public TextPair(string first, string second)
    {
        First = first;
        Second = second;
    }
}

/// <summary>
/// Pairs a text label with a number in a mutable value type that is read and written through
/// explicit get_ and set_ methods.
/// </summary>
public struct NamedReading
{
    private string label;

    private double value;

    [System.Runtime.CompilerServices.SpecialName]
    public string get_Label()
    {
        return this.label;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Label(string newLabel)
    {
        this.label = newLabel;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public double get_Value()
    {
        return this.value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Value(double newValue)
    {
        this.value = newValue;
    }

    public NamedReading(string newLabel, double newValue)
    {
        // Zeroing the whole struct first lets the constructor call its own instance methods, which
        // C# forbids before every field is assigned.
        this = default(NamedReading);
        this.set_Label(newLabel);
        this.set_Value(newValue);
    }
}

/// <summary>
/// Pairs a text label with a number in a mutable value type that is exposed through ordinary
/// properties.
/// </summary>
public struct NamedValue
{
    private string label;

    private double value;

    public string Label
    {
        get
        {
            return this.label;
        }
        set
        {
            this.label = value;
        }
    }

    public double Value
    {
        get
        {
            return this.value;
        }
        set
        {
            this.value = value;
        }
    }

    public NamedValue(string newLabel, double newValue)
    {
        // Assigning default first makes the struct fully assigned, so the property setters may run
        // inside the constructor.
        this = default(NamedValue);
        this.Label = newLabel;
        this.Value = newValue;
    }
}

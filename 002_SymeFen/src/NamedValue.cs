/// <summary>
/// Being a struct, a copy carries its own label and value, so setting one copy leaves the others
/// unchanged.
/// </summary>
public struct NamedValue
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

    public NamedValue(string newLabel, double newValue)
    {
        // Assigning default first makes every field definitely assigned, which a struct
        // constructor needs before it may call instance methods such as the setters.
        this = default(NamedValue);
        this.set_Label(newLabel);
        this.set_Value(newValue);
    }
}

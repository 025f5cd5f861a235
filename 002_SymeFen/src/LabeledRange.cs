/// <summary>
/// As a class, every reference shares one instance, so a setter call is seen by all holders of it.
/// </summary>
public class LabeledRange
{
    private double minimum;

    private double maximum;

    private string label;

    [System.Runtime.CompilerServices.SpecialName]
    public double get_Minimum()
    {
        return this.minimum;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Minimum(double newMinimum)
    {
        this.minimum = newMinimum;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public double get_Maximum()
    {
        return this.maximum;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Maximum(double newMaximum)
    {
        this.maximum = newMaximum;
    }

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

    /// <summary>
    /// An omitted label becomes an empty string rather than null. Minimum and maximum are stored as
    /// given, with no check that minimum does not exceed maximum.
    /// </summary>
    public LabeledRange(double newMinimum, double newMaximum, string newLabel = "")
    {
        this.set_Minimum(newMinimum);
        this.set_Maximum(newMaximum);
        this.set_Label(newLabel);
    }
}

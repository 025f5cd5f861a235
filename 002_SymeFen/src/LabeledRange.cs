/// <summary>
/// Holds an editable numeric interval with a text tag. The constructor sets all three values
/// through the public properties, and each property reads or writes its backing field directly.
/// </summary>
public class LabeledRange
{
    private double minimum;

    private double maximum;

    private string label;

    public double Minimum
    {
        get
        {
            return this.minimum;
        }
        set
        {
            this.minimum = value;
        }
    }

    public double Maximum
    {
        get
        {
            return this.maximum;
        }
        set
        {
            this.maximum = value;
        }
    }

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

    /// <summary>
    /// Bounds are stored exactly as given, with no ordering check, so a range whose Minimum exceeds
    /// Maximum is kept unchanged.
    /// </summary>
    public LabeledRange(double newMinimum, double newMaximum, string newLabel = "")
    {
        this.Minimum = newMinimum;
        this.Maximum = newMaximum;
        this.Label = newLabel;
    }
}

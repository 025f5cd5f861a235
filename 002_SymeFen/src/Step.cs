/// <summary>
/// Defines five values, Step0 through Step4, with underlying numbers 0 through 4.
/// </summary>
public enum Step
{
    Step0,
    Step1,
    Step2,
    Step3,
    Step4,
}

/// <summary>
/// The strings stored for on and off, and shown as an empty counter.
/// </summary>
public static class ConstansValue
{
    public const string TrueConstans = "1";
    public const string FalseConstans = "0";
}

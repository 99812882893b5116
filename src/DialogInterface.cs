/// <summary>
/// Dialog button identifiers, each fixed to its own negative integer code.
/// </summary>
public enum DialogInterface
{
    Positive = -1,
    Negative = -2,
    Neutral = -3
}

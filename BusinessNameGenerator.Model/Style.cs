namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// Evocative is 3, the last value added after Brandable.
    /// </summary>
    public enum Style
    {
        Auto,
        CompoundWords,
        Brandable,
        Evocative
    }
}

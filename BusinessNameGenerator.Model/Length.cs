namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// Implicit values 0 to 2, ordered from shortest to longest.
    /// </summary>
    public enum Length
    {
        Short,
        Medium,
        Long
    }
}

namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// Which generator mode is active; the values are implicit, 0 to 2, in the order shown.
    /// </summary>
    public enum GeneratorType
    {
        BrandGenerator,
        BusinessGenerator,
        KeywordGenerator,
    }
}

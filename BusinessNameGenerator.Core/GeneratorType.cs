namespace BusinessNameGenerator.Core
{
    /// <summary>
    /// Selects the data set for GeneratorViewModel. A new value also needs a case in
    /// UpdateAllNames.
    /// </summary>
    public enum GeneratorType
    {
        Brand,
        Company,
        Shop
    }
}

namespace BusinessNameGenerator.Model
{
    public enum Randomness
    {
        Low,
        Medium,
        High
    }
}

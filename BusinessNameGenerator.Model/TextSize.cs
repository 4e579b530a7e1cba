namespace BusinessNameGenerator.Model
{
    public enum TextSize
    {
        /// <summary>
        /// Values 0 to 4; NormalSpace is last.
        /// </summary>
        Normal, UpperCase, Mix, PascalCase, NormalSpace
    }
}

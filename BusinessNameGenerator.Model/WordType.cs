namespace BusinessNameGenerator.Model
{
    public enum WordType
    {
        /// <summary>
        /// Noun is 0, the value of an unset WordType.
        /// </summary>
        Noun, Verb, Adjective
    }
}

namespace BusinessNameGenerator.Model
{
    public enum ResultType
    {
        /// <summary>
        /// Implicit values 0 to 2 in the listed order.
        /// </summary>
        Synonym, Keyword, SimilarWord
    }
}

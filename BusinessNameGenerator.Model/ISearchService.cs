namespace BusinessNameGenerator.Model
{
    public enum ResultType
    {
        /// <summary>
        /// Implicit values 0 to 2 in the listed order.
        /// </summary>
        Synonym, Keyword, SimilarWord
    }



    public enum TextSize
    {
        /// <summary>
        /// Values 0 to 4; NormalSpace is last.
        /// </summary>
        Normal, UpperCase, Mix, PascalCase, NormalSpace
    }


    public enum WordType
    {
        Noun, Verb, Adjective
    }
}

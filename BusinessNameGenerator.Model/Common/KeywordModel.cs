/*
 * Data shapes for keyword lists split by part of speech and for a synonyms response that carries
 * scored words.
 */
using System.Collections.Generic;

namespace BusinessNameGenerator.Model.Common
{
    public class KeywordModel
    {
        public List<string> Verbs { get; set; }
        public List<string> Adjectives { get; set; }
        public List<string> Nouns { get; set; }
    }

    public class SynonymsResponse
    {
        public bool Success { get; set; }
        public DataModel Data { get; set; }
    }

    public class DataModel
    {
        /// <summary>
        /// Words may be null even when Success is true, so readers must check it before iterating.
        /// </summary>
        public List<WordModel>? Words { get; set; }
    }

    public class WordModel
    {
        public string? Text { get; set; }
        public int QualityPercent { get; set; }
    }
}

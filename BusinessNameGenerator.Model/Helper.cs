using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// Fonts, value strings and the word rules of the brand generator.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Font families, as the start of Font member names, that only Pro users may pick.
        /// </summary>
        public static readonly List<string> PremiumFonts = new List<string> { "Morganite", "Mosk", "Roundo", "Hitmo", "Barracuda", "Gothica", "Impasse", "Kido" };

        private const string Vowels = "aeiouy";

        /// <summary>
        /// One of the three real styles; Auto is never returned.
        /// </summary>
        public static Style GetRandomStyle(Random random)
        {
            var styles = new[] { Style.CompoundWords, Style.Brandable, Style.Evocative };
            return styles[random.Next(0, styles.Length)];
        }

        public static List<Font> GetFonts()
        {
            return Enum.GetValues(typeof(Font)).Cast<Font>().ToList();
        }

        /// <summary>
        /// One font per family (members are named Family_Weight): the Regular weight where the
        /// family has one, else its first member.
        /// </summary>
        public static List<Font> GetRegularFonts()
        {
            return GetFonts()
                .GroupBy(GetFamily)
                .Select(g => g.Where(f => f.ToString().EndsWith("_Regular")).DefaultIfEmpty(g.First()).First())
                .ToList();
        }

        public static bool IsPremiumFont(this Font font)
        {
            return PremiumFonts.Any(x => font.ToString().StartsWith(x));
        }

        /// <summary>
        /// The text of a styled name as stored, so two layouts compare equal only when they are the same.
        /// </summary>
        public static string GetValueString(ValueModel value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static string GetFontName(Font font)
        {
            return font.ToString().Replace("_", " ");
        }

        /// <summary>
        /// Words that rhyme with the word: the same ending from the last vowel group on, a final
        /// "e" aside ("light" and "night", "cake" and "make").
        /// </summary>
        public static IEnumerable<string> FindRhymingWords(string word, List<string> candidates)
        {
            var rhyme = GetRhyme(word);
            return candidates.Where(x => !string.Equals(x, word, StringComparison.OrdinalIgnoreCase) && GetRhyme(x) == rhyme);
        }

        /// <summary>
        /// The words made by joining the word with a candidate whose start repeats the word's end
        /// (at least two letters, "sunset" and "settle" give "sunsettle"); with bothWays also the
        /// candidates whose end repeats the word's start.
        /// </summary>
        public static IEnumerable<string> FindMergableWords(string word, List<string> candidates, bool bothWays)
        {
            foreach (var candidate in candidates.Where(x => !string.Equals(x, word, StringComparison.OrdinalIgnoreCase)))
            {
                if (GetOverlap(word, candidate) >= 2)
                {
                    yield return MergeWords(word, candidate);
                }
                else if (bothWays && GetOverlap(candidate, word) >= 2)
                {
                    yield return MergeWords(candidate, word);
                }
            }
        }

        /// <summary>
        /// The first word followed by the second, letters they share at the joint written once.
        /// </summary>
        public static string MergeWords(string first, string second)
        {
            return first + second.Substring(GetOverlap(first, second));
        }

        private static string GetFamily(Font font)
        {
            var name = font.ToString();
            var index = name.IndexOf("_");
            return index >= 0 ? name.Substring(0, index) : name;
        }

        private static string GetRhyme(string word)
        {
            var lower = word.ToLowerInvariant();
            var stem = lower.Length > 2 && lower.EndsWith("e") ? lower.Substring(0, lower.Length - 1) : lower;
            var end = stem.Length - 1;
            while (end >= 0 && !Vowels.Contains(stem[end]))
            {
                end--;
            }
            var start = end;
            while (start > 0 && Vowels.Contains(stem[start - 1]))
            {
                start--;
            }
            return start < 0 ? lower : lower.Substring(start);
        }

        /// <summary>
        /// The longest end of the first word that starts the second, shorter than both words.
        /// </summary>
        private static int GetOverlap(string first, string second)
        {
            var a = first.ToLowerInvariant();
            var b = second.ToLowerInvariant();
            for (var length = Math.Min(a.Length, b.Length) - 1; length > 0; length--)
            {
                if (a.EndsWith(b.Substring(0, length)))
                {
                    return length;
                }
            }
            return 0;
        }
    }
}

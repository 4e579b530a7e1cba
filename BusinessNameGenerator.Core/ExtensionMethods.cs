/*
 * Classifies a word part by its underscore: a leading one marks a suffix, a trailing one a prefix.
 */
namespace BusinessNameGenerator.Core
{
    public static class ExtensionMethods
    {
        public static bool IsSuffix(this string str)
        {
            return str.StartsWith("_");
        }

        public static bool IsPrefix(this string str)
        {
            return str.EndsWith("_");
        }
    }
}

/*
 * Reads a JSON file embedded in this assembly as a manifest resource and returns its whole text.
 */
namespace BusinessNameGenerator.DataAccess
{
    using System.IO;
    using System.Reflection;

    public class DataLoader
    {
        public static string GetData(string name)
        {
            try
            {
                var assembly = typeof(DataLoader).GetTypeInfo().Assembly;

                const string prefix = "BusinessNameGenerator.DataAccess.Json.";

                // The resource name is the fixed prefix plus the given name plus ".json"; for
                // example, "words" resolves to "BusinessNameGenerator.DataAccess.Json.words.json".
                using (StreamReader stream = new StreamReader(assembly.GetManifestResourceStream(prefix + name + ".json")))
                {
                    return stream.ReadToEnd();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}

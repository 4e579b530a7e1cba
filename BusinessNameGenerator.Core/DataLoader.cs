/*
 * Returns the text of a JSON resource embedded in this assembly, or an empty string when it can't
 * be read.
 */
using System;
using System.IO;
using System.Reflection;

namespace BusinessNameGenerator.Core
{
    public class DataLoader
    {
        public static string GetData(string name)
        {
            try
            {
                string json = string.Empty;
                // For name "x" the resource is BusinessNameGenerator.Core.Json.x.json; a missing
                // one gives a null stream, which throws and ends in the empty result.
                using (StreamReader sr = new StreamReader(typeof(DataLoader).GetTypeInfo().Assembly.GetManifestResourceStream("BusinessNameGenerator.Core.Json." + name + ".json")))
                {
                    json = sr.ReadToEnd();
                }
                return json;
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }
    }
}

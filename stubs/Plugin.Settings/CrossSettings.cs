// Working replacement for the settings plug-in: values kept as JSON in settings.json of the app's data folder.
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);
        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        private static FileSettings _current;

        /// <summary>
        /// The app's data folder is BNG_DATA_DIR when set, else "appdata" in the working folder; a change of folder opens that folder's store.
        /// </summary>
        public static string DataFolder =>
            Environment.GetEnvironmentVariable("BNG_DATA_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "appdata");

        public static ISettings Current
        {
            get
            {
                var path = Path.Combine(DataFolder, "settings.json");
                var current = _current;
                if (current == null || current.Path != path)
                {
                    _current = current = new FileSettings(path);
                }
                return current;
            }
        }
    }

    public class FileSettings : ISettings
    {
        private readonly Dictionary<string, string> _values;

        public FileSettings(string path)
        {
            Path = path;
            _values = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        public string Path { get; }

        public T GetValueOrDefault<T>(string key, T defaultValue)
        {
            lock (_values)
            {
                return _values.TryGetValue(key, out var json) ? JsonConvert.DeserializeObject<T>(json) : defaultValue;
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            lock (_values)
            {
                _values[key] = JsonConvert.SerializeObject(value);
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
                File.WriteAllText(Path, JsonConvert.SerializeObject(_values, Formatting.Indented));
            }
            return true;
        }
    }
}

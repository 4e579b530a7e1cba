// Working replacement for MvvmCross's localization and resx text provider.
using System.Globalization;
using System.Resources;
using MvvmCross.Localization;

namespace MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
    }

    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
    }

    public class MvxLanguageBinder : IMvxLanguageBinder
    {
        private readonly string _namespaceName;
        private readonly string _typeName;

        public MvxLanguageBinder(string namespaceName = null, string typeName = null)
        {
            _namespaceName = namespaceName;
            _typeName = typeName;
        }

        public string GetText(string entryKey) =>
            Mvx.IoCProvider.Resolve<IMvxTextProvider>().GetText(_namespaceName ?? string.Empty, _typeName ?? string.Empty, entryKey);
    }
}

namespace MvvmCross.Plugin.ResxLocalization
{
    /// <summary>
    /// The name is looked up as "Namespace.Type.Name", without the empty parts; a missing text throws.
    /// </summary>
    public class MvxResxTextProvider : IMvxTextProvider
    {
        private readonly ResourceManager _resourceManager;

        public MvxResxTextProvider(ResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        public CultureInfo CurrentLanguage { get; set; }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            var key = string.Join(".", new[] { namespaceKey, typeKey, name }.Where(p => !string.IsNullOrEmpty(p)));
            return _resourceManager.GetString(key, CurrentLanguage) ?? throw new KeyNotFoundException($"No text for {key}");
        }
    }
}

namespace MvvmCross.Plugin.Json
{
    /// <summary>
    /// Load registers nothing here. The MvvmCross JSON plugin registers its JSON converter.
    /// </summary>
    public class Plugin
    {
        public void Load() { }
    }
}

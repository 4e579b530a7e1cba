using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace BusinessNameGenerator.Tests
{
    public class TextsTests
    {
        /// <summary>
        /// Every LanguageKey name that the current view models and the Droid views use must be a
        /// member of Model.LanguageKey and have a non-empty text in Core's AppResources.
        /// </summary>
        [Fact]
        public void EveryUsedLanguageKeyHasAText()
        {
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (root != null && !Directory.Exists(Path.Combine(root.FullName, "BusinessNameGenerator.Core")))
            {
                root = root.Parent;
            }
            Assert.NotNull(root);

            // FavoriteDetailsViewModel and GeneratorViewModel are old files outside the build.
            var files = Directory.GetFiles(Path.Combine(root.FullName, "BusinessNameGenerator.Core", "ViewModels"), "*.cs")
                .Where(f => Path.GetFileName(f) is not ("FavoriteDetailsViewModel.cs" or "GeneratorViewModel.cs"))
                .Concat(Directory.GetFiles(Path.Combine(root.FullName, "BusinessNameGenerator.Droid"), "*.cs", SearchOption.AllDirectories));

            var names = files
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"LanguageKey\.(\w+)").Select(m => m.Groups[1].Value))
                .Distinct()
                .OrderBy(n => n, StringComparer.Ordinal)
                .ToList();
            Assert.NotEmpty(names);

            var resources = new ResourceManager("BusinessNameGenerator.Core.Localization.AppResources", typeof(global::BusinessNameGenerator.Core.App).Assembly);
            var missing = names
                .Where(n => !Enum.IsDefined(typeof(global::BusinessNameGenerator.Model.LanguageKey), n) || string.IsNullOrEmpty(resources.GetString(n)))
                .ToList();

            Assert.True(missing.Count == 0, "LanguageKey names without a member or a text: " + string.Join(", ", missing));
        }
    }
}

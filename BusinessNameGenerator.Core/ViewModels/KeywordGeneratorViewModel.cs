using BusinessNameGenerator.Core.Models;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Model.Common;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using Newtonsoft.Json;

namespace BusinessNameGenerator.Core.ViewModels
{
    /// <summary>
    /// Names built around the user's keyword: the keyword goes before or after a word of the chosen
    /// category, joined into one word and/or as two words, 30 names a batch.
    /// </summary>
    public class KeywordGeneratorViewModel : BaseGeneratorViewModel<KeywordSettings>
    {
        private KeywordSettings settings;

        public KeywordGeneratorViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        /// <summary>
        /// One-word names take the compound style, two-word names the evocative one; with both
        /// selected each name draws its style.
        /// </summary>
        public override void SpecificPrepare(KeywordSettings parameter)
        {
            settings = parameter;
            Style = parameter.IsOneWordSelected && parameter.IsTwoWordSelected ? Style.Auto
                : parameter.IsOneWordSelected ? Style.CompoundWords : Style.Evocative;
            fonts = Helper.GetFonts();
            InitData();
            GenerateResults();
        }

        /// <summary>
        /// A category without its own word list ("All" among them) uses the general keywords.
        /// </summary>
        protected override void InitData()
        {
            base.InitData();
            categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_" + settings.Category?.Filename?.ToLower()));
        }

        protected override void AddBrandableResult(ref List<ResultModel> results)
        {
            AddCompoundWordsResult(ref results);
        }

        protected override void AddCompoundWordsResult(ref List<ResultModel> results)
        {
            var word = GetRandomKeyword(categoryKeywords ?? keywords).Key;
            AddResult(Style.CompoundWords, settings.InsertKeywordType == InsertKeywordType.Before ? settings.Keyword + word : word + settings.Keyword, string.Empty, ref results);
        }

        protected override void AddEvocativeResult(ref List<ResultModel> results)
        {
            var word = GetRandomKeyword(categoryKeywords ?? keywords).Key;
            if (settings.InsertKeywordType == InsertKeywordType.Before)
            {
                AddResult(Style.Evocative, settings.Keyword, word, ref results);
            }
            else
            {
                AddResult(Style.Evocative, word, settings.Keyword, ref results);
            }
        }
    }
}

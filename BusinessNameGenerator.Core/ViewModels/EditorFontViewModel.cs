/*
 * Offers every regular font as a preview of a ValueModel. Either one text entry (when an "Index"
 * is passed) or all entries of the primary or secondary list are rendered in each font.
 * GenerateResults builds a deep-copied FontModel per font and sorts the current font first.
 * SearchItems filters that list for display. Choosing a font marks the matching previews and
 * publishes the chosen preview's value: an UpdateValueMessage for a single entry, or an
 * UpdateEditorValueMessage for the whole list. RestoreData publishes the original value the same
 * way.
 */
using System;
using BusinessNameGenerator.Model;
using MvvmCross.Commands;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;
using MvvmCross.Navigation;
using Microsoft.Extensions.Logging;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class EditorFontViewModel : BaseEditorViewModel<string>
    {
        #region Constructor

        public EditorFontViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {

        }

        #endregion

        #region Private Fields

        /// <summary>
        /// -1 means no "Index" was passed and the font applies to every entry in the chosen list.
        /// </summary>
        private int index = -1;

        /// <summary>
        /// Stays null when the entries use different fonts, so no preview starts out selected.
        /// </summary>
        private Font? font = null;

        /// <summary>
        /// Static, so the last font chosen is shared by every instance of this view model.
        /// </summary>
        private static Font selectedFont;

        private bool isPrimaryValue;

        /// <summary>
        /// The full sorted preview list; Results holds the subset currently shown.
        /// </summary>
        private List<FontModel> allFonts;

        #endregion

        #region Specific Prepare

        public override void SpecificPrepare(string parameter)
        {
            var json = JsonConvert.DeserializeObject<JObject>(parameter);
            value = json["ValueModel"].ToObject<ValueModel>();

            isPrimaryValue = json["IsPrimaryValue"].ToObject<bool>();

            if (json.ContainsKey("Index"))
            {
                index = json["Index"].ToObject<int>();
            }

            if (isPrimaryValue)
            {
                // With an index, the current font is that entry's font; otherwise it is set only
                // when every entry shares the font of the first one.
                if (index != -1)
                {
                    font = value.PrimaryTextData[index].Font;
                }
                else if (value.PrimaryTextData.All(x => value.PrimaryTextData[0].Font == x.Font))
                {
                    font = value.PrimaryTextData.First().Font;
                }
            }
            else
            {
                if (index != -1)
                {
                    font = value.SecondaryTextData[index].Font;
                }
                else if (value.SecondaryTextData.All(x => value.SecondaryTextData[0].Font == x.Font))
                {
                    font = value.SecondaryTextData.First().Font;
                }
            }
        }

        #endregion

        #region View Lifecycle

        public override void ViewCreated()
        {
            base.ViewCreated();

            GenerateResults();
        }

        public void SearchItems(string value)
        {
            IEnumerable<FontModel> fonts;

            // Matching is a case-insensitive substring test done with ToLower; an empty query
            // shows the full list again.
            if (string.IsNullOrEmpty(value))
            {
                fonts = allFonts;
            }
            else
            {
                fonts = allFonts.Where(x => x.FontName.ToLower().Contains(value.ToLower()));
            }

            Results = new MvxObservableCollection<FontModel>(fonts);
        }

        public void GenerateResults()
        {
            try
            {
                var fonts = Helper.GetRegularFonts();
                var results = new List<FontModel>();
                // A font counts as premium when its ToString starts with any prefix in
                // Constants.PremiumFonts.
                var premiumFonts = fonts.Where(f => Constants.PremiumFonts.Any(x => f.ToString().StartsWith(x)));

                fonts.ForEach(f =>
                {
                    // Each font gets its own deep copy of value, so the previews never share text
                    // entries with each other or with value.
                    var value = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(this.value));

                    if (isPrimaryValue)
                    {
                        if (index != -1)
                        {
                            value.PrimaryTextData[index].Font = f;
                        }
                        else
                        {
                            value.PrimaryTextData.ForEach(textData => textData.Font = f);
                        }
                    }
                    else
                    {
                        if (index != -1)
                        {
                            value.SecondaryTextData[index].Font = f;
                        }
                        else
                        {
                            value.SecondaryTextData.ForEach(textData => textData.Font = f);
                        }
                    }

                    results.Add(new FontModel(value, f, font.HasValue && font.Value == f, premiumFonts.Contains(f)));
                });

                // The current font sorts first, and the rest follow by name.
                allFonts = results.OrderByDescending(x => x.IsSelected).ThenBy(x => x.FontName).ToList();
                Results = new MvxObservableCollection<FontModel>(allFonts);
            }
            catch (Exception e)
            {
                // On any failure the error is only logged, and allFonts and Results keep their
                // earlier contents.
                LogError(e);
            }
        }

        #endregion

        #region Restore

        public override void RestoreData()
        {
            base.RestoreData();

            // The currently shown items are copied into a new collection so the view rebinds while
            // keeping any active search filter.
            var shownFonts = Results.ToList();
            allFonts.ForEach(x => x.IsSelected = x.Font == font);
            Results = new MvxObservableCollection<FontModel>(shownFonts);


            if (index != -1)
            {
                // A single-entry edit goes back to the value editor through UpdateValueMessage; a
                // whole-list edit goes to the main editor.
                messenger.Publish(new UpdateValueMessage(this, value));
            }
            else
            {
                messenger.Publish(new UpdateEditorValueMessage(this, value));
            }

            ShowToast(LanguageKey.SuccessfullyRestored, false);
        }

        #endregion

        #region Private Commands

        private IMvxCommand<FontModel> _selectFontCommand;

        public IMvxCommand<FontModel> SelectFontCommand => _selectFontCommand ??= new MvxCommand<FontModel>(font =>
        {
            // Free users are stopped at premium fonts before anything is stored.
            if (!SettingsService.IsPro && font.IsPremiumFont)
            {
                ShowPopup(LanguageKey.Ooops, LanguageKey.PleaseUpgradeProToAccessThisFeature, LanguageKey.Upgrade, () => { });

                return;
            }

            selectedFont = font.Font;

            if (!TryShowAd())
            {
                ContinueCommand.Execute();
            }
        });

        private IMvxCommand _continueCommand;

        public IMvxCommand ContinueCommand => _continueCommand ??= new MvxCommand(() =>
        {
            var shownFonts = Results.ToList();
            // Every font is marked, not only those the search shows, so no other stays selected.
            allFonts.ForEach(x =>
            {
                if (index != -1)
                {
                    x.IsSelected = isPrimaryValue ? x.Value.PrimaryTextData[index].Font == selectedFont : x.Value.SecondaryTextData[index].Font == selectedFont;
                }
                else
                {
                    x.IsSelected = isPrimaryValue ? x.Value.PrimaryTextData.All(f => f.Font == selectedFont) : x.Value.SecondaryTextData.All(f => f.Font == selectedFont);
                }
            });

            Results = new MvxObservableCollection<FontModel>(shownFonts);


            if (index != -1)
            {
                // The published value is the chosen font's preview copy, which already has the
                // font applied.
                messenger.Publish(new UpdateValueMessage(this, Results.FirstOrDefault(x => x.IsSelected).Value));
            }
            else
            {
                messenger.Publish(new UpdateEditorValueMessage(this, Results.FirstOrDefault(x => x.IsSelected).Value));
            }

            // The restore button is enabled when the chosen font differs from the starting font; a
            // null starting font always differs.
            SetRestoreButtonEvent?.Invoke(this, font != selectedFont);

            loaderService.HideLoading();
            ShowToast(LanguageKey.FontSuccessfullyChanged, false);
        });

        #endregion

        #region Public Properties

        private MvxObservableCollection<FontModel> _results;
        public MvxObservableCollection<FontModel> Results 
        { 
            get => _results;
            set => SetProperty(ref _results, value);
        }

        #endregion
    }
}

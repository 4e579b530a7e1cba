/*
 * Builds a list of randomly restyled copies of one value for the user to pick from.
 * SpecificPrepare stores the incoming value and joins its primary texts into Name. ViewCreated
 * then loads the fonts and runs GenerateResults, which needs both value and fonts to be set first.
 * Each run makes 20 copies with a random font, colors and casing and appends them to Results.
 * Tapping an item publishes its value as an UpdateEditorValueMessage and closes the screen.
 */
using BusinessNameGenerator.Model;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.ResxLocalization;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class EditorRandomResultsViewModel : BaseViewModel<ValueModel>
    {
        /// <summary>
        /// Source value set in SpecificPrepare; generation reads its text pieces and writes only to
        /// new ValueModel instances.
        /// </summary>
        private ValueModel value;
        private List<Font> fonts;
        private Random random = new Random();

        public string Name { get; set; }

        public EditorRandomResultsViewModel(Microsoft.Extensions.Logging.ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public override void SpecificPrepare(ValueModel parameter)
        {
            value = parameter;

            // Pieces are joined with no separator, so pieces "Blue" and "Sky" give Name "BlueSky".
            Name = string.Join("", value.PrimaryTextData.Select(x => x.Text));
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            fonts = Helper.GetFonts();
            GenerateResults();
        }

        public void GenerateResults()
        {
            try
            {
                // Only the first run, while Results is still null, puts the unchanged value first,
                // so the first call yields 21 items and each later call adds 20.
                var generatedResults = Results != null ? new List<ResultModel>() : new List<ResultModel> { new ResultModel(value) };
                for (int i = 0; i < 20; i++)
                {
                    // One font is drawn per copy and shared by all its pieces; an empty font list
                    // makes fonts[0] throw, which the catch below logs.
                    var font = fonts[random.Next(0, fonts.Count)];
                    var colors = helperService.GetBackgroundAndTextColor();
                    var restyledValue = new ValueModel(colors.BackgroundColor);
                    foreach (var textData in value.PrimaryTextData)
                    {
                        if (!string.IsNullOrEmpty(textData.Text))
                        {
                            var text = string.Empty;
                            // random.Next(100) returns 0 to 99, so 51 of the 100 outcomes (0 to
                            // 50) give upper case.
                            switch (random.Next(100) <= 50 ? TextSize.UpperCase : TextSize.Normal)
                            {
                                // Capitalises the first letter and lowercases the rest, e.g.
                                // "hELLO" becomes "Hello"; for a one-letter text Substring(1)
                                // returns an empty string.
                                case TextSize.Normal:
                                    var firstLetter = char.ToUpper(textData.Text[0]);
                                    text = firstLetter + textData.Text.ToLower().Substring(1);
                                    break;
                                case TextSize.UpperCase:
                                    text = textData.Text.ToUpper();
                                    break;
                            }
                            // helperService derives the text color from this copy's background,
                            // once for each piece.
                            restyledValue.PrimaryTextData.Add(new ValueDataModel(text, helperService.GetTextColor(colors.BackgroundColor), font));
                        }
                    }

                    if (value.SecondaryTextData != null)
                    {
                        // Empty secondary entries are dropped as the primary ones are, since
                        // Text[0] needs at least one character.
                        foreach (var textData in value.SecondaryTextData.Where(x => !string.IsNullOrEmpty(x.Text)))
                        {
                            var text = string.Empty;
                            switch (random.Next(100) <= 50 ? TextSize.UpperCase : TextSize.Normal)
                            {
                                case TextSize.Normal:
                                    var firstLetter = char.ToUpper(textData.Text[0]);
                                    text = firstLetter + textData.Text.ToLower().Substring(1);
                                    break;
                                case TextSize.UpperCase:
                                    text = textData.Text.ToUpper();
                                    break;
                            }

                            restyledValue.SecondaryTextData.Add(new ValueDataModel(text, helperService.GetTextColor(colors.BackgroundColor), font));
                        }
                    }

                    // Generated copies are built with canSwap: false, unlike the seed entry built
                    // from value alone.
                    generatedResults.Add(new ResultModel(messenger, canSwap: false, value: restyledValue));
                }

                // A new collection holding old and new items replaces Results, so SetProperty
                // raises one change for the whole list instead of per-item adds.
                var results = Results != null ? Results.ToList() : new List<ResultModel>();
                results.AddRange(generatedResults);

                Results = new MvxObservableCollection<ResultModel>(results);
            }
            catch (Exception e)
            {
                // On any failure Results keeps its old contents, since it is only assigned after
                // all copies are built.
                LogError(e);
            }
        }

        private IMvxAsyncCommand<ResultModel> _itemClickCommand;
        public IMvxAsyncCommand<ResultModel> ItemClickCommand => _itemClickCommand ?? (_itemClickCommand =
            new MvxAsyncCommand<ResultModel>(async (model) =>
            {
                // Sends the picked copy's value out, confirms with a toast, then closes this
                // screen.
                messenger.Publish(new UpdateEditorValueMessage(this, model.Value));
                ShowToast(LanguageKey.updateIsComplete);
                await NavigationService.Close(this);
            }));

        private MvxObservableCollection<ResultModel> _results;
        public MvxObservableCollection<ResultModel> Results
        {
            get => _results;
            set => SetProperty(ref _results, value);
        }
    }
}

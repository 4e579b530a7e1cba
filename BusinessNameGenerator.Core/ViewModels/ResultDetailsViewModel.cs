/*
 * Shows a chosen name beside generated variants of it. The parameter is deep copied with swapping
 * turned off. When the view is created, fonts are loaded and GenerateResults builds thirty
 * variants, each with one random font, a background and text colour from the helper service, and
 * random capitalisation for each text part. Each later call appends thirty more variants to the
 * list.
 */
using BusinessNameGenerator.Core.Localization;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class ResultDetailsViewModel : BaseViewModel<ResultModel>
    {
        /// <summary>
        /// Joins the primary text parts with no separator, so "Acme" and "Corp" give "AcmeCorp".
        /// </summary>
        public string Name { get; set; }
        private ResultModel result;
        private List<Font> fonts;

        private MvxObservableCollection<BaseResultModel> _results;
        public MvxObservableCollection<BaseResultModel> Results
        {
            get => _results;
            set => SetProperty(ref _results, value);
        }

        public ResultDetailsViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService) { }

        public override void SpecificPrepare(ResultModel parameter)
        {
            result = JsonConvert.DeserializeObject<ResultModel>(JsonConvert.SerializeObject(parameter));
            result.IsSwapAvailable = false;
            Name = string.Join("", result.Value.PrimaryTextData.Select(x => x.Text));
        }

        public override void ViewCreated()
        {
            base.ViewCreated();
            fonts = Helper.GetFonts();
            GenerateResults();
        }

        Random random = new Random();
        public void GenerateResults()
        {
            try
            {
                // The original result goes first only on the first call, while Results is still
                // null.
                var generatedResults = Results != null ? new List<ResultModel>() : new List<ResultModel>() { result };
                for (int i = 0; i < 30; i++)
                {
                    // One font is drawn per variant and shared by all of its parts.
                    var font = fonts[random.Next(0, fonts.Count)];
                    var backgroundCol = helperService.GetBackgroundAndTextColor().BackgroundColor;
                    var value = new ValueModel(backgroundCol);
                    foreach (var data in result.Value.PrimaryTextData)
                    {
                        // Empty parts are skipped, so a variant holds only parts that have text.
                        if (!string.IsNullOrEmpty(data.Text))
                        {
                            string text = string.Empty;
                            // Next(100) returns 0 to 99, so values 0 to 50 (51 of 100) give UpperCase,
                            // which is all caps. Normal gives one capital and then lower case, so
                            // "acme" becomes "Acme".
                            switch (random.Next(100) <= 50 ? TextSize.UpperCase : TextSize.Normal)
                            {
                                case TextSize.Normal:
                                    text = data.Text[0].ToString().ToUpper() + data.Text.ToLower().Substring(1);
                                    break;
                                case TextSize.UpperCase:
                                    text = data.Text.ToUpper();
                                    break;
                            }

                            value.PrimaryTextData.Add(new ValueDataModel(text, helperService.GetTextColor(backgroundCol), font));
                        }
                    }
                    generatedResults.Add(new ResultModel(messenger, false, value, true));
                }

				// Earlier items are kept and the new batch is added after them.
				var allResults = Results != null ? Results.ToList() : new List<BaseResultModel>();
				allResults.AddRange(generatedResults);

                // Free users get one ad item at the end of each batch.
                if (!SettingsService.IsPro)
                {
                    allResults.Add(new ResultAdModel());
                }

                // Replacing the collection raises a single property change instead of one
                // notification per added item.
                Results = new MvxObservableCollection<BaseResultModel>(allResults);
            }
            catch (Exception ex)
            {
                // A failure leaves Results as it was, since it is assigned only at the end, and is
                // only logged.
                LogError(ex);
            }
        }
    }
}

using Android.App;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Droid.Views;
using BusinessNameGenerator.Host;
using BusinessNameGenerator.Model;
using Com.Jaredrummler.Android.Colorpicker;
using Google.Android.Material.Slider;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using Plugin.InAppBilling;
using System.Drawing;
using Xunit;
using Id = BusinessNameGenerator.Droid.Resource.Id;

namespace BusinessNameGenerator.Tests
{
    public class EditorTests : AppTestBase
    {
        /// <summary>
        /// This is the primary word colour that the add and edit tests expect.
        /// </summary>
        private static readonly int Gold = Color.FromArgb(212, 190, 29).ToArgb();

        /// <summary>
        /// Builds the line the dialog prints: title, message, then each button in parentheses. It
        /// needs at least two keys. With exactly two, the line ends in " | ".
        /// </summary>
        private static string Popup(params LanguageKey[] keys) => $"[dialog] {Text(keys[0])} | {Text(keys[1])} | " + string.Join(" | ", keys.Skip(2).Select(k => $"({Text(k)})"));

        /// <summary>
        /// Starts the app (with a recorded purchase if pro) and taps the favourite whose first line reads primaryText.
        /// </summary>
        private async Task<EditorViewModel> Edit(string primaryText, bool pro = false)
        {
            // The purchase is recorded before start, so the app's pro check at launch sees it.
            if (pro)
            {
                CrossInAppBilling.RecordPurchase("remove_ads");
            }
            await StartOnMainScreen();
            Assert.Equal(pro, SettingsService.IsPro);
            var list = Presenter.Tabs.OfType<FavoriteFragment>().First().View.FindViewById<MvxRecyclerView>(Id.rv_list);
            // Clicks the item as the list would. First throws if no favourite shows that text.
            list.ItemClick.Execute(Tab<FavoriteViewModel>().Favorite.First(f => f.PrimaryText == primaryText));
            AndroidHost.WaitForIdle();
            Assert.IsType<EditorActivity>(Screen);
            return ViewModel<EditorViewModel>();
        }

        private static async Task<T> Open<T>(IMvxAsyncCommand command) where T : class
        {
            await Tap(command);
            return ViewModel<T>();
        }

        /// <summary>
        /// Taps a sub-screen's Save and waits until the screen under it shows again.
        /// </summary>
        private static void Save<TBack>(IMvxCommand save) where TBack : Activity
        {
            // The screen underneath returns asynchronously after Execute, so it is polled for.
            save.Execute();
            Until(() => Screen is TBack);
            AndroidHost.WaitForIdle();
        }

        /// <summary>
        /// Passing true makes the picker report the colour to its listener, as a touch would.
        /// </summary>
        private static void Pick(Color color) => Screen.FindViewById<ColorPickerView>(Id.colorPickerView).SetColor(color.ToArgb(), true);

        private static Slider Slider(int id) => Screen.FindViewById<Slider>(id);

        [Fact]
        public async Task BackgroundColour_PickedAndSaved_ReachesTheEditor_LeavingUnsavedAsksFirst_AndOkDropsIt()
        {
            var editor = await Edit("Good");
            var colour = await Open<EditorColorViewModel>(editor.SetBackgroundColorCommand);
            Assert.Equal(ColorSelection.Background, colour.ColorSelection);
            Pick(Color.Teal);
            Save<EditorActivity>(colour.SaveCommand);
            Assert.Equal(Color.Teal.ToArgb(), editor.ValueToEdit.BackgroundColor.ToArgb());
            Assert.Contains("[toast] " + Text(LanguageKey.ChangesHaveBeenSaved), Output);

            // Leaving with unsaved editor changes asks first. Cancel stays on the editor.
            Screen.OnBackPressed();
            Assert.Contains(Popup(LanguageKey.Attention, LanguageKey.InfoPopupContent, LanguageKey.Ok, LanguageKey.CancelPopupButton), Output);
            ((AlertDialog)Dialog.LastShown).ClickButton(AlertDialog.ButtonNegative);
            Assert.IsType<EditorActivity>(Screen);
            Screen.OnBackPressed();
            ((AlertDialog)Dialog.LastShown).ClickButton(AlertDialog.ButtonPositive);
            AndroidHost.WaitForIdle();
            Assert.IsType<MainActivity>(Screen);
            Assert.All(await Mvx.IoCProvider.Resolve<IFavoriteRepository>().GetAll(), f => Assert.NotEqual(Color.Teal.ToArgb(), f.Value.BackgroundColor.ToArgb()));
        }

        [Fact]
        public async Task GradientBackground_Pro_StartsFromTheSolidColour_KeepsAtLeastTwo_AddsAColourAndADirection()
        {
            var editor = await Edit("Good", pro: true);
            var solid = editor.ValueToEdit.BackgroundColor.ToArgb();
            var gradient = await Open<EditorColorGradientViewModel>(editor.SetGradientBackgroundColorCommand);
            // A gradient starts as two copies of the solid colour.
            Assert.Equal(new[] { solid, solid }, gradient.Colors.Select(c => c.Color.ToArgb()));

            // Deleting below two colours is refused with a toast, so the count stays at 2.
            gradient.DeleteColorCommand.Execute(gradient.Colors[0]);
            Assert.Equal(2, gradient.Colors.Count);
            Assert.Contains("[toast] " + Text(LanguageKey.AtLeastTwoColorsForGradientDisplaying), Output);

            gradient.AddColorCommand.Execute();
            Pick(Color.Orange);
            gradient.ConfirmColorCommand.Execute();
            // Slider value 3 is saved as GradientDirection 2, one less.
            Slider(Id.colors_direction_slider).Value = 3;
            await Tap(gradient.SaveCommand);

            Assert.IsType<EditorActivity>(Screen);
            Assert.Equal(BackgroundType.Gradient, editor.ValueToEdit.BackgroundType);
            Assert.Equal(new[] { solid, solid, Color.Orange.ToArgb() }, editor.ValueToEdit.BackgroundColors.Select(c => c.ToArgb()));
            Assert.Equal(2, editor.ValueToEdit.GradientDirection);
        }

        [Fact]
        public async Task TextSize_SlidersSpanTheSettingsRange_AndSetSizesAlignmentAndSpacing()
        {
            var editor = await Edit("Good");
            await Tap(editor.SetTextSizeCommand);
            Assert.IsType<EditorTextSizeActivity>(Screen);
            // Both size sliders span MinTextSize to MaxTextSize.
            Assert.All(new[] { Slider(Id.primaryFontSizeSlider), Slider(Id.secondaryFontSizeSlider) }, s => Assert.Equal((SettingsService.MinTextSize, SettingsService.MaxTextSize), (s.ValueFrom, s.ValueTo)));

            Slider(Id.primaryFontSizeSlider).Value = 40;
            Slider(Id.secondaryFontSizeSlider).Value = 20;
            // The one alignment slider sets the alignment of both lines.
            Slider(Id.textAlignmentSlider).Value = 1;
            Slider(Id.lineSpacingSlider).Value = 70;
            Save<EditorActivity>(ViewModel<EditorTextSizeViewModel>().SaveCommand);

            var v = editor.ValueToEdit;
            Assert.Equal((40f, 20f, 1, 1, 70), (v.PrimaryTextSize, v.SecondaryTextSize, v.PrimaryTextAlignment, v.SecondaryTextAlignment, v.LineSpacing));
            Assert.Contains("[toast] " + Text(LanguageKey.editorIsComplete), Output);
        }

        [Fact]
        public async Task Font_FreeUser_PremiumFontRefusedWithThePopup_RegularFontAppliedToTheLineAtOnce()
        {
            var editor = await Edit("Good");
            var fonts = await Open<EditorFontViewModel>(editor.SetPrimaryFontCommand);

            // A premium font is refused for a free user, so the first word keeps
            // Montserrat_Medium.
            fonts.SelectFontCommand.Execute(fonts.Results.First(f => f.IsPremiumFont));
            Assert.Contains(Popup(LanguageKey.Ooops, LanguageKey.PleaseUpgradeProToAccessThisFeature, LanguageKey.Upgrade), Output);
            Assert.Equal(Font.Montserrat_Medium, editor.ValueToEdit.PrimaryTextData[0].Font);

            fonts.SelectFontCommand.Execute(fonts.Results.First(f => f.Font == Font.Aileron_Regular));
            // The font is applied in the background. The secondary line keeps its font, and the
            // font screen stays open.
            Until(() => editor.ValueToEdit.PrimaryTextData[0].Font == Font.Aileron_Regular);
            Assert.Equal(Font.Mosk_SemiBold, editor.ValueToEdit.SecondaryTextData[0].Font);
            Assert.Contains("[toast] " + Text(LanguageKey.FontSuccessfullyChanged), Output);
            Assert.IsType<EditorFontActivity>(Screen);
        }

        [Fact]
        public async Task TextStyle_ItalicAndShadow_RestoreShadowDefaults_ShadowColourThroughTheColourScreen()
        {
            var editor = await Edit("Good");
            var style = await Open<EditorTextStyleViewModel>(editor.SetPrimaryTextStyleCommand);
            style.IsItalic = true;
            style.IsShadow = true;
            Slider(Id.sld_shadow_size).Value = 25;
            Assert.Equal(25f, style.ShadowSize);
            // Restoring sets the shadow to size 10, offset 38 by 38, in light grey, replacing the
            // 25 set above.
            style.RestoreShadowSettingsCommand.Execute();
            Assert.Equal((10f, 38f, 38f, Color.LightGray.ToArgb()), (style.ShadowSize, style.ShadowX, style.ShadowY, style.ShadowColor.ToArgb()));
            Assert.Contains("[toast] " + Text(LanguageKey.shadowStyleIsComplete), Output);

            var colour = await Open<EditorColorViewModel>(style.SetShadowColorCommand);
            Pick(Color.Navy);
            Save<EditorTextStyleActivity>(colour.SaveCommand);
            Assert.Equal(Color.Navy.ToArgb(), style.ShadowColor.ToArgb());
            await Tap(style.SaveCommand);

            Assert.IsType<EditorActivity>(Screen);
            var good = editor.ValueToEdit.PrimaryTextData[0];
            Assert.Equal((true, true, 10f, Color.Navy.ToArgb()), (good.IsItalic, good.IsShadow, good.ShadowSize, good.ShadowColor.ToArgb()));
            // The saved shadow colour is added to the last used colours.
            Assert.Contains(EditorViewModel.LastUsedColors, c => c.Color.ToArgb() == Color.Navy.ToArgb());
        }

        [Fact]
        public async Task TextStyle_OfOneWord_WeightsComeFromItsOwnFont_RestoreBringsTheWeightBack()
        {
            var editor = await Edit("GoodBrand", pro: true);
            // Selecting the second word opens the edit screen for that word alone.
            await editor.SelectPrimaryValueCommand.ExecuteAsync(editor.PrimaryValues[1]);
            AndroidHost.WaitForIdle();
            var style = await Open<EditorTextStyleViewModel>(ViewModel<EditorEditValueViewModel>().SetStyleCommand);
            var weight = style.FontIndex;

            // Weight 1 changes only the second word, which stays in its own Mosk family. The first
            // word keeps Montserrat_Medium.
            Slider(Id.sld_font_weight).Value = 1;
            Assert.Equal((Font.Montserrat_Medium, "Mosk"), (style.ValueToEdit.PrimaryTextData[0].Font, style.ValueToEdit.PrimaryTextData[1].Font.ToString().Split('_')[0]));
            // The restore menu item brings back the earlier weight index and Mosk_SemiBold.
            Assert.True(Screen.PerformOptionsItemSelected(Id.action_restore));
            Assert.Equal((weight, Font.Mosk_SemiBold), (style.FontIndex, style.ValueToEdit.PrimaryTextData[1].Font));
        }

        [Fact]
        public async Task AddAWord_JoinsTheLineInTheLastWordsFontAndColour_ItsStyleIsProOnly()
        {
            var editor = await Edit("Good");
            var add = await Open<EditorAddValueViewModel>(editor.AddPrimaryValueCommand);
            // A free user gets a popup instead of the style screen for a new word.
            await Tap(add.SetStyleCommand);
            Assert.Contains(Popup(LanguageKey.Attention, LanguageKey.ChangeStyleNotPurchasedMessage, LanguageKey.Ok), Output);

            add.Text = "Co";
            Save<EditorActivity>(add.SaveCommand);
            Assert.Equal(new[] { "Good", "Co" }, editor.PrimaryValues.Select(v => v.Value));
            var co = editor.ValueToEdit.PrimaryTextData[1];
            // The new word takes the font and colour of the last word.
            Assert.Equal((Font.Montserrat_Medium, Gold), (co.Font, co.Color.ToArgb()));
        }

        [Fact]
        public async Task EditAWord_NewTextAndAColourFromTheColourScreen_ChangeOnlyThatWord()
        {
            var editor = await Edit("GoodBrand");
            await editor.SelectPrimaryValueCommand.ExecuteAsync(editor.PrimaryValues[1]);
            AndroidHost.WaitForIdle();
            var edit = ViewModel<EditorEditValueViewModel>();
            Assert.Equal("Brand", edit.Text);

            edit.Text = "Mark";
            var colour = await Open<EditorColorViewModel>(edit.SetTextColorCommand);
            Pick(Color.Coral);
            Save<EditorEditValueActivity>(colour.SaveCommand);
            Assert.Equal(Color.Coral.ToArgb(), edit.TextColor.ToArgb());
            Save<EditorActivity>(edit.SaveCommand);

            Assert.Equal(new[] { "Good", "Mark" }, editor.PrimaryValues.Select(v => v.Value));
            // Only the edited word changes colour; the first keeps gold.
            Assert.Equal(new[] { Gold, Color.Coral.ToArgb() }, editor.ValueToEdit.PrimaryTextData.Select(t => t.Color.ToArgb()));
        }

        [Fact]
        public async Task DeleteAWord_TheLastPrimaryWordStays_SaveUpdatesTableAndTab_AndARestartReadsItBack()
        {
            var editor = await Edit("GoodBrand");
            // Deletion finishes in the background, so the word count is polled.
            editor.PrimaryValues[1].DeleteCommand.Execute();
            Until(() => editor.PrimaryValues.Count == 1);
            // The last primary word cannot be removed, and a toast says so.
            editor.PrimaryValues[0].DeleteCommand.Execute();
            Until(() => Output.Contains("[toast] " + Text(LanguageKey.CannotRemoveOne)));
            Assert.Equal(new[] { "Good" }, editor.ValueToEdit.PrimaryTextData.Select(t => t.Text));

            await Tap(editor.SaveCommand);
            Until(() => Screen is MainActivity);
            Assert.Contains("[toast] " + Text(LanguageKey.ItemUpdated), Output);
            Assert.Contains(Tab<FavoriteViewModel>().Favorite, f => f.PrimaryText == "Good" && f.SecondaryText == "");

            // Starting again reads the same folder, so the update must have reached the database.
            Start();
            Assert.DoesNotContain(Tab<FavoriteViewModel>().Favorite, f => f.PrimaryText == "GoodBrand");
            var stored = await Mvx.IoCProvider.Resolve<IFavoriteRepository>().GetAll();
            Assert.Contains(stored, s => s.Value.PrimaryTextData.Count == 1 && s.Value.PrimaryTextData[0].Text == "Good" && s.Value.SecondaryTextData.Count == 0);
        }

        [Fact]
        public async Task Pro_RandomRestyleTakesThePickedVariant_AndShareSavesTheImageAndOpensTheChooser()
        {
            var editor = await Edit("Good", pro: true);
            var random = await Open<EditorRandomResultsViewModel>(editor.RandomStyleCommand);
            // The first result is the current style, so the second is a real variant.
            Assert.Equal(Helper.GetValueString(editor.ValueToEdit), Helper.GetValueString(random.Results[0].Value));
            var picked = random.Results[1].Value;
            await random.ItemClickCommand.ExecuteAsync(random.Results[1]);
            AndroidHost.WaitForIdle();

            Assert.IsType<EditorActivity>(Screen);
            Assert.Equal(Helper.GetValueString(picked), Helper.GetValueString(editor.ValueToEdit));
            Assert.Contains("[toast] " + Text(LanguageKey.updateIsComplete), Output);

            // Sharing first saves the image, then opens a chooser for a JPEG SEND intent.
            Assert.True(Screen.PerformOptionsItemSelected(Id.action_share));
            Until(() => Output.Contains("[intent] chooser"));
            Assert.Contains("[media] image", Output);
            Assert.Contains($"[intent] chooser \"{Text(LanguageKey.share_image)}\": android.intent.action.SEND image/jpeg", Output);
        }

        [Fact]
        public async Task Pro_RandomRestyle_OfANameWhoseSecondWordWasCleared_StillListsTheVariants()
        {
            var editor = await Edit("Good", pro: true);
            await editor.SelectSecondaryValueCommand.ExecuteAsync(editor.SecondaryValues[0]);
            AndroidHost.WaitForIdle();
            var edit = ViewModel<EditorEditValueViewModel>();
            // This clears the second line's only word.
            edit.Text = "";
            Save<EditorActivity>(edit.SaveCommand);

            var random = await Open<EditorRandomResultsViewModel>(editor.RandomStyleCommand);
            // A name with an empty second line still lists 21 results.
            Assert.Equal(21, random.Results.Count);
        }

        [Fact]
        public async Task FreeUser_GradientRandomRestyleAndShare_GetThePopupOnly()
        {
            var editor = await Edit("Good");
            await Tap(editor.SetGradientBackgroundColorCommand);
            await Tap(editor.RandomStyleCommand);
            Assert.True(Screen.PerformOptionsItemSelected(Id.action_share));

            var pro = Popup(LanguageKey.Pro, LanguageKey.ProContent, LanguageKey.Accept);
            // Gradient and random restyle each print the pro popup once. Share shows the media
            // popup instead and saves nothing.
            Assert.Equal(2, Output.Split('\n').Count(l => l.TrimEnd() == pro));
            Assert.Contains(Popup(LanguageKey.PRO_alert_download, LanguageKey.We_need_your_PhotoMedia_files_to_save_the_picture, LanguageKey.Ok), Output);
            Assert.DoesNotContain("[media]", Output);
            Assert.IsType<EditorActivity>(Screen);
            Assert.Equal(BackgroundType.Solid, editor.ValueToEdit.BackgroundType);
        }
    }
}

/*
 * Edits one saved favorite. Prepare receives the ResultModel, records its name, color and font as
 * originals, and selects the matching entries from lazily built font and color lists. Picking a
 * font or color writes straight into that ResultModel, while the name stays local until Save. Save
 * and Delete load the favorites JSON from SettingsService, find the entry by Id, change or remove
 * it, store the JSON back, show a toast and close with a true ResponseResult. Undo restores the
 * recorded originals. Prepare must run before the selection setters fire, because they write to
 * Result.
 */
using BusinessNameGenerator.Core.Models;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class FavoriteDetailsViewModel : BaseViewModel, IMvxViewModel<ResultModel, ResponseResult>
    {
        /// <summary>
        /// The favorite passed to Prepare; font and color picks write into it at once, and the name
        /// only on Save.
        /// </summary>
        public ResultModel Result { get; set; }
        /// <summary>
        /// Raised with a null sender each time SelectedFont is set, so the view can redraw with the
        /// new font.
        /// </summary>
        public EventHandler UpdateFontEvent { get; set; }
        /// <summary>
        /// Snapshot taken in Prepare; UndoCommand resets to these values rather than to Result,
        /// because the selection setters overwrite Result.
        /// </summary>
        string originalName;
        Color originalColor;
        Font originalFont;
        /// <summary>
        /// Cancelled in ViewDestroy if the view finishes before this task completes.
        /// </summary>
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public FavoriteDetailsViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        public void Prepare(ResultModel result)
        {
            Result = result;
            Name = originalName = result.Name;
            Color = originalColor = result.Color;
            originalFont = result.Font;
            // Matched by Font value; setting SelectedFont here also writes the same font back to
            // Result and raises UpdateFontEvent.
            SelectedFont = Fonts.FirstOrDefault(x => x.Font == result.Font);
            // Setting SelectedColor also sets Color and Result.Color, which already hold this
            // value at this point.
            SelectedColor = Colors.FirstOrDefault(x => x.Color == result.Color);
        }

        #region override
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Only a finishing view cancels; TrySetCanceled leaves a task that has already
            // finished untouched, so a completed close keeps its result.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
                CloseCompletionSource?.TrySetCanceled();

            base.ViewDestroy(viewFinishing);
        }
        #endregion

        #region commands
        IMvxAsyncCommand _deleteCommand;
        public IMvxAsyncCommand DeleteCommand
        {
            get
            {
                return _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand(async () =>
                {
                    await ProcessIsBusy(async () =>
                    {
                        // Reads the stored list when the command runs, so changes saved elsewhere
                        // since Prepare are kept; only the entry with this Id is touched.
                        var favorite = JsonConvert.DeserializeObject<List<ResultModel>>(SettingsService.Favorite);
                        var item = favorite.FirstOrDefault(x => x.Id == Result.Id);
                        // List.Remove returns false and leaves the list as it is when item is null
                        // or absent, so in that case the stored JSON is rewritten unchanged.
                        favorite.Remove(item);

                        SettingsService.Favorite = JsonConvert.SerializeObject(favorite);
                        ShowToast(LanguageKey.TheNameHasBeenRemoved);
                        // Hands true back as the navigation result.
                        await NavigationService.Close(this, new ResponseResult(true));
                    }, 50);
                }));
            }
        }

        IMvxAsyncCommand _undoCommand;
        public IMvxAsyncCommand UndoCommand
        {
            get
            {
                return _undoCommand ?? (_undoCommand = new MvxAsyncCommand(async () =>
                {
                    await ProcessIsBusy(() =>
                    {
                        // Name goes back first; the two selection setters below then reset
                        // Result.Color, Color and Result.Font to the originals.
                        Name = originalName;
                        Color = originalColor;
                        // Matched by Color equality against the cached Colors list, the same list
                        // the picker binds to.
                        SelectedColor = Colors.FirstOrDefault(x => x.Color == originalColor);
                        SelectedFont = Fonts.FirstOrDefault(x => x.Font == originalFont);
                    }, 50);
                }));
            }
        }

        IMvxAsyncCommand _saveCommand;
        public IMvxAsyncCommand SaveCommand
        {
            get
            {
                return _saveCommand ?? (_saveCommand = new MvxAsyncCommand(async () =>
                {
                    await ProcessIsBusy(async () =>
                    {
                        var favorite = JsonConvert.DeserializeObject<List<ResultModel>>(SettingsService.Favorite);
                        var item = favorite.FirstOrDefault(x => x.Id == Result.Id);
                        // Chained assignments update both the stored entry and the in-memory
                        // Result, so the passed object shows the edit without a reload.
                        Result.Name = item.Name = Name;
                        Result.Color = item.Color = Color;
                        // The font comes from SelectedFont, so Save expects a selection to exist.
                        Result.Font = item.Font = SelectedFont.Font;
                        SettingsService.Favorite = JsonConvert.SerializeObject(favorite);
                        ShowToast(LanguageKey.TheNameHasBeenSaved);
                        await NavigationService.Close(this, new ResponseResult(true));
                    }, 50);
                }));
            }
        }
        #endregion

        #region Properties

        string _name;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        FontModel _selectedFont;
        public FontModel SelectedFont
        {
            get { return _selectedFont; }
            // Expects a non-null FontModel, because it reads value.Font right after storing it.
            // Unlike Name, the choice reaches Result at once, before Save.
            set
            {
                SetProperty(ref _selectedFont, value);
                Result.Font = value.Font;
                UpdateFontEvent?.Invoke(null, EventArgs.Empty);
            }
        }

        List<FontModel> _fonts;
        public List<FontModel> Fonts
        {
            get
            {
                // Built once per view model instance; Prepare and Undo search this same list, so
                // the entry they select is the object the picker shows.
                if (_fonts == null)
                {
                    _fonts = new List<FontModel>()
                    {
                        new FontModel("Akaya Telivigala", Font.AkayaTelivigala_Regular),
                        new FontModel("Andada Pro", Font.AndadaPro_VariableFont),
                        new FontModel("Archivo Narrow", Font.ArchivoNarrow_Regular),
                        new FontModel("Baloo Paaji 2 Bold", Font.Baloo_Paaji_2_Bold),
                        new FontModel("Baloo Paaji 2", Font.Baloo_Paaji_2_Regular),
                        new FontModel("Bebas Neue", Font.BebasNeue_Regular),
                        new FontModel("Bio Rhyme", Font.BioRhyme_Regular),
                        new FontModel("Concert One", Font.ConcertOne_Regular),
                        new FontModel("Cormorant", Font.Cormorant_Regular),
                        new FontModel("Dancing Script", Font.DancingScript_VariableFont),
                        new FontModel("Encode Sans", Font.EncodeSans_VariableFont),
                        new FontModel("Epilogue", Font.Epilogue_VariableFont),
                        new FontModel("Hahmlet", Font.Hahmlet_VariableFont),
                        new FontModel("Inter", Font.Inter_VariableFont),
                        new FontModel("JetBrains Mono", Font.JetBrainsMono_VariableFont),
                        new FontModel("Lato", Font.Lato_Regular),
                        new FontModel("Lora", Font.Lora_VariableFont),
                        new FontModel("Manrope", Font.Manrope_VariableFont),
                        new FontModel("Merriweather", Font.Merriweather_Regular),
                        new FontModel("Montserrat", Font.Montserrat_Regular),
                        new FontModel("Nunito", Font.Nunito_Regular),
                        new FontModel("Nunito Sans", Font.NunitoSans_Regular),
                        new FontModel("Open Sans", Font.OpenSans_Regular),
                        new FontModel("Orbitron", Font.Orbitron_VariableFont),
                        new FontModel("Oswald", Font.Oswald_VariableFont),
                        new FontModel("Oxygen", Font.Oxygen_Regular),
                        new FontModel("Playfair Display", Font.PlayfairDisplay_VariableFont),
                        new FontModel("Poppins", Font.Poppins_Regular),
                        new FontModel("Prompt", Font.Prompt_Regular),
                        new FontModel("PT Sans", Font.PTSans_Regular),
                        new FontModel("Raleway", Font.Raleway_VariableFont),
                        new FontModel("Reggae One", Font.ReggaeOne_Regular),
                        new FontModel("Roboto", Font.Roboto_Regular),
                        new FontModel("Slabo 27px", Font.Slabo27px_Regular),
                        new FontModel("Sora", Font.Sora_VariableFont),
                        new FontModel("Source Sans Pro", Font.SourceSansPro_Regular),
                        new FontModel("Spectral", Font.Spectral_Regular),
                        new FontModel("Work Sans", Font.WorkSans_VariableFont)
                    };
                }
                return _fonts;
            }
        }

        Color _color;
        public Color Color
        {
            get { return _color; }
            set { SetProperty(ref _color, value); }
        }

        ColorModel _selectedColor;
        public ColorModel SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                // Keeps three values in step: the selected entry, Result.Color and the Color
                // property that Save reads. Example: picking the entry for (0,200,83) sets all
                // three to that color.
                SetProperty(ref _selectedColor, value);
                Result.Color = value.Color;
                Color = value.Color;
            }
        }

        List<ColorModel> _colors;
        public List<ColorModel> Colors
        {
            get
            {
                if (_colors == null)
                {
                    // Cached so that selections point into one list, since GetColors returns fresh
                    // objects on each call.
                    _colors = Helper.GetColors();
                }
                return _colors;
            }
        }
        #endregion
    }
}

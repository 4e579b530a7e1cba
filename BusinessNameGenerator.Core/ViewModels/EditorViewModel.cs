/*
 * Edits a saved favorite's value and writes the result back through the favorite repository.
 * ViewCreated makes two independent copies of model.Value: value stays untouched for RestoreData
 * to copy from, and ValueToEdit is the copy that editing changes. Each command opens a sub-editor
 * and passes it ValueToEdit, almost always as a JSON string. Those screens report back through
 * messenger messages, which replace ValueToEdit, record colors and may rebuild the PrimaryValues
 * and SecondaryValues lists through InitValues. SpecificPrepare must run before ViewCreated, and
 * ViewDestroy undoes the subscriptions and clears the static LastUsedColors list.
 */
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Service;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BusinessNameGenerator.Core.ViewModels
{
	/// <summary>
	/// The generic argument is the navigation parameter type, so SpecificPrepare receives the
	/// FavoriteModel to edit.
	/// </summary>
	public class EditorViewModel : BaseEditorViewModel<FavoriteModel>
	{
		#region Constructor

		/// <summary>
		/// Used only by ContinueCommand, which persists the edited entity.
		/// </summary>
		private readonly IFavoriteRepository _favoriteRepository;
		public EditorViewModel(Microsoft.Extensions.Logging.ILoggerFactory logProvider, IMvxNavigationService navigationService, IFavoriteRepository favoriteRepository)
			: base(logProvider, navigationService)
		{
			_favoriteRepository = favoriteRepository;
		}

		#endregion

		#region Subscriptions

		/// <summary>
		/// These tokens come from Subscribe in ViewCreated, and ViewDestroy hands each one back to
		/// Unsubscribe so the handlers stop running once the view is gone.
		/// </summary>
		private MvxSubscriptionToken updateBackgroundColorMessageToken;
		private MvxSubscriptionToken updateEditorValueMessageToken;
		private MvxSubscriptionToken updateStyleValueMessageToken;
		private MvxSubscriptionToken deleteValueMessageToken;

		#endregion

		#region Properties

		/// <summary>
		/// Static, so every EditorViewModel instance shares it. SetLastUsedColor keeps it most
		/// recent first with no duplicate colors, ViewCreated fills it only while it is empty, and
		/// ViewDestroy clears it.
		/// </summary>
		public static List<ColorModel> LastUsedColors = new List<ColorModel>();

		/// <summary>
		/// Set by SpecificPrepare and must be non-null before ViewCreated, because ViewCreated
		/// reads model.Value.
		/// </summary>
		private FavoriteModel model { get; set; }

		// Local variable used to add new values with the same font and color as the last added
		// This it used instead of the global last used as it may be different
		private Font defaultFont;
		/// <summary>
		/// Both defaults are taken from the last primary entry each time InitValues runs.
		/// </summary>
		private Color defaultTextColor;

		#endregion

		#region UI properties

		private MvxObservableCollection<TextValueModel> _primaryValues;
		private MvxObservableCollection<TextValueModel> _secondaryValues;
		private bool _isBackgroundMenuVisible;
		/// <summary>
		/// The general menu starts visible, and each Show*MenuCommand hides it before showing its
		/// own menu.
		/// </summary>
		private bool _isGeneralMenuVisible = true;
		private bool _isPrimaryMenuVisible;
		private bool _isSecondaryMenuVisible;
		/// <summary>
		/// A plain auto-property, so unlike the bound properties below it raises no change
		/// notification.
		/// </summary>
		public int SelectedIndex { get; set; }
		/// <summary>
		/// True when any entry in that group uses a premium font, which blocks that group's style
		/// command for users who are not pro.
		/// </summary>
		private bool _isPrimaryTextPremiumFont;
		private bool _isSecondaryTextPremiumFont;

		#endregion

		#region Lifecycle

		/// <summary>
		/// Only stores the parameter, and ViewCreated later depends on it.
		/// </summary>
		public override void SpecificPrepare(FavoriteModel parameter)
		{
			model = parameter;
		}

		public override void ViewCreated()
		{
			base.ViewCreated();

			// The serialize and deserialize round trip produces copies that share no references,
			// so edits leave model.Value alone until ContinueCommand saves them.
			value = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(model.Value));
			ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));

			// Initialize menu vars only in the first load and to save last used colors
			if (!LastUsedColors.Any())
			{
				(ValueToEdit.BackgroundType == BackgroundType.Gradient ? ValueToEdit.BackgroundColors : new List<Color>() { ValueToEdit.BackgroundColor }).ForEach(x =>
				{
					// A gradient records its whole BackgroundColors list, and any other type
					// records a one-item list with BackgroundColor. Each color is inserted at the
					// front, so a gradient of [A, B] leaves the list as [B, A].
					SetLastUsedColor(x);
				});

				// Text colors are recorded after the background colors, so they end up ahead of
				// them in the list.
				SetTextColors();
			}

			// A color screen sends back a whole new ValueModel. This handler records its
			// background colors but does not rebuild the text lists.
			updateBackgroundColorMessageToken = messenger.Subscribe<UpdateBackgroundColorMessage>((message) =>
			{
				ValueToEdit = message.Value;
				if (ValueToEdit != null)
				{
					(ValueToEdit.BackgroundType == BackgroundType.Gradient ? ValueToEdit.BackgroundColors : new List<Color>() { ValueToEdit.BackgroundColor }).ForEach(x =>
					{
						SetLastUsedColor(x);
					});

					// Tells the view whether the restore button should be enabled, based on
					// HasChanges.
					SetRestoreButtonEvent?.Invoke(this, HasChanges);
				}
			});

			// A full replacement of the value. Unlike the background handler, it also records text
			// colors and calls InitValues, because the text entries may have changed.
			updateEditorValueMessageToken = messenger.Subscribe<UpdateEditorValueMessage>((message) =>
			{
				ValueToEdit = message.Value;

				if (ValueToEdit != null)
				{
					(ValueToEdit.BackgroundType == BackgroundType.Gradient ? ValueToEdit.BackgroundColors : new List<Color>() { ValueToEdit.BackgroundColor }).ForEach(x =>
					{
						SetLastUsedColor(x);
					});

					SetTextColors();

					SetRestoreButtonEvent?.Invoke(this, HasChanges);

					InitValues();
				}
			});

			// Only records the color, and ValueToEdit is not touched.
			updateStyleValueMessageToken = messenger.Subscribe<UpdateStyleValueMessage>((message) =>
			{
				SetLastUsedColor(message.Color);
			});

			deleteValueMessageToken = messenger.Subscribe<DeleteValueMessage>((message) =>
			{
				TextValueModel sender = (TextValueModel)message.Sender;
				if (sender != null)
				{
					if (message.IsPrimaryText)
					{
						// At least one primary entry must remain, because InitValues calls Last()
						// on the primary list. Secondary entries have no such limit and can all be
						// removed.
						if (PrimaryValues.Count == 1)
						{
							ShowToast(LanguageKey.CannotRemoveOne, false);
							return;
						}

						PrimaryValues.Remove(sender);

						// Renumbers the remaining items so each Index again matches its position,
						// which is the index the select commands pass on.
						for (int i = 0; i < PrimaryValues.Count; i++)
						{
							PrimaryValues[i].Index = i;
						}

						// sender has already left the collection, so the loop did not change its
						// Index, and it still points at its own entry. For example, removing item
						// 1 of three renumbers the other two to 0 and 1, and then RemoveAt(1)
						// runs.
						ValueToEdit.PrimaryTextData.RemoveAt(sender.Index);
					}
					else
					{
						SecondaryValues.Remove(sender);

						for (int i = 0; i < SecondaryValues.Count; i++)
						{
							SecondaryValues[i].Index = i;
						}

						ValueToEdit.SecondaryTextData.RemoveAt(sender.Index);
					}

					// ValueToEdit was changed in place rather than replaced, so bindings have to
					// be notified by hand.
					RaisePropertyChanged(() => ValueToEdit);

					SetRestoreButtonEvent?.Invoke(this, HasChanges);
				}
			});

			InitValues();
		}

		/// <summary>
		/// Clearing the shared list lets the next editor's ViewCreated find it empty and refill it
		/// from its own value.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			messenger.Unsubscribe<UpdateBackgroundColorMessage>(updateBackgroundColorMessageToken);
			messenger.Unsubscribe<UpdateEditorValueMessage>(updateEditorValueMessageToken);
			messenger.Unsubscribe<UpdateStyleValueMessage>(updateStyleValueMessageToken);
			messenger.Unsubscribe<DeleteValueMessage>(deleteValueMessageToken);
			LastUsedColors.Clear();
			base.ViewDestroy(viewFinishing);
		}

		public override void RestoreData()
		{
			base.RestoreData();

			// Copies again from value, so every restore starts from the original and not from an
			// earlier restored copy.
			ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));

			InitValues();

			ShowToast(LanguageKey.RestoredEditor, false);
			// The value now matches the baseline, so the restore button is disabled.
			SetRestoreButtonEvent?.Invoke(this, false);
		}

		/// <summary>
		/// Records primary colors first and secondary colors after them, so the last secondary
		/// color ends up at the front.
		/// </summary>
		private void SetTextColors()
		{
			foreach (ValueDataModel textData in ValueToEdit.PrimaryTextData)
			{
				SetLastUsedColor(textData.Color);
			}
			foreach (ValueDataModel textData in ValueToEdit.SecondaryTextData)
			{
				SetLastUsedColor(textData.Color);
			}
		}

		/// <summary>
		/// Wraps each text entry in a TextValueModel whose index is its position in the data list,
		/// with the flag telling primary from secondary. PrimaryTextData must have at least one
		/// entry, because Last() throws on an empty list.
		/// </summary>
		private void InitValues()
		{
			List<TextValueModel> primaryValues = new List<TextValueModel>();
			List<TextValueModel> secondaryValues = new List<TextValueModel>();

			for (int i = 0; i < ValueToEdit.PrimaryTextData.Count; i++)
			{
				primaryValues.Add(new TextValueModel(messenger, i, ValueToEdit.PrimaryTextData[i].Text, ValueToEdit.PrimaryTextData[i].Color, 
					ValueToEdit.PrimaryTextData[i].Font, true));
			}
			for (int i = 0; i < ValueToEdit.SecondaryTextData.Count; i++)
			{
				secondaryValues.Add(new TextValueModel(messenger, i, ValueToEdit.SecondaryTextData[i].Text,  ValueToEdit.SecondaryTextData[i].Color,
					ValueToEdit.SecondaryTextData[i].Font, false));
			}

			defaultFont = primaryValues.Last().Font;
			defaultTextColor = primaryValues.Last().Color;

			// Both collections are replaced as a whole, and the property setters raise change
			// notifications.
			PrimaryValues = new MvxObservableCollection<TextValueModel>(primaryValues);
			SecondaryValues = new MvxObservableCollection<TextValueModel>(secondaryValues);

			IsPrimaryTextPremiumFont = primaryValues.Any(x => x.Font.IsPremiumFont());
			IsSecondaryTextPremiumFont = secondaryValues != null && secondaryValues.Any(x => x.Font.IsPremiumFont());
		}

		// Method to avoid duplicates. If the same color is used, it will be moved to the first place
		private void SetLastUsedColor(Color color)
		{
			ColorModel newColor = new ColorModel(color);
			// Colors are matched by equality. For example, adding Blue to [Red, Blue] gives [Blue,
			// Red], so the list only grows when a new color arrives.
			var existingColor = LastUsedColors.FirstOrDefault(x => x.Color == newColor.Color);
			if (existingColor != null)
			{
				LastUsedColors.Remove(existingColor);
			}
			LastUsedColors.Insert(0, newColor);
		}

		#endregion

		#region Commands

		private IMvxAsyncCommand _randomStyleCommand { get; set; }
		/// <summary>
		/// Pro users only. This command passes ValueToEdit as a typed parameter rather than a JSON
		/// string.
		/// </summary>
		public IMvxAsyncCommand RandomStyleCommand
		{
			get
			{
				// Each command is built on the first read and cached, so bindings always get the
				// same instance. The same pattern applies to every command below.
				_randomStyleCommand = _randomStyleCommand ?? new MvxAsyncCommand(async () =>
				{
					if (!SettingsService.IsPro)
					{
						ShowPopup(LanguageKey.Pro, LanguageKey.ProContent, LanguageKey.Accept, () => { });
						return;
					}

					await NavigationService.Navigate<EditorRandomResultsViewModel, ValueModel>(ValueToEdit);
				});

				return _randomStyleCommand;
			}
		}

		private IMvxAsyncCommand _setBackgroundColorCommand { get; set; }
		public IMvxAsyncCommand SetBackgroundColorCommand
		{
			get
			{
				_setBackgroundColorCommand = _setBackgroundColorCommand ?? new MvxAsyncCommand(async () =>
				{
					// The anonymous object's property names become the JSON keys, so renaming one
					// changes the payload the color screen receives.
					await NavigationService.Navigate<EditorColorViewModel, string>(JsonConvert.SerializeObject(new { ColorSelection = ColorSelection.Background, Value = ValueToEdit }));
				});

				return _setBackgroundColorCommand;
			}
		}

		private IMvxAsyncCommand _setGradientBackgroundColorCommand { get; set; }
		public IMvxAsyncCommand SetGradientBackgroundColorCommand
		{
			get
			{
				_setGradientBackgroundColorCommand = _setGradientBackgroundColorCommand ?? new MvxAsyncCommand(async () =>
				{
					if (!SettingsService.IsPro)
					{
						ShowPopup(LanguageKey.Pro, LanguageKey.ProContent, LanguageKey.Accept, () => { });
						return;
					}

					await NavigationService.Navigate<EditorColorGradientViewModel, string>(JsonConvert.SerializeObject(new { Value = ValueToEdit }));
				});

				return _setGradientBackgroundColorCommand;
			}
		}

		private IMvxCommand _showBackgroundMenuCommand { get; set; }
		public IMvxCommand ShowBackgroundMenuCommand
		{
			get
			{
				// None of the commands here set IsGeneralMenuVisible back to true.
				_showBackgroundMenuCommand = _showBackgroundMenuCommand ?? new MvxCommand(() =>
				{
					IsGeneralMenuVisible = false;
					IsBackgroundMenuVisible = true;
				});

				return _showBackgroundMenuCommand;
			}
		}

		private IMvxCommand _showPrimaryMenuCommand { get; set; }
		public IMvxCommand ShowPrimaryMenuCommand
		{
			get
			{
				_showPrimaryMenuCommand = _showPrimaryMenuCommand ?? new MvxCommand(() =>
				{
					IsGeneralMenuVisible = false;
					IsPrimaryMenuVisible = true;
				});

				return _showPrimaryMenuCommand;
			}
		}

		private IMvxCommand _showSecondaryMenuCommand { get; set; }
		public IMvxCommand ShowSecondaryMenuCommand
		{
			get
			{
				_showSecondaryMenuCommand = _showSecondaryMenuCommand ?? new MvxCommand(() =>
				{
					IsGeneralMenuVisible = false;
					IsSecondaryMenuVisible = true;
				});

				return _showSecondaryMenuCommand;
			}
		}

		private IMvxAsyncCommand _setTextSizeCommand { get; set; }
		public IMvxAsyncCommand SetTextSizeCommand
		{
			get
			{
				_setTextSizeCommand = _setTextSizeCommand ?? new MvxAsyncCommand(async () =>
				{
					await NavigationService.Navigate<EditorTextSizeViewModel, string>(JsonConvert.SerializeObject(new { Value = ValueToEdit }));
				});

				return _setTextSizeCommand;
			}
		}

		private IMvxAsyncCommand _setPrimaryTextStyleCommand { get; set; }
		public IMvxAsyncCommand SetPrimaryTextStyleCommand
		{
			get
			{
				_setPrimaryTextStyleCommand = _setPrimaryTextStyleCommand ?? new MvxAsyncCommand(async () =>
				{
					// Users who are not pro are blocked only while a premium font is in use.
					if (!SettingsService.IsPro && IsPrimaryTextPremiumFont)
					{
						ShowPopup(LanguageKey.Pro, LanguageKey.ProContent, LanguageKey.Accept, () => { });
						return;
					}

					await NavigationService.Navigate<EditorTextStyleViewModel, string>(JsonConvert.SerializeObject(new { Value = ValueToEdit, IsPrimaryValue = true }));
				});

				return _setPrimaryTextStyleCommand;
			}
		}

		private IMvxAsyncCommand _setSecondaryTextStyleCommand { get; set; }
		public IMvxAsyncCommand SetSecondaryTextStyleCommand
		{
			get
			{
				_setSecondaryTextStyleCommand = _setSecondaryTextStyleCommand ?? new MvxAsyncCommand(async () =>
				{
					if (!SettingsService.IsPro && IsSecondaryTextPremiumFont)
					{
						ShowPopup(LanguageKey.Pro, LanguageKey.ProContent, LanguageKey.Accept, () => { });
						return;
					}

					// The pro check runs first and the empty-secondary check second, so a user who
					// is not pro sees the pro popup even when there is no secondary text.
					if (!ValueToEdit.SecondaryTextData.Any())
					{
						ShowToast(LanguageKey.NeedSecondaryText, false);
						return;
					}

					await NavigationService.Navigate<EditorTextStyleViewModel, string>(JsonConvert.SerializeObject(new { Value = ValueToEdit, IsPrimaryValue = false }));
				});

				return _setSecondaryTextStyleCommand;
			}
		}

		private IMvxAsyncCommand _addPrimaryValueCommand { get; set; }
		public IMvxAsyncCommand AddPrimaryValueCommand
		{
			get
			{
				_addPrimaryValueCommand = _addPrimaryValueCommand ?? new MvxAsyncCommand(async () =>
				{
					// The new entry gets the font and color of the last primary entry from the
					// most recent InitValues run.
					await NavigationService.Navigate<EditorAddValueViewModel, string>(JsonConvert.SerializeObject(new { Value = ValueToEdit, IsPrimaryValue = true, Font = defaultFont, Color = defaultTextColor}));
				});

				return _addPrimaryValueCommand;
			}
		}

		private IMvxAsyncCommand _addSecondaryValueCommand { get; set; }
		public IMvxAsyncCommand AddSecondaryValueCommand
		{
			get
			{
				_addSecondaryValueCommand = _addSecondaryValueCommand ?? new MvxAsyncCommand(async () =>
				{
					await NavigationService.Navigate<EditorAddValueViewModel, string>(JsonConvert.SerializeObject(new { Value = ValueToEdit, IsPrimaryValue = false, Font = defaultFont, Color = defaultTextColor }));
				});

				return _addSecondaryValueCommand;
			}
		}

		private IMvxAsyncCommand<TextValueModel> _selectPrimaryValueCommand { get; set; }
		public IMvxAsyncCommand<TextValueModel> SelectPrimaryValueCommand
		{
			get
			{
				_selectPrimaryValueCommand = _selectPrimaryValueCommand ?? new MvxAsyncCommand<TextValueModel>(async (value) =>
				{
					// value.Index is the entry's position in PrimaryTextData, because InitValues
					// and the delete handler keep the two aligned.
					await NavigationService.Navigate<EditorEditValueViewModel, string>(JsonConvert.SerializeObject(new { Value = ValueToEdit, IsPrimaryValue = true, Index = value.Index }));
				});

				return _selectPrimaryValueCommand;
			}
		}

		private IMvxAsyncCommand<TextValueModel> _selectSecondaryValueCommand { get; set; }
		public IMvxAsyncCommand<TextValueModel> SelectSecondaryValueCommand
		{
			get
			{
				_selectSecondaryValueCommand = _selectSecondaryValueCommand ?? new MvxAsyncCommand<TextValueModel>(async (value) =>
				{
					await NavigationService.Navigate<EditorEditValueViewModel, string>(JsonConvert.SerializeObject(new { Value = ValueToEdit, IsPrimaryValue = false, Index = value.Index }));
				});

				return _selectSecondaryValueCommand;
			}
		}

		private IMvxAsyncCommand _setPrimaryFontCommand { get; set; }
		public IMvxAsyncCommand SetPrimaryFontCommand
		{
			get
			{
				_setPrimaryFontCommand = _setPrimaryFontCommand ?? new MvxAsyncCommand(async () =>
				{
					// This payload uses the key ValueModel, not Value as the other screens do.
					await NavigationService.Navigate<EditorFontViewModel, string>(JsonConvert.SerializeObject(new { ValueModel = ValueToEdit, IsPrimaryValue = true }));
				});

				return _setPrimaryFontCommand;
			}
		}

		private IMvxAsyncCommand _setSecondaryFontCommand { get; set; }
		public IMvxAsyncCommand SetSecondaryFontCommand
		{
			get
			{
				_setSecondaryFontCommand = _setSecondaryFontCommand ?? new MvxAsyncCommand(async () =>
				{
					// Only the secondary font needs this check, because the delete handler always
					// keeps at least one primary entry.
					if (!ValueToEdit.SecondaryTextData.Any())
					{
						ShowToast(LanguageKey.NeedSecondaryText, false);
						return;
					}

					await NavigationService.Navigate<EditorFontViewModel, string>(JsonConvert.SerializeObject(new { ValueModel = ValueToEdit, IsPrimaryValue = false }));
				});

				return _setSecondaryFontCommand;
			}
		}

		private IMvxAsyncCommand _saveCommand { get; set; }
		public IMvxAsyncCommand SaveCommand
		{
			get
			{
				_saveCommand = _saveCommand ?? new MvxAsyncCommand(async () =>
				{
					// Saving goes straight to ContinueCommand only when TryShowAd returns false.
					// Otherwise this command does nothing more.
					if (!TryShowAd())
					{
						await ContinueCommand.ExecuteAsync(null);
					}
				});

				return _saveCommand;
			}
		}

		private IMvxAsyncCommand _continueCommand { get; set; }
		public IMvxAsyncCommand ContinueCommand
		{
			get
			{
				_continueCommand = _continueCommand ?? new MvxAsyncCommand(async () =>
				{
					model.Value = ValueToEdit;
					// Updates both the object and the serialized form that the repository stores.
					model.Entity.SerializedValue = JsonConvert.SerializeObject(ValueToEdit);
					if (await _favoriteRepository.Update(model.Entity))
					{
						ShowToast(LanguageKey.ItemUpdated, false);

						// Publishes the updated model to subscribers before the view closes.
						messenger.Publish<UpdateFavoriteMessage>(new UpdateFavoriteMessage(this, model));

						// HideLoading is called on both the success and the failure branch.
						loaderService.HideLoading();

						CloseViewEvent?.Invoke(this, EventArgs.Empty);
					}
					else
					{
						loaderService.HideLoading();

						ShowToast(LanguageKey.GenericError, false);
					}
				});

				return _continueCommand;
			}
		}

		#endregion

		#region UI Bindings

		/// <summary>
		/// InitValues replaces this collection as a whole, while the delete handler removes items
		/// from it in place.
		/// </summary>
		public MvxObservableCollection<TextValueModel> PrimaryValues
		{
			get => _primaryValues;
			set => SetProperty(ref _primaryValues, value);
		}
		public MvxObservableCollection<TextValueModel> SecondaryValues
		{
			get => _secondaryValues;
			set => SetProperty(ref _secondaryValues, value);
		}
		public bool IsBackgroundMenuVisible
		{
			get => _isBackgroundMenuVisible;
			set => SetProperty(ref _isBackgroundMenuVisible, value);
		}
		public bool IsGeneralMenuVisible
		{
			get => _isGeneralMenuVisible;
			set => SetProperty(ref _isGeneralMenuVisible, value);
		}
		public bool IsPrimaryMenuVisible
		{
			get => _isPrimaryMenuVisible;
			set => SetProperty(ref _isPrimaryMenuVisible, value);
		}
		public bool IsSecondaryMenuVisible
		{
			get => _isSecondaryMenuVisible;
			set => SetProperty(ref _isSecondaryMenuVisible, value);
		}
		public bool IsPrimaryTextPremiumFont
		{
			get => _isPrimaryTextPremiumFont;
			set => SetProperty(ref _isPrimaryTextPremiumFont, value);
		}
		public bool IsSecondaryTextPremiumFont
		{
			get => _isSecondaryTextPremiumFont;
			set => SetProperty(ref _isSecondaryTextPremiumFont, value);
		}
		
		#endregion
	}
}

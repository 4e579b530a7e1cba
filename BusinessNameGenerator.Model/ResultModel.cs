/*
 * Bindable view model for one generated name in the results list. It exposes commands to favorite
 * the name and to swap its first two words. Favorite state is tracked by comparing
 * Helper.GetValueString of the current Value against strings recorded in FavoriteValues.
 * Favoriting publishes a FavoriteMessage through the messenger, which is injected or resolved from
 * the IoC container.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BusinessNameGenerator.Model
{
    public class ResultModel : BaseResultModel
    {
        private IMvxMessenger _messenger;
        /// <summary>
        /// Shared by reference. SwapCommand edits this object's lists in place.
        /// </summary>
        public ValueModel Value { get; set; }

        /// <summary>
        /// Holds GetValueString results for each arrangement favorited from this row. SwapCommand
        /// checks against this list to decide IsFavorite.
        /// </summary>
        public List<string> FavoriteValues { get; set; } = new List<string>();

        /// <summary>
        /// Main constructor. IsPremiumFont is computed only when disablePremiumFonts is true and
        /// otherwise stays false. Primary segments are checked first, and the secondary ones only
        /// when no primary font is premium.
        /// </summary>
        public ResultModel(
            IMvxMessenger messenger,
            bool canSwap,
            ValueModel value,
            bool disablePremiumFonts = false)
        {
            _messenger = messenger;

            Value = value;
            TintColor = value.PrimaryTextData.First().Color;
            IsFavorite = false;
            IsSwapAvailable = canSwap;
            if (disablePremiumFonts)
            {
                IsPremiumFont = value.PrimaryTextData.Any(x => Helper.IsPremiumFont(x.Font));
                if (!IsPremiumFont && value.SecondaryTextData != null)
                {
                    IsPremiumFont = value.SecondaryTextData.Any(x => Helper.IsPremiumFont(x.Font));
                }
            }
        }

        /// <summary>
        /// Leaves IsFavorite, swap availability and premium state at their defaults, and resolves
        /// the messenger from the container.
        /// </summary>
        public ResultModel(ValueModel value)
        {
            Value = value;
            TintColor = value.PrimaryTextData.First().Color;
            _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        }

        public ResultModel()
        {
            _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        }

        private IMvxCommand _favoriteCommand;
        /// <summary>
        /// Resolves a messenger if none is set, publishes the message, then records the current
        /// arrangement string once, skipping duplicates. IsFavorite itself is not set here.
        /// </summary>
        public IMvxCommand FavoriteCommand => _favoriteCommand ?? (_favoriteCommand = new MvxCommand(() =>
        {
            if (_messenger == null)
            {
                _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            }
            _messenger.Publish(new FavoriteMessage(this));
            
            var valueString = Helper.GetValueString(Value);
            if (!FavoriteValues.Contains(valueString))
            {
                FavoriteValues.Add(valueString);
            }
        }));

        private IMvxCommand _swapCommand;
        /// <summary>
        /// Exchanges the first two primary segments in place, so ["Blue","Fox"] becomes
        /// ["Fox","Blue"]. Fewer than two segments throws. Afterwards IsFavorite is recomputed from
        /// the new string, so each order keeps its own favorite state.
        /// </summary>
        public IMvxCommand SwapCommand => _swapCommand ?? (_swapCommand = new MvxCommand(() =>
        {
            ValueDataModel first = Value.PrimaryTextData[0];
            Value.PrimaryTextData[0] = Value.PrimaryTextData[1];
            Value.PrimaryTextData[1] = first;
            // The list is changed in place and the Value reference stays the same, so the change
            // must be raised by hand for views to redraw.
            RaisePropertyChanged(() => Value);
            var valueString = Helper.GetValueString(Value);
            IsFavorite = FavoriteValues.Contains(valueString);
        }));

        private bool _isFavorite;
        public bool IsFavorite
        {
            get => _isFavorite;
            set
            {
                // The icon is reassigned on every set, so setting false during construction also
                // gives the outlined icon.
                SetProperty(ref _isFavorite, value);
                FavoriteIcon = value ? "ic_heart" : "ic_heart_o";
            }
        }

        private Color _tintColor;
        public Color TintColor
        {
            get => _tintColor;
            set => SetProperty(ref _tintColor, value);
        }

        private string _favoriteIcon;
        public string FavoriteIcon
        {
            get => _favoriteIcon;
            set => SetProperty(ref _favoriteIcon, value);
        }


        private bool _isSwapAvailable;
        public bool IsSwapAvailable
        {
            get => _isSwapAvailable;
            set => SetProperty(ref _isSwapAvailable, value);
        }

        private bool _isPremiumFont;
        public bool IsPremiumFont
        {
            get => _isPremiumFont;
            set => SetProperty(ref _isPremiumFont, value);
        }
    }
}

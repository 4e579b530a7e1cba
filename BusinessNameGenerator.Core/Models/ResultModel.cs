using Newtonsoft.Json;
using System;

namespace BusinessNameGenerator.Core.Models
{
    /// <summary>
    /// Opt-in serialization: only Id, Name, Font and Color are saved to settings. FavoriteColor and
    /// the commands are not.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ResultModel : MvvmCross.ViewModels.MvxViewModel
    {
        private readonly MvvmCross.Plugin.Messenger.IMvxMessenger messenger;
        private MvvmCross.Commands.IMvxCommand _copyCommand;
        private MvvmCross.Commands.IMvxCommand _favoriteCommand;
        private System.Drawing.Color _favoriteColor;

        [JsonProperty]
        public Guid? Id { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public Font Font { get; set; }
        [JsonProperty]
        public System.Drawing.Color Color { get; set; }

        /// <summary>
        /// Used by JSON deserialization. The messenger stays null here, so the commands of a
        /// deserialized item would throw if used.
        /// </summary>
        public ResultModel()
        {

        }

        public ResultModel(string name, Font font, System.Drawing.Color color, System.Drawing.Color defaultColor)
        {
            messenger = MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>();
            Name = name;
            Font = font;
            Color = color;
            FavoriteColor = defaultColor;
        }

        public ResultModel(string name, Font font, System.Drawing.Color color, bool isFavorite, System.Drawing.Color defaultColor)
        {
            messenger = MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>();
            Name = name;
            Font = font;
            Color = color;
            // Colour 204,0,0 marks a favourite. UpdateFavoriteColor uses the same value.
            FavoriteColor = isFavorite ? System.Drawing.Color.FromArgb(204, 0, 0) : defaultColor;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// With no colour given, this sets the favourite mark colour.
        /// </summary>
        public void UpdateFavoriteColor(System.Drawing.Color? color = null)
        {
            FavoriteColor = color == null ? System.Drawing.Color.FromArgb(204, 0, 0) : color.Value;
        }

        public MvvmCross.Commands.IMvxCommand CopyCommand
        {
            get
            {
                return _copyCommand ?? (_copyCommand = new MvvmCross.Commands.MvxCommand(() =>
                {
                    messenger.Publish(new BusinessNameGenerator.Core.Models.CopyMessage(this, Name));
                }));
            }
        }

        public MvvmCross.Commands.IMvxCommand FavoriteCommand
        {
            get
            {
                return _favoriteCommand ?? (_favoriteCommand = new MvvmCross.Commands.MvxCommand(() =>
                {
                    messenger.Publish(new BusinessNameGenerator.Core.Models.FavoriteMessage(this, this));
                }));
            }
        }

        public System.Drawing.Color FavoriteColor
        {
            get => _favoriteColor;
            set => SetProperty(ref _favoriteColor, value);
        }
    }
}

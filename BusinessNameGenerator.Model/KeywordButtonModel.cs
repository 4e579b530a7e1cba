/*
 * Settings button that carries a description, an integer value and a bindable selection flag, used
 * for keyword options.
 */
namespace BusinessNameGenerator.Model
{
    public class KeywordButtonModel : SettingButtonModel
    {
        private bool _isSelected;

        public string Description { get; set; }
        public int Value { get; set; }

        /// <summary>
        /// Passes an empty icon to the base class. IsSelected goes through its setter, so a change
        /// notification is raised during construction.
        /// </summary>
        public KeywordButtonModel(string title, string description, ButtonAction buttonAction, int value,
            bool isSelected = false) : base(string.Empty, title, buttonAction)
        {
            Description = description;
            Value = value;
            IsSelected = isSelected;
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}

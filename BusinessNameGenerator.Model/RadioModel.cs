using MvvmCross.ViewModels;

namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// A radio option. IsSelected raises change notifications so the view can update its selection.
    /// </summary>
    public class RadioModel : MvxViewModel
    {
        private bool _isSelected;

        public string Name { get; set; }
        public int Value { get; set; }
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public RadioModel(string name, int value, bool isSelected = false)
        {
            Name = name;
            Value = value;
            IsSelected = isSelected;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

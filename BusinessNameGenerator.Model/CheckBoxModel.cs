using MvvmCross.ViewModels;

namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// A labelled checkbox. EnumValue holds an enum as an int.
    /// </summary>
    public class CheckBoxModel
    {
        public string Name { get; set; }
        public int EnumValue { get; set; }
        public bool IsChecked { get; set; }

        public CheckBoxModel(string name, int enumValue, bool isChecked = false)
        {
            Name = name;
            EnumValue = enumValue;
            IsChecked = isChecked;
        }
    }
}

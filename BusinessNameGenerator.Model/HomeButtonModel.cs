/*
 * Settings button that adds a description line for display on the home screen.
 */
namespace BusinessNameGenerator.Model
{
    public class HomeButtonModel : SettingButtonModel
    {
        public string Description { get; set; }

        public HomeButtonModel(string icon, string title, string description, ButtonAction buttonAction) : base(icon,
            title, buttonAction)
        {
            Description = description;
        }
    }
}

namespace BusinessNameGenerator.Core.Models
{
    /// <summary>
    /// A category as shown to the user. Filename is the key used to find its data.
    /// </summary>
    public class CategoryModel
    {
        public string Name { get; set; }
        public string Filename { get; set; }

        public CategoryModel(string name, string filename)
        {
            Name = name;
            // A missing filename falls back to the display name.
            Filename = string.IsNullOrEmpty(filename) ? name : filename;
        }
    }
}

/*
 * A single sign within a category, whose icon name and color come from its owning Category.
 */
namespace pelrodor.Models
{
    public class Sign : INavigable
    {
        public string ID { get; set; }
        public string Title { get; set; }
        public Category Category { get; set; }
        public string Icon { get; set; }
        public string VideoName { get; set; }
        /// <summary>
        /// Category must be set first, which SignRepository does; for category "food" and ID
        /// "apple" this gives "food_apple.png".
        /// </summary>
        public string SignIconSource => Category.ID + "_" + ID + ".png";
        public string BackgroundColor => Category.SignColor;
    }
}

/*
 * Describes one category of signs loaded from JSON. Its icon and background image file names are
 * built from ID, and its navigation color is its SignColor.
 */
using System.Collections.Generic;

namespace pelrodor.Models
{
    public class Category : INavigable
    {
        public string ID { get; set; }
        public string Title { get; set; }
        public string Color { get; set; }
        public string SignColor { get; set; }
        /// <summary>
        /// For ID "food" this gives "food.png", and bgImageSource gives "food_bg.png".
        /// </summary>
        public string IconSource => ID + ".png";
        public string bgImageSource => ID + "_bg.png";
        public List<Sign> Signs { get; set; }

        public string BackgroundColor => SignColor;
    }
}

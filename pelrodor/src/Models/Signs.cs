/*
 * Root of the deserialized JSON: the category list, plus a fixed title and background color.
 */
using System.Collections.Generic;

namespace pelrodor.Models
{
    public class Signs : INavigable
    {
        public List<Category> Categories { get; set; }
        public string Title => "Válassz!";

        public string BackgroundColor => "#006884";
    }
}

/*
 * Fixed navigation target with a constant title and hex background color.
 */
namespace pelrodor.Models
{
    public class Impressum : INavigable
    {
        public string Title => "Impresszum";

        public string BackgroundColor => "#006884";
    }
}

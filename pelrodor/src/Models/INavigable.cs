/*
 * Title and hex background color that pages read from any navigable model, such as Sign on
 * SignPage.
 */
namespace pelrodor.Models
{
    public interface INavigable
    {
        string Title { get; }
        string BackgroundColor { get; }
    }
}

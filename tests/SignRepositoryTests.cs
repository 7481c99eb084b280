/*
 * Checks the sign data SignRepository builds: eight categories, 85 signs, and each sign linked to
 * the very category object listing it. For enni it also checks an icon named from category ID and
 * sign ID, and the category's sign colour as background.
 */
using System.Linq;
using pelrodor.Repositories;
using Xunit;

namespace pelrodor.Tests
{
    public class SignRepositoryTests
    {
        [Fact]
        public void GetSigns_GivesTheEightCategoriesEachSignLinkedToItsOwnCategory()
        {
            var signs = new SignRepository().GetSigns();

            Assert.Equal(8, signs.Categories.Count);
            Assert.Equal(85, signs.Categories.Sum(c => c.Signs.Count));
            Assert.All(signs.Categories, c => Assert.All(c.Signs, s => Assert.Same(c, s.Category)));

            var enni = signs.Categories.Single(c => c.ID == "Ehes_vagyok").Signs.Single(s => s.ID == "enni");
            Assert.Equal("Ehes_vagyok_enni.png", enni.SignIconSource);
            Assert.Equal(enni.Category.SignColor, enni.BackgroundColor);
        }
    }
}

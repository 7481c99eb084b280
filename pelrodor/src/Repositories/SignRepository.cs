/*
 * Loads the sign tree from the JSON repository, then points every sign back at its category so
 * Sign's computed names and color work.
 */
using pelrodor.Models;

namespace pelrodor.Repositories
{
    public class SignRepository : ISignRepository
    {
        private IDataRepository dataRepository;

        public SignRepository()
        {
            dataRepository = new JsonDataRepository();
        }

        public Signs GetSigns()
        {

            Signs all = dataRepository.GetSigns();
            // Each call deserializes a new tree, so the links are set again on new objects every
            // time.
            all.Categories.ForEach(c =>
            {
                c.Signs.ForEach(s =>
                {
                    s.Category = c;
                });

            });
            return all;
        }
    }
}

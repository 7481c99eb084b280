/*
 * Returns the Signs tree ready for use, as SignRepository does after linking signs to their
 * categories.
 */
using pelrodor.Models;

namespace pelrodor.Repositories
{
    public interface ISignRepository
    {
        Signs GetSigns();
    }
}

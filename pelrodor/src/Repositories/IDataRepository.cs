/*
 * Source of the raw Signs tree, implemented by JsonDataRepository reading an embedded resource.
 */
using pelrodor.Models;

namespace pelrodor.Repositories
{
    public interface IDataRepository
    {
        Signs GetSigns();
    }
}

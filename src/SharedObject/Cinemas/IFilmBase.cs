/*
 * Minimal read-only film contract with a link and a name string.
 */
namespace Common.SharedObject.Cinemas
{
    public interface IFilmBase
    {
        string Link { get; }
        string Name { get; }
    }
}

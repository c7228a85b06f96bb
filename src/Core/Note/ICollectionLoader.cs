/*
 * Contract returning an image string for a given entry name.
 */
namespace Common.Core.Note
{
    public interface ICollectionLoader
    {
        string GetImage(string name);
    }
}

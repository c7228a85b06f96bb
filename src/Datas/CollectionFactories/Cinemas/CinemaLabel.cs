/*
 * Field names of stored cinema documents, used by GetMinimizedMovies to project and read fields;
 * Id maps to MongoDB's _id.
 */
namespace Common.Datas.CollectionFactories.Cinemas
{
    public class CinemaLabel
    {
        public const string Id = "_id";
        public const string Name = "Name";
        public const string Photo = "Photo";
        public const string Link = "Link";
        public const string SeanceNumber = "SeanceNumber";
        public const string ReleaseDate = "ReleaseDate";
    }
}

/*
 * JSON shape read by CategoryCollectionLoader: a Categories array whose entries each wrap a
 * Category with Name and Image.
 */
namespace Common.Core.Note
{
    public class CategoriesCollectionModel : ICollectionModel
    {
        public CategoryElement[] Categories { get; set; }
    }

    public class CategoryElement
    {
        public CategoryItem Category { get; set; }
    }

    public class CategoryItem
    {
        /// <summary>
        /// Matched as a substring of the requested name, ignoring case and surrounding spaces.
        /// </summary>
        public string Name { get; set; }
        public string Image { get; set; }
    }
}

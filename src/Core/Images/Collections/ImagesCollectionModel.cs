/*
 * JSON shape read by ImagesCollectionLoader: an Images array whose entries each wrap an Image
 * object with Name and Path.
 */
namespace Common.Core.Images.Collections
{
    public class ImageElement
    {
        public ImageItem Image { get; set; }

        public override string ToString()
        {
            // Returns an empty string when Image is null.
            return Image == null ? string.Empty : Image.ToString();
        }
    }

    public class ImageItem
    {
        public string Name { get; set; }
        /// <summary>
        /// Appended directly after the loader's directory, so it must carry any needed leading
        /// separator.
        /// </summary>
        public string Path { get; set; }

        public override string ToString()
        {
            return $"Name : {Name} - Path : {Path}";
        }
    }

    public class ImagesCollectionModel : Note.ICollectionModel
    {
        public ImageElement[] Images { get; set; }

        public override string ToString()
        {
            // A missing array is reported as zero images.
            var nbImages = Images?.Length ?? 0;

            return $"images : {nbImages}";
        }
    }
}

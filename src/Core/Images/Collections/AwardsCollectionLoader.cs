/*
 * Image collection loader that prefixes matched image paths with the awards directory.
 */
using Common.Resources;

namespace Common.Core.Images.Collections
{
    public class AwardsCollectionLoader : ImagesCollectionLoader
    {
        public AwardsCollectionLoader(string pathFile) : base(pathFile)
        {
        }

        /// <summary>
        /// Called from GetImage, not the base constructor, so it runs only after construction is
        /// finished.
        /// </summary>
        protected override string GetDirectory()
        {
            return ImagesResources.AwardsDirectory;
        }
    }
}

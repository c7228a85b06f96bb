/*
 * Image collection loader that prefixes matched image paths with the VOD directory.
 */
using Common.Resources;

namespace Common.Core.Images.Collections
{
    public class VodsCollectionLoader : ImagesCollectionLoader
    {
        public VodsCollectionLoader(string pathFile) : base(pathFile)
        {
        }

        protected override string GetDirectory()
        {
            return ImagesResources.VodsDirectory;
        }
    }
}

/*
 * Pairs a VOD offer with an image looked up by its provider name, using a loader resolved once
 * from the Unity container under the VOD name and file path.
 */
using System;
using Common.Containers;
using Common.Core.Note;
using Common.Resources;
using Common.SharedObject;
using Unity;

namespace Common.Factories
{
    public class VodWithImageFactory: IVodWithImageFactory
    {
        private readonly ICollectionLoader _collectionLoader;

        public VodWithImageFactory()
        {
            // Resolve throws if the named registration or the "pathFile" parameter does not match.
            _collectionLoader = UnityContainerCommon.GetContainer().Resolve<ICollectionLoader>(CollectionLoaderType.Vod.ToString(), new Unity.Resolution.ResolverOverride[]{ new Unity.Resolution.ParameterOverride("pathFile", FilesResources.Vods) });
        }

        public VodWithImage Create(Vod vod)
        {
            if (vod == null)
            {
                throw new ArgumentNullException(nameof(vod));
            }
            var image = _collectionLoader.GetImage(vod.Provider);
            return new VodWithImage(vod) {Image = image};
        }
    }
}

/*
 * Pairs a liked movie item with an image looked up by the item's type. The image loader is
 * resolved once per factory from the Unity container, under the category name and with the
 * category file path given as its "pathFile" argument.
 */
using System;
using Common.Containers;
using Common.Core.Note;
using Common.Resources;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Factories
{
    public class MovieItemLikedWithImageFactory : IMovieItemLikedWithImageFactory
    {
        private readonly ICollectionLoader _collectionLoader;
        
        public MovieItemLikedWithImageFactory()
        {
            // The named registration and the parameter name must match the container setup,
            // otherwise Resolve throws.
            _collectionLoader = UnityContainerCommon.GetContainer().Resolve<ICollectionLoader>(CollectionLoaderType.Category.ToString(), new Unity.Resolution.ResolverOverride[]{ new Unity.Resolution.ParameterOverride("pathFile", FilesResources.MovieCategoriesBack) });
        }

        public MovieItemLikedWithImage Create(MovieItemLiked model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            return new MovieItemLikedWithImage(model)
            {
                Image = _collectionLoader.GetImage(model.Type.ToString())
            };
        }
    }
}

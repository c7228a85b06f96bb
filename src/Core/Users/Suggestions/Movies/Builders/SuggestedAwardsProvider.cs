/*
 * Attaches an image to each award of a film by looking up the award's name in a collection loader.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Note;
using Common.SharedObject.Award;
using Unity;
using Unity.Resolution;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class SuggestedAwardsProvider : ISuggestedAwardsProvider
    {
        private readonly ICollectionLoader _collectionLoader;

        public SuggestedAwardsProvider()
        {
            // The loader is the named Award registration, built with its pathFile argument set to
            // the awards resource file.
            _collectionLoader = UnityContainerCommon.GetContainer()
                .Resolve<ICollectionLoader>(CollectionLoaderType.Award.ToString(),
                    new ResolverOverride[]
                    {
                        new ParameterOverride("pathFile", Resources.FilesResources.Awards)
                    });
        }

        public List<AwardForFilmWithImage> GetAwards(IEnumerable<AwardForFilm> awards)
        {
            // The result is a new list in input order, one wrapped award per input award; a null
            // sequence makes Select throw ArgumentNullException.
            return awards.Select(a => new AwardForFilmWithImage(a)
            {
                Image = _collectionLoader.GetImage(a.Name)
            }).ToList();
        }
    }
}

/*
 * Turns one movie into the suggestion model shown to a user. It combines movie fields with
 * user-specific parts from the resolved helpers: matching and other tags, favoured actors followed
 * by the rest of the cast, photo fixes, up to three awards with images, and the streaming offers.
 * The helpers run in a fixed order because later steps read earlier results: other tags exclude
 * the user tags, and the photo fix works on the final actor list.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Users.Suggestions.Movies.Models;
using Common.Factories;
using Common.Suggestions.Movies.FavoritesActors;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ExternalNotes;
using Common.SharedObject.PersonBases;
using Evrifen.Service.Utilities;
using MoreLinq;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class SuggestedUserMovieBuilder : ISuggestedUserMovieBuilder
    {
        private readonly IUserTagsBuilder _userTagsBuilder;
        private readonly INoUserTagsBuilder _noUserTagsBuilder;
        private readonly ISuggestedActorsBuilder _suggestedActorsBuilder;
        private readonly ISuggestedAwardsProvider _suggestedAwardsProvider;
        private readonly IPersonsPhotoFixer _personsPhotoFixer;
        private readonly IVodWithImageFactory _vodWithImageFactory;

        public SuggestedUserMovieBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userTagsBuilder = container.Resolve<IUserTagsBuilder>();
            _noUserTagsBuilder = container.Resolve<INoUserTagsBuilder>();
            _suggestedActorsBuilder = container.Resolve<ISuggestedActorsBuilder>();
            _suggestedAwardsProvider = container.Resolve<ISuggestedAwardsProvider>();
            _personsPhotoFixer = container.Resolve<IPersonsPhotoFixer>();
            _vodWithImageFactory = container.Resolve<IVodWithImageFactory>();
        }

        public SuggestedUserMovieModel Build(UserConversations user, Cinema movie)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            if (movie == null)
            {
                throw new ArgumentNullException(nameof(movie));
            }

            var result = new SuggestedUserMovieModel
            {
                Id = movie.Id,
                Name = movie.Name,
                Image = movie.GetImage(),
                ReleaseDate = movie.ReleaseDate,
                Categories = movie.GetCategories(),
                UserTags = _userTagsBuilder.GetUserTags(user, movie),
                ExternalNotes = ExternalNoteClassifier.GetExternalNotesClassified(movie.ExternalNotes),
                Videos = movie.Videos,
            };

            // Computed after UserTags so that tags already shown as the user's are left out of
            // OthersTags.
            result.OthersTags = _noUserTagsBuilder.GetUserTags(result.UserTags, movie);

            //add favorite actors
            result.Actors =
                _suggestedActorsBuilder.GetActors(user, movie)
                    .Select(a => a as ActorWithMovieLiked)
                    .ToList();

            // add actors of universe film
            movie.Actors.ForEach(actor =>
            {
                // Cast members already in the list as favourites are skipped, compared by link, so
                // each actor appears once and the favourites stay first.
                if (result.Actors.Any(b => b.Actor.Link == actor.Link))
                {
                    return;
                }
                // The remaining cast members are appended in the movie's own order.
                result.Actors.Add(new ActorWithMovieLiked(actor));
            });

            //fix actors photo
            _personsPhotoFixer.Fix(result.Actors.Select(a => a.Actor));

            //select awards
            var awards = movie.Awards
                .Where(a => a != null
                && !a.Name.IsNullOrEmpty())
                .DistinctBy(a => a.Name)
                .OfType<IPertinence>()
                .OrderByDescending(a => a.GetPertinence());

            // Awards that are null or have empty names are dropped and one is kept per name. Only
            // those implementing IPertinence stay, sorted from highest pertinence, and the top
            // three go to the provider. For example, five distinct named awards yield the three
            // with the greatest pertinence.
            result.Awards = _suggestedAwardsProvider.GetAwards(awards.Take(3).Cast<AwardForFilm>());

            // When the movie has no Vods, the empty list created by the model's constructor stays
            // in place.
            if (movie.Vods != null)
            {
                result.Vods = movie.Vods
                    .Select(a => _vodWithImageFactory.Create(a))
                    .ToList();
            }
            
            return result;
        }
    }
}

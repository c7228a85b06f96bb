/*
 * Suggests movies for a member from their liked categories and tags. It fetches candidates
 * matching the lowercased names, dates, participants and note filter, newest release and showing
 * first. It wraps them with the member in a request and runs MoviesToSuggestHandler. It then
 * filters and pages what the handler produced. The member object is changed in place when its
 * liked lists are missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Providers.Movies;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using MoreLinq;

namespace Common.Suggestions.Movies
{
    public class MoviesSuggestionProvider:IMoviesSuggestionProvider
    {
        public List<Cinema> GetMovies(UserConversations user,DateTime startDate,DateTime endDate, List<string> participants,NoteArgumentEnity noteEntity, int start = 0, int offset = -1)
        {
            var provider = new MoviesByFilterProvider();
            // Missing liked lists are created on the caller's member itself, so the change stays
            // visible after the call.
            user.CategoriesLikedForMovies =user.CategoriesLikedForMovies ?? new ElementLikedEntities();
            var categories = user.CategoriesLikedForMovies.Elements;
            user.TagsLikedForMovies =user.TagsLikedForMovies ?? new ElementLikedEntities();
            var tags =  user.TagsLikedForMovies.Elements;

            var handler=new MoviesToSuggestHandler(

                new MoviesToSuggestRequest(
                    new MoviesRepository(

                        provider.GetList(
                            categories?.Select(a=>a.Name.ToLower()).ToList(),
                            tags?.Select(a=> a.Name.ToLower()).ToList(),
                            startDate,
                            endDate,
                            participants,
                            noteEntity,
                            MoviesSorterType.OrderByDescendingReleaseAndSeance)
                        .ToList()),
                    user));

            handler.Build();
            // Only movies with a promotional photo that AreadyProjected accepts are kept, and
            // duplicates by Link keep their first occurrence. For example, start 10 and offset 5
            // return the 11th to 15th survivors, and any negative offset means no limit. Items
            // that are not Cinema become null through the as cast.
            return handler.OutPutMovies.Items.Where(a => a.HasPromotionalPhoto() && a.AreadyProjected())
                .DistinctBy(a=>a.Link)
                .Skip(start)
                .Take(offset < 0 ? int.MaxValue : offset)
                .Select(a => a as Cinema).ToList();

        }
    }


}

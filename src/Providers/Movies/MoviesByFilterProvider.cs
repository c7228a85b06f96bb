/*
 * Filters the in-memory CinemaEntitiesCache by categories, tags, release-date range, spectator
 * note and participant names, and a null list or null note means no filter on that criterion.
 * Matches go to MoviesSorterBuilder for the requested order, are paged with start and offset, and
 * get a Photo from their first Photos entry when they have none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;
using MoreLinq;

namespace Common.Providers.Movies
{

    public class MoviesByFilterProvider : IMoviesByFilterProvider
    {
        private readonly IMoviesSorterBuilder _moviesSorterBuilder;


        public MoviesByFilterProvider()
        {
            _moviesSorterBuilder = new MoviesSorterBuilder();
        }

        public List<Cinema> GetList(
            List<string> categories,
            List<string> tags,
            DateTime startDate,
            DateTime endDate,
            List<string> participants,
            NoteArgumentEnity noteEntity,
            MoviesSorterType type,
            int start = 0,
            int offset = -1)
        {
            if (categories == null)
            {
                categories = new List<string>();
            }
            if (participants == null)
            {
                participants = new List<string>();
            }
            if (tags == null)
            {
                tags = new List<string>();
            }
            // The default offset of -1 becomes the cache size, so every match after start is
            // returned.
            if (offset == -1)
            {
                offset = CinemaEntitiesCache.Instance.Count;
            }
            var list = CinemaEntitiesCache.Instance;
            // Category filters are lowered and trimmed once here, while movie category names are
            // only lowered when compared.
            categories = categories.Select(a => a.ToLower().Trim()).ToList();

            // The sorter receives the matches already ordered by release date, newest first.
            var result = list
                .OrderByDescending(a => a.ReleaseDate)
                .Where(a =>
                {
                           
                    if (!categories.Any() || a.Categories.Any(b => categories.Any(c => b.Name.ToLower() == c)))
                    {
                                
                        // Tags are compared lowercase on both sides without trimming, and a movie
                        // with null Tags fails whenever tags are given.
                        if (!tags.Any() || (a.Tags != null && a.Tags.Any(b=>tags.Any(c=>b.ToLower() == c.ToLower()))))
                        {
                            // Both dates at MinValue switch the date filter off; otherwise both
                            // bounds are inclusive.
                            if ((startDate == DateTime.MinValue && endDate == DateTime.MinValue) || (a.ReleaseDate >= startDate && a.ReleaseDate <= endDate))
                            {
                                // Equal matches from Note up to the next whole number: Note 3.5
                                // accepts [3.5, 4) and Note 3 accepts [3, 4). GreatThan and
                                // LessThan are strict, and any other operator rejects the movie.
                                if (noteEntity == null || ((noteEntity.Operator == NoteOperatorEnum.Equal && a.SpectatorNote >= noteEntity.Note && a.SpectatorNote < Math.Truncate(noteEntity.Note + 1)) || (noteEntity.Operator == NoteOperatorEnum.GreatThan && a.SpectatorNote > noteEntity.Note) || (noteEntity.Operator == NoteOperatorEnum.LessThan && a.SpectatorNote < noteEntity.Note)))
                                {
                                    // A participant matches when it equals, ignoring case, the
                                    // trimmed full name of any actor, director, producer or
                                    // writer; participant names themselves are not trimmed.
                                    return (!participants.Any() || participants.Any(b => a.Actors.Any(c => c.FullName.Trim().ToLower() == b.ToLower())
                                        || a.Directors.Any(c => c.FullName.Trim().ToLower() == b.ToLower()) || a.Producers.Any(c => c.FullName.Trim().ToLower() == b.ToLower()) || a.Writers.Any(c => c.FullName.Trim().ToLower() == b.ToLower())));
                                }
                            }
                        }
                    }
                    return false;
                });

            // Paging is applied after sorting, so start counts sorted matches.
            var movies = _moviesSorterBuilder.GetList(result, type).Skip(start).Take(offset).ToList();

            movies.ForEach(cinema =>
            {
                // Fills only an empty Photo, and only when at least one photo exists.
                if (cinema.Photo.IsNullOrEmpty() && cinema.Photos.Any())
                {
                    cinema.Photo = cinema.Photos[0].Image;
                }
            });

            return movies.ToList();
        }
    }
}

/*
 * Creates a new liked-movie record for a cinema film, with a new Guid, the current time and a copy
 * of the film's id, link and name.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Factories
{
    public class MovieLikedFactory: IMovieLikedFactory
    {
        public MovieLiked Create(Cinema movie)
        {
            // The three timestamps come from separate DateTime.Now calls and can differ slightly.
            // Pattern is not set, so the movie sentence builder writes nothing for this record
            // until it is set elsewhere.
            return new MovieLiked
                {
                    Id = Guid.NewGuid(),
                    Date = DateTime.Now,
                    CreateDate = DateTime.Now,
                    Movie = new FilmBase{Id = movie.Id, Link = movie.Link, Name = movie.Name},
                    UpdatedDate = DateTime.Now
                };
        }
    }
}

/*
 * Maps each sentence type to a constructor of its builder and hands out one shared instance;
 * UserNewsFactory calls Get once per match.
 */
using System;
using System.Collections.Generic;

namespace Common.ENews
{
    public class UserNewsSentenceFabric : Dictionary<UserNewsSentenceType, Func<UserNewsTracked,object, string, UserNewsSentenceFactory>>
    {
        private UserNewsSentenceFabric()
        {
            // The "as" casts give null for a model of the wrong type, and the builder then throws
            // when Buid reads it.
            Add(UserNewsSentenceType.Movie, (newsTracked, model, text) => new UserNewsSentenceMovieFactory(newsTracked, model as SharedObject.Conversations.MovieLiked, text));
            Add(UserNewsSentenceType.CinemaActor, (newsTracked, model, text) => new UserNewsSentenceCinemaActorFactory(newsTracked, model as SharedObject.Cinemas.Cinema, text));
            Add(UserNewsSentenceType.Tag, (newsTracked, model, text) => new UserNewsSentenceTagFactory(newsTracked, model as SharedObject.Conversations.ElementLiked, text));
        }

        public UserNewsSentenceFactory Get(UserNewsSentenceType type, UserNewsTracked newsTracked, object model, string text)
        {
            // An unregistered type makes the indexer throw KeyNotFoundException.
            return this[type](newsTracked, model, text);
        }

        /// <summary>
        /// Created once during type initialisation and shared by all callers.
        /// </summary>
        public static UserNewsSentenceFabric Instance { get; } = new UserNewsSentenceFabric();
    }
}

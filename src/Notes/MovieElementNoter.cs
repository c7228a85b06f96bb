/*
 * Base for noters that act on one member's record of one movie. The constructor loads the member
 * by identifier and the movie by URL, then finds or creates the member's MovieLiked entry for that
 * movie. Subclasses use User, Movie and MovieLiked in their actions and call Note or Commit to
 * save. Nothing reaches storage until Commit runs.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.Factories;
using Common.Notes.Patterns;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using Unity;

namespace Common.Notes
{
    public abstract class MovieElementNoter : IMovieElementNoter
    {
        private readonly IMovieLikedFactory _movieLikedFactory;

        protected readonly ICommentFactory CommentFactory;
        protected IItemLikedFinder ItemLikedFinder;
        protected IUserProvider UserProvider;
        protected IMovieLikedPatternBuilder MovieLikedPatternBuilder;

        protected readonly UserConversations User;
        protected readonly Cinema Movie;
        protected readonly MovieLiked MovieLiked;

        public abstract ElementBaseLiked Note(Guid? elementId, int degree, string pattern, params object[] args);
        public abstract void AddDescriptionToNote(Guid elementId, string description);
        public abstract void LikeNote(Guid elementId, string liker);
        public abstract void DisLikeNote(Guid elementId, string liker);
        public abstract LocalComment AddCommentToNote(Guid elementId, string commentator, string comment);
        public abstract void RemoveCommentFromNote(Guid elementId, Guid commentId);
        public abstract void LikeComment(Guid elementId, Guid commentId, string liker);
        public abstract void DisLikeComment(Guid elementId, Guid commentId, string liker);

        public abstract LocalComment AddCommentToComment(Guid elementId, Guid commentId, string commentator,
                                                         string comment);

        public abstract void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId);

        protected abstract ElementBaseLiked GetElementLiked(Guid elementId);

        /// <summary>
        /// Resolves shared services from the Unity container; the protected constructor chains here
        /// with this() so _movieLikedFactory is ready before it is used below.
        /// </summary>
        private MovieElementNoter()
        {
            IUnityContainer container = UnityContainerCommon.GetContainer();

            _movieLikedFactory = container.Resolve<IMovieLikedFactory>();
            CommentFactory = container.Resolve<ICommentFactory>();
            UserProvider = container.Resolve<IUserProvider>();
            MovieLikedPatternBuilder = container.Resolve<IMovieLikedPatternBuilder>();
        }

        protected MovieElementNoter(string identifier, string movieUrl)
            : this()
        {
            #region User

            // Both lookups throw when nothing is found, so a constructed noter always holds a
            // member and a movie.
            User = MongoContext.Instance.UserConversationFactory.GetUserByUserId(identifier);
            if (User == null)
                throw new ArgumentNullException(string.Format("user with {0} does longer exist", identifier));

            #endregion User

            Movie = MongoContext.Instance.CinemaFactory.GetCinemaByUrl(movieUrl);
            if (Movie == null)
                throw new ArgumentNullException(string.Format("movie with {0} url does longer exist", movieUrl));

            #region Movies

            // The member's movie list must already exist; it is searched here, never created.
            if (User.Movies.Elements == null)
                throw new ArgumentNullException(string.Format("{0} cannot be null", "Elements"));

            // Entries are matched by link rather than by id, so two movie objects with the same
            // link count as the same movie.
            MovieLiked =
                User.Movies.Elements.FirstOrDefault(a => a.GetLink() == Movie.GetLink());

            if (MovieLiked != null)
                return;

            // The new entry is added to the member's list in memory only; it is saved with the
            // member on the next Commit.
            MovieLiked = _movieLikedFactory.Create(Movie);
            User.Movies.Elements.Add(MovieLiked);

            #endregion Movies
        }

        #region Call Back Resources, Valorisation

        /// <summary>
        /// The pattern is the lower-cased name of ElementLikedMovieType.Noted, so every rating
        /// leaves the same pattern and history entry on the movie record.
        /// </summary>
        protected void Note(int degree)
        {
            MovieLikedPatternBuilder.Update(MovieLiked, ElementLikedMovieType.Noted.ToString().ToLower(), degree);
            Commit();
        }

        #endregion Call Back Resources, Valorisation

        /// <summary>
        /// Saves the movie, which also replaces the cached movie so readers of the cache see the
        /// new state, and the member.
        /// </summary>
        protected void Commit()
        {
            MongoContext.Instance.CinemaFactory.Update(Movie);
            MongoContext.Instance.UserConversationFactory.UpdateUser(User);
        }
    }
}

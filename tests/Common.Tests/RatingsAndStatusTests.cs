using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.Core.Users.Reminders;
using Common.Notes;
using Common.Notes.Patterns;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.Updaters.Movies;
using NLog;
using Unity;
using Unity.Resolution;
using Xunit;
using static Common.Tests.TestData;

namespace Common.Tests
{
    public class RatingsAndStatusTests
    {
        private static IMovieElementNoter Noter(string type, UserConversations user, Cinema movie) =>
            Container.Resolve<IMovieElementNoter>(type, new ParameterOverride("identifier", user.Id),
                new ParameterOverride("movieUrl", movie.Link));

        private static Cinema MovieWithActor() => NewMovie(m =>
            m.Actors = new List<Actor> { new Actor { Link = Unique("http://persons.example/"), Role = "Hero" } });

        private static T Activity<T>(UserConversations user) where T : ActivityData =>
            Reload(user).Activities.OfType<T>().SingleOrDefault();

        private static bool Stored(ActivityData activity) =>
            activity != null && MongoContext.Instance.Activities.GetCollectionQuery().Any(a => a.Id == activity.Id);

        [Fact]
        public void RateACategoryThenDescribeLikeCommentAndReply()
        {
            var owner = NewUser();
            var fan = NewUser();
            var movie = MovieWithActor();
            Func<EvaluateItem> item = () => ReloadMovie(movie).LocalCritics.EvaluateElements.Single(a => a.Type == EvaluateElementType.Scenario).Items.Single();
            Func<MovieItemLiked> mine = () => Reload(owner).Movies.Elements.Single(a => a.GetLink() == movie.Link).LocalCritics.Elements.Single();

            var id = Noter("Category", owner, movie).Note(null, 4, "noted", EvaluateElementType.Scenario).Id.Value;
            Noter("Category", owner, movie).AddDescriptionToNote(id, "clever plot");
            Noter("Category", owner, movie).LikeNote(id, fan.Id);

            Assert.Equal(new object[] { owner.Id, 4.0, "clever plot", fan.Id }, new object[] { item().Noter, item().Note, item().Comment, item().Likes.Single().Liker });
            Assert.Equal(new object[] { id, 4, "clever plot", fan.Id }, new object[] { mine().Id, mine().Degree, mine().Comment, mine().Likes.Single().Liker });
            Assert.Equal("clever plot", CinemaEntitiesCache.Instance.Single(a => a.Id == movie.Id).LocalCritics.EvaluateElements.Single().Items.Single().Comment);
            Assert.True(Stored(Activity<NoteOnMovieCategoryData>(owner)));
            Assert.True(Stored(Activity<LikeOnCategoryNoteData>(fan)));

            Noter("Category", owner, movie).DisLikeNote(id, fan.Id);
            var comment = Noter("Category", owner, movie).AddCommentToNote(id, fan.Id, "agreed");
            Noter("Category", owner, movie).LikeComment(id, comment.Id, owner.Id);
            var reply = Noter("Category", owner, movie).AddCommentToComment(id, comment.Id, owner.Id, "thanks");

            foreach (var comments in new[] { item().Comments, mine().Comments })
            {
                Assert.Equal(owner.Id, comments.Single().Likes.Single().Liker);
                Assert.Equal("thanks", comments.Single().Comments.Single().Comment);
            }
            Assert.Empty(mine().Likes);
            Assert.Null(Activity<LikeOnCategoryNoteData>(fan));
            Assert.True(Stored(Activity<CommentOnCategoryNoteData>(fan)));
            var reaction = Activity<ReactionOnCommentCategoryData>(owner);
            Assert.True(Stored(reaction));
            Assert.Equal(new[] { fan.Id, owner.Id }, new[] { reaction.CommentatorParentId, reaction.CategoryNoterId });

            Noter("Category", owner, movie).DisLikeComment(id, comment.Id, owner.Id);
            Noter("Category", owner, movie).RemoveCommentFromComment(id, comment.Id, reply.Id);
            Assert.Empty(item().Comments.Single().Likes);
            Assert.Empty(mine().Comments.Single().Comments);
            Assert.Null(Activity<ReactionOnCommentCategoryData>(owner));
            Assert.False(Stored(reaction));

            Noter("Category", owner, movie).RemoveCommentFromNote(id, comment.Id);
            Assert.Empty(item().Comments);
            Assert.Empty(mine().Comments);
            Assert.Null(Activity<CommentOnCategoryNoteData>(fan));
        }

        [Fact]
        public void RateAnActorsRoleThenDescribeLikeCommentAndReply()
        {
            var owner = NewUser();
            var fan = NewUser();
            var movie = MovieWithActor();
            var actorLink = movie.Actors.Single().Link;
            Func<Actor> actor = () => ReloadMovie(movie).Actors.Single();
            Func<RoleLiked> mine = () => Reload(owner).Movies.Elements.Single(a => a.GetLink() == movie.Link).Roles.Single();

            var id = Noter("Actor", owner, movie).Note(null, 5, "noted", actorLink).Id.Value;
            Noter("Actor", owner, movie).AddDescriptionToNote(id, "moving");
            Noter("Actor", owner, movie).LikeNote(id, fan.Id);

            var item = actor().EvaluateElement.Items.Single(a => a.Noter == owner.Id);
            Assert.Equal(new object[] { 5.0, "moving", fan.Id }, new object[] { item.Note, item.Comment, item.Likes.Single().Liker });
            Assert.Equal(new object[] { id, 5, "moving", actorLink, fan.Id }, new object[] { mine().Id, mine().Degree, mine().Comment, mine().Person.Link, mine().Likes.Single().Liker });
            Assert.Equal("moving", CinemaEntitiesCache.Instance.Single(a => a.Id == movie.Id).Actors.Single().EvaluateElement.Items.Single().Comment);
            Assert.True(Stored(Activity<NoteOnMovieRoleData>(owner)));
            Assert.True(Stored(Activity<LikeOnRoleNoteData>(fan)));

            Noter("Actor", owner, movie).DisLikeNote(id, fan.Id);
            var comment = Noter("Actor", owner, movie).AddCommentToNote(id, fan.Id, "agreed");
            Noter("Actor", owner, movie).LikeComment(id, comment.Id, owner.Id);
            Noter("Actor", owner, movie).AddCommentToComment(id, comment.Id, owner.Id, "thanks");

            foreach (var comments in new[] { actor().EvaluateElement.Items.Single().Comments, mine().Comments })
            {
                Assert.Equal(owner.Id, comments.Single().Likes.Single().Liker);
                Assert.Equal("thanks", comments.Single().Comments.Single().Comment);
            }
            Assert.Empty(mine().Likes);
            Assert.Null(Activity<LikeOnRoleNoteData>(fan));
            Assert.True(Stored(Activity<CommentOnRoleNoteData>(fan)));
            var reaction = Activity<ReactionOnCommentRoleNoteData>(owner);
            Assert.True(Stored(reaction));
            Assert.Equal(new[] { fan.Id, owner.Id }, new[] { reaction.CommentatorParentId, reaction.RoleNoterId });

            Noter("Actor", owner, movie).DisLikeComment(id, comment.Id, owner.Id);
            Noter("Actor", owner, movie).RemoveCommentFromComment(id, comment.Id, reaction.ReactionId);
            Assert.Empty(actor().EvaluateElement.Items.Single().Comments.Single().Likes);
            Assert.Empty(mine().Comments.Single().Comments);
            Assert.Null(Activity<ReactionOnCommentRoleNoteData>(owner));
            Assert.False(Stored(reaction));

            Noter("Actor", owner, movie).RemoveCommentFromNote(id, comment.Id);
            Assert.Empty(actor().EvaluateElement.Items.Single().Comments);
            Assert.Empty(mine().Comments);
            Assert.Null(Activity<CommentOnRoleNoteData>(fan));
        }

        [Fact]
        public void RoleRatingAndStatusForAMemberWhoseMovieListHasNoElements()
        {
            var user = NewUser();
            var movie = MovieWithActor();
            user.Movies.Elements = null;
            Container.Resolve<IRoleLikedBuilder>(new ParameterOverride("logger", LogManager.GetCurrentClassLogger()))
                .Build(user, null, movie, 5, "noted", movie.Actors.Single().Link);
            Assert.Single(user.Movies.Elements.Single().Roles);

            user.Movies.Elements = null;
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
            Container.Resolve<IMovieLikedPatternHandler>(new ParameterOverride("logger", LogManager.GetCurrentClassLogger()))
                .Build(user.Id, movie.Id, "AlreadySeenAndLiked", 4);
            Assert.Equal("AlreadySeenAndLiked", Reload(user).Movies.Elements.Single().Pattern);
        }

        [Fact]
        public void SetStatusOnAMovieThenChangeAndWithdrawIt()
        {
            var user = NewUser();
            var movie = NewMovie();
            Func<MovieLiked> mine = () => Reload(user).Movies.Elements.Single(a => a.GetLink() == movie.Link);

            Container.Resolve<IMovieLikedPatternHandler>(new ParameterOverride("logger", LogManager.GetCurrentClassLogger()))
                .Build(user.Id, movie.Id, "AlreadySeenAndLiked", 4);
            Assert.Equal(new object[] { "AlreadySeenAndLiked", 4 }, new object[] { mine().Pattern, mine().Degree });
            Assert.Equal(new[] { "AlreadySeenAndLiked" }, mine().StatusHistoricalItems.Select(a => a.Pattern));
            Assert.True(Stored(Activity<AddAsMovieAreadyWatchedData>(user)));

            var updater = Container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", Reload(user)));
            updater.Update("AlreadySeenAndMyFavorite", movie);
            Assert.Equal("AlreadySeenAndMyFavorite", mine().Pattern);
            Assert.Equal(new[] { "AlreadySeenAndLiked", "AlreadySeenAndMyFavorite" }, mine().StatusHistoricalItems.Select(a => a.Pattern));
            var favorite = Activity<AddAsFavoriteMovieData>(user);
            Assert.Equal(movie.Id, favorite.MovieId);
            Assert.True(Stored(favorite));

            updater.Remove("AlreadySeenAndMyFavorite", movie);
            Assert.Equal(new[] { "AlreadySeenAndLiked" }, mine().StatusHistoricalItems.Select(a => a.Pattern));
            Assert.Null(Activity<AddAsFavoriteMovieData>(user));
            Assert.False(Stored(favorite));
            Assert.NotNull(Activity<AddAsMovieAreadyWatchedData>(user));
        }

        [Fact]
        public void RemindAMemberOfAMovieOnceDue()
        {
            var user = NewUser();
            var movie = NewMovie();
            var reminders = Container.Resolve<IMovieReminderBuilder>();
            reminders.Build(user.Id, movie.Id, DateTime.Now.AddDays(2));
            Assert.False(Reload(user).HasMovieToSuggested());

            reminders.Build(user.Id, movie.Id, DateTime.Now.AddHours(-1));
            var reloaded = Reload(user);
            Assert.Equal("MustToSee", reloaded.Movies.Elements.Single(a => a.GetLink() == movie.Link).Pattern);
            Assert.True(Stored(Activity<AddAsMovieToWatchData>(user)));
            Assert.True(reloaded.HasMovieToSuggested());
            Assert.Equal(movie.Id, reloaded.GetMoviesReadyToSuggest().Single().Movie.GetId());

            reloaded.SuggestMovies();
            Assert.False(reloaded.HasMovieToSuggested());
            Assert.Equal(2, reloaded.MoviesToRemind.Count);
        }

        [Fact]
        public void UnknownMemberMovieOrRatingAndZeroDegreeAreRefused()
        {
            const string nobody = "0123456789abcdef01234567";
            var user = NewUser();
            var movie = MovieWithActor();
            var unknownMovie = new Cinema { Id = "0123456789abcdef01234568", Link = Unique("http://movies.example/") };

            foreach (var type in new[] { "Category", "Actor" })
            {
                foreach (var (member, film) in new[] { (new UserConversations { Id = nobody }, movie), (user, unknownMovie) })
                    // Unity wraps the noter's exception in a ResolutionFailedException, except once it has compiled its build plan
                    Assert.IsType<ArgumentNullException>(Record.Exception(() => Noter(type, member, film))?.GetBaseException());
                Assert.Throws<ArgumentNullException>(() => Noter(type, user, movie).Note(null, 0, "noted", movie.Actors.Single().Link));
                Assert.Throws<ArgumentNullException>(() => Noter(type, user, movie).LikeNote(Guid.NewGuid(), user.Id));
                Assert.Throws<ArgumentNullException>(() => Noter(type, user, movie).AddCommentToNote(Guid.NewGuid(), user.Id, "?"));
            }

            var handler = Container.Resolve<IMovieLikedPatternHandler>(new ParameterOverride("logger", LogManager.GetCurrentClassLogger()));
            Assert.Throws<UserNotExistException>(() => handler.Build(nobody, movie.Id, "AreadySeen", 3));
            Assert.Throws<MovieNotExistException>(() => handler.Build(user.Id, unknownMovie.Id, "AreadySeen", 3));
            Assert.Throws<ArgumentNullException>(() => handler.Build(user.Id, movie.Id, "AreadySeen", 0));

            var reminders = Container.Resolve<IMovieReminderBuilder>();
            Assert.Throws<UserNotExistException>(() => reminders.Build(nobody, movie.Id, DateTime.Now));
            Assert.Throws<MovieNotExistException>(() => reminders.Build(user.Id, unknownMovie.Id, DateTime.Now));

            Assert.Empty(Reload(user).Movies.Elements);
            Assert.Empty(ReloadMovie(movie).LocalCritics.EvaluateElements);
        }
    }
}

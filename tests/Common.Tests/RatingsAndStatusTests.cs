using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Common.Notes;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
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

            var note = Noter("Category", owner, movie).Note(null, 4, "noted", EvaluateElementType.Scenario);
            var id = note.Id.Value;
            Noter("Category", owner, movie).AddDescriptionToNote(id, "clever plot");
            Noter("Category", owner, movie).LikeNote(id, fan.Id);

            var item = ReloadMovie(movie).LocalCritics.EvaluateElements.Single(a => a.Type == EvaluateElementType.Scenario)
                .Items.Single(a => a.Noter == owner.Id);
            var mine = Reload(owner).Movies.Elements.Single(a => a.GetLink() == movie.Link).LocalCritics.Elements.Single();
            Assert.Equal(new object[] { 4.0, "clever plot", fan.Id }, new object[] { item.Note, item.Comment, item.Likes.Single().Liker });
            Assert.Equal(new object[] { id, 4, "clever plot", fan.Id }, new object[] { mine.Id, mine.Degree, mine.Comment, mine.Likes.Single().Liker });
            Assert.Equal("clever plot", CinemaEntitiesCache.Instance.Single(a => a.Id == movie.Id).LocalCritics.EvaluateElements.Single().Items.Single().Comment);
            Assert.True(Stored(Activity<NoteOnMovieCategoryData>(owner)));
            Assert.True(Stored(Activity<LikeOnCategoryNoteData>(fan)));

            Noter("Category", owner, movie).DisLikeNote(id, fan.Id);
            var comment = Noter("Category", owner, movie).AddCommentToNote(id, fan.Id, "agreed");
            Noter("Category", owner, movie).LikeComment(id, comment.Id, owner.Id);
            var reply = Noter("Category", owner, movie).AddCommentToComment(id, comment.Id, owner.Id, "thanks");

            item = ReloadMovie(movie).LocalCritics.EvaluateElements.Single().Items.Single();
            mine = Reload(owner).Movies.Elements.Single(a => a.GetLink() == movie.Link).LocalCritics.Elements.Single();
            foreach (var comments in new[] { item.Comments, mine.Comments })
            {
                Assert.Equal(owner.Id, comments.Single().Likes.Single().Liker);
                Assert.Equal("thanks", comments.Single().Comments.Single().Comment);
            }
            Assert.Empty(item.Likes);
            Assert.Empty(mine.Likes);
            Assert.Null(Activity<LikeOnCategoryNoteData>(fan));
            Assert.True(Stored(Activity<CommentOnCategoryNoteData>(fan)));
            var reaction = Activity<ReactionOnCommentCategoryData>(owner);
            Assert.True(Stored(reaction));

            Noter("Category", owner, movie).DisLikeComment(id, comment.Id, owner.Id);
            Noter("Category", owner, movie).RemoveCommentFromComment(id, comment.Id, reply.Id);
            Assert.Null(Activity<ReactionOnCommentCategoryData>(owner));
            Assert.False(Stored(reaction));
            Noter("Category", owner, movie).RemoveCommentFromNote(id, comment.Id);

            item = ReloadMovie(movie).LocalCritics.EvaluateElements.Single().Items.Single();
            mine = Reload(owner).Movies.Elements.Single(a => a.GetLink() == movie.Link).LocalCritics.Elements.Single();
            Assert.Empty(item.Comments);
            Assert.Empty(mine.Comments);
            Assert.Null(Activity<CommentOnCategoryNoteData>(fan));
        }
    }
}

using System;
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.SharedObject.ESeries;
using Common.SharedObject.Persons;
using Common.Updaters.Activities;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using MongoDB.Bson;
using Unity;
using Unity.Resolution;
using Xunit;
using static Common.Tests.TestData;

namespace Common.Tests
{
    public class CommentsAndLikesTests
    {
        private static IEntityCommentHandler Commenter(string type) => Container.Resolve<IEntityCommentHandler>(type);
        private static IEntityLiker Liker(string type) => Container.Resolve<IEntityLiker>(type);

        private static T Updater<T>(UserConversations user) => Container.Resolve<T>(new ParameterOverride("user", user));

        /// <summary>The member's activities of type T that match, each also checked against UserActivities.</summary>
        private static T[] Activities<T>(UserConversations user, Func<T, bool> match) where T : ActivityData
        {
            var mine = Reload(user).Activities.OfType<T>().Where(match).ToArray();
            var stored = MongoContext.Instance.Activities.GetCollectionQuery().Where(a => a.UserId == user.Id).ToList()
                .OfType<T>().Where(match).Select(a => a.Id);
            Assert.Equal(mine.Select(a => a.Id), stored);
            return mine;
        }

        private static MovieLiked MovieCopy(UserConversations user, string link) =>
            Reload(user).Movies.Elements.SingleOrDefault(a => a.GetLink() == link);

        private static News NewNews()
        {
            var news = new News { Link = Unique("http://news.example/"), Title = "News" };
            MongoContext.Instance.NewsCollectionFactory.Add(news);
            return news;
        }

        private static Person NewPerson()
        {
            var person = new Person { FullName = Unique("Person "), Link = Unique("http://persons.example/") };
            MongoContext.Instance.PersonFactory.Add(person);
            return person;
        }

        private static Series NewSeries()
        {
            var series = new Series { Name = Unique("Series "), Link = Unique("http://series.example/") };
            MongoContext.Instance.SeriesFactory.Add(series);
            return series;
        }

        private static CommonEntity ReloadEntity(string type, string id) => type == "Person"
            ? (CommonEntity)MongoContext.Instance.PersonFactory.GetItem(id)
            : MongoContext.Instance.SeriesFactory.GetItem(id);

        [Fact]
        public void CommentOnMovieReplyAndRemove()
        {
            var user = NewUser();
            var other = NewUser();
            var movie = NewMovie();
            var handler = Commenter("Movie");

            var comment = handler.AddComment(user.Id, movie.Id, "great");
            var reply = handler.AddCommentToComment(movie.Id, comment.Id, other.Id, "agreed");

            Assert.Equal(new[] { reply.Id }, ReloadMovie(movie).Comments.Single(a => a.Id == comment.Id).Comments.Select(a => a.Id));
            Assert.Equal(new[] { reply.Id }, MovieCopy(user, movie.Link).Comments.Single(a => a.Id == comment.Id).Comments.Select(a => a.Id));
            Assert.Equal(reply.Id, CinemaEntitiesCache.Instance.Single(a => a.Id == movie.Id).Comments.Single().Comments.Single().Id);
            Assert.Single(Activities<CommentOnMovieData>(user, a => a.CommentId == comment.Id && a.MovieId == movie.Id));
            Assert.Single(Activities<ReactionOnCommentMovieData>(other,
                a => a.ReactionId == reply.Id && a.CommentParentId == comment.Id && a.CommentatorParentId == user.Id));

            handler.RemoveCommentFromComment(reply.Id, comment.Id, movie.Id);
            Assert.Empty(ReloadMovie(movie).Comments.Single(a => a.Id == comment.Id).Comments);
            Assert.Empty(MovieCopy(user, movie.Link).Comments.Single(a => a.Id == comment.Id).Comments);
            Assert.Empty(Activities<ReactionOnCommentMovieData>(other, a => a.ReactionId == reply.Id));

            var own = handler.AddCommentToComment(movie.Id, comment.Id, user.Id, "and the music");
            Assert.Equal(new[] { own.Id }, MovieCopy(user, movie.Link).Comments.Single(a => a.Id == comment.Id).Comments.Select(a => a.Id));

            handler.Remove(comment.Id, movie.Id);
            Assert.Empty(ReloadMovie(movie).Comments);
            Assert.Empty(MovieCopy(user, movie.Link).Comments);
            Assert.Empty(Activities<CommentOnMovieData>(user, a => a.CommentId == comment.Id));
        }

        [Fact]
        public void CommentOnNewsReplyAndRemove()
        {
            var user = NewUser();
            var news = NewNews();
            var handler = Commenter("News");

            var comment = handler.AddComment(user.Id, news.Id, "interesting");
            var reply = handler.AddCommentToComment(news.Id, comment.Id, user.Id, "indeed");

            var stored = MongoContext.Instance.NewsCollectionFactory.GetItem(news.Id).Comments.Single();
            Assert.Equal(comment.Id, stored.Id);
            Assert.Equal(reply.Id, stored.Comments.Single().Id);
            Assert.Single(Activities<CommentOnNewsData>(user, a => a.CommentId == comment.Id && a.NewsId == news.Id));

            handler.RemoveCommentFromComment(reply.Id, comment.Id, news.Id);
            Assert.Empty(MongoContext.Instance.NewsCollectionFactory.GetItem(news.Id).Comments.Single().Comments);
            handler.Remove(comment.Id, news.Id);
            Assert.Empty(MongoContext.Instance.NewsCollectionFactory.GetItem(news.Id).Comments);
            Assert.Empty(Activities<CommentOnNewsData>(user, a => a.CommentId == comment.Id));
        }

        [Theory]
        [InlineData("Person")]
        [InlineData("Series")]
        public void CommentOnPersonOrSeriesReplyAndRemove(string type)
        {
            var user = NewUser();
            var id = type == "Person" ? NewPerson().Id : NewSeries().Id;
            var handler = Commenter(type);

            var comment = handler.AddComment(user.Id, id, "fine");
            var reply = handler.AddCommentToComment(id, comment.Id, user.Id, "yes");

            var stored = ReloadEntity(type, id).Comments.Single();
            Assert.Equal((comment.Id, user.Id), (stored.Id, stored.Commentator));
            Assert.Equal(reply.Id, stored.Comments.Single().Id);
            Assert.Empty(Reload(user).Activities);

            handler.RemoveCommentFromComment(reply.Id, comment.Id, id);
            Assert.Empty(ReloadEntity(type, id).Comments.Single().Comments);
            handler.Remove(comment.Id, id);
            Assert.Empty(ReloadEntity(type, id).Comments);
        }

        [Fact]
        public void LikeAndDislikeMovie()
        {
            var user = NewUser();
            var movie = NewMovie();
            var liker = Liker("Movie");

            liker.Like(user.Id, movie.Id);
            Assert.Equal(user.Id, ReloadMovie(movie).Likes.Single().Liker);
            Assert.Equal(user.Id, MovieCopy(user, movie.Link).Likes.Single().Liker);
            Assert.Single(Activities<LikeOnMovieData>(user, a => a.MovieId == movie.Id && a.LikerId == user.Id));

            liker.Dislike(user.Id, movie.Id);
            Assert.Empty(ReloadMovie(movie).Likes);
            Assert.Empty(MovieCopy(user, movie.Link).Likes);
            Assert.Empty(Activities<LikeOnMovieData>(user, a => a.MovieId == movie.Id));

            liker.Like(user.Id, movie.Id);
            liker.Like(user.Id, movie.Id);
            Assert.Single(ReloadMovie(movie).Likes);
            Assert.Single(MovieCopy(user, movie.Link).Likes);
        }

        [Fact]
        public void LikeAndDislikeNews()
        {
            var user = NewUser();
            var news = NewNews();
            var liker = Liker("News");

            liker.Like(user.Id, news.Id);
            Assert.Equal(user.Id, MongoContext.Instance.NewsCollectionFactory.GetItem(news.Id).Likes.Single().Liker);
            Assert.Single(Activities<LikeOnNewsData>(user, a => a.NewsId == news.Id && a.LikerId == user.Id));

            liker.Dislike(user.Id, news.Id);
            Assert.Empty(MongoContext.Instance.NewsCollectionFactory.GetItem(news.Id).Likes);
            Assert.Empty(Activities<LikeOnNewsData>(user, a => a.NewsId == news.Id));
        }

        [Theory]
        [InlineData("Person")]
        [InlineData("Series")]
        public void LikeAndDislikePersonOrSeries(string type)
        {
            var user = NewUser();
            var id = type == "Person" ? NewPerson().Id : NewSeries().Id;
            var liker = Liker(type);

            liker.Like(user.Id, id);
            liker.Like(user.Email.Email, id);
            Assert.Equal(user.Id, ReloadEntity(type, id).Likes.Single().Liker);
            Assert.Empty(Reload(user).Activities);

            liker.Dislike(user.Id, id);
            Assert.Empty(ReloadEntity(type, id).Likes);
        }

        [Fact]
        public void ActivityUpdatersAddAndRemoveInBothPlaces()
        {
            var user = NewUser();
            var (id, comment, reply) = (ObjectId.GenerateNewId().ToString(), Guid.NewGuid(), Guid.NewGuid());

            Updater<ICommentOnMovieActivityUpdater>(user).Add(comment, id, user.Id);
            Updater<ICommentOnNewsActivityUpdater>(user).Add(comment, id, user.Id);
            Updater<IReactionOnCommentMovieUpdater>(user).Add(reply, id, comment, user.Id, user.Id);
            Updater<ILikeOnMovieActivityUpdater>(user).Add(id, user.Id);
            Updater<ILikeOnNewsActivityUpdater>(user).Add(id, user.Id);
            Assert.Equal(5, Activities<ActivityData>(user, a => true).Length);

            Updater<ICommentOnMovieActivityUpdater>(user).Remove(comment);
            Updater<ICommentOnNewsActivityUpdater>(user).Remove(comment);
            Updater<IReactionOnCommentMovieUpdater>(user).Remove(reply);
            Updater<ILikeOnMovieActivityUpdater>(user).Remove(id, user.Id);
            Updater<ILikeOnNewsActivityUpdater>(user).Remove(id, user.Id);
            Assert.Empty(Activities<ActivityData>(user, a => true));
        }

        [Fact]
        public void UnknownEntityOrMemberIsRefused()
        {
            var user = NewUser();
            var nobody = ObjectId.GenerateNewId().ToString();
            var nothing = ObjectId.GenerateNewId().ToString();
            var (movie, news, person, series) = (NewMovie(), NewNews(), NewPerson(), NewSeries());

            Assert.ThrowsAny<Exception>(() => Commenter("Movie").AddComment(user.Id, nothing, "x"));
            Assert.Throws<NewsNotExistException>(() => Commenter("News").AddComment(user.Id, nothing, "x"));
            Assert.Throws<PersonNotExistException>(() => Commenter("Person").AddComment(user.Id, nothing, "x"));
            Assert.ThrowsAny<Exception>(() => Commenter("Series").AddComment(user.Id, nothing, "x"));
            Assert.ThrowsAny<Exception>(() => Liker("Movie").Like(user.Id, nothing));
            Assert.Throws<NewsNotExistException>(() => Liker("News").Like(user.Id, nothing));
            Assert.Throws<PersonNotExistException>(() => Liker("Person").Like(user.Id, nothing));
            Assert.ThrowsAny<Exception>(() => Liker("Series").Like(user.Id, nothing));

            Assert.ThrowsAny<Exception>(() => Commenter("Movie").AddComment(nobody, movie.Id, "x"));
            Assert.Throws<UserNotExistException>(() => Commenter("News").AddComment(nobody, news.Id, "x"));
            Assert.Throws<UserNotExistException>(() => Commenter("Person").AddComment(nobody, person.Id, "x"));
            Assert.ThrowsAny<Exception>(() => Liker("Movie").Like(nobody, movie.Id));
            Assert.Throws<UserNotExistException>(() => Liker("News").Like(nobody, news.Id));
            Assert.Throws<UserNotExistException>(() => Liker("Series").Like(nobody, series.Id));
            var comment = Commenter("Movie").AddComment(user.Id, movie.Id, "x");
            Assert.ThrowsAny<Exception>(() => Commenter("Movie").AddCommentToComment(movie.Id, comment.Id, nobody, "x"));
            Assert.Empty(ReloadMovie(movie).Comments.Single().Comments);
            Assert.Empty(ReloadMovie(movie).Likes);
            Assert.Null(MongoContext.Instance.NewsCollectionFactory.GetItem(news.Id).Likes);
            Assert.Empty(ReloadEntity("Person", person.Id).Comments);
        }

        [Fact]
        public void ReplyUnderACommentMissingFromItsAuthorsCopyKeepsItsActivityInStep()
        {
            var (user, other, movie) = (NewUser(), NewUser(), NewMovie());
            var comment = Commenter("Movie").AddComment(user.Id, movie.Id, "great");
            var author = Reload(user);
            author.Movies.Elements.Clear();
            MongoContext.Instance.UserConversationFactory.UpdateUser(author);

            var reply = Commenter("Movie").AddCommentToComment(movie.Id, comment.Id, other.Id, "agreed");
            Assert.Single(Activities<ReactionOnCommentMovieData>(other, a => a.ReactionId == reply.Id));
            Commenter("Movie").RemoveCommentFromComment(reply.Id, comment.Id, movie.Id);
            Assert.Empty(ReloadMovie(movie).Comments.Single().Comments);
            Assert.Empty(Activities<ReactionOnCommentMovieData>(other, a => a.ReactionId == reply.Id));
        }

        [Fact]
        public void RemovingACommentThatDoesNotExist()
        {
            var user = NewUser();
            var (movie, news, person) = (NewMovie(), NewNews(), NewPerson());
            var comment = Commenter("Movie").AddComment(user.Id, movie.Id, "kept");

            Commenter("Movie").Remove(Guid.NewGuid(), movie.Id);
            Commenter("News").Remove(Guid.NewGuid(), news.Id);
            Commenter("Person").Remove(Guid.NewGuid(), person.Id);
            Assert.ThrowsAny<Exception>(() => Commenter("Movie").RemoveCommentFromComment(Guid.NewGuid(), comment.Id, movie.Id));
            Assert.ThrowsAny<Exception>(() => Commenter("Movie").RemoveCommentFromComment(Guid.NewGuid(), Guid.NewGuid(), movie.Id));
            Assert.ThrowsAny<Exception>(() => Commenter("News").RemoveCommentFromComment(Guid.NewGuid(), Guid.NewGuid(), news.Id));
            Assert.ThrowsAny<Exception>(() => Commenter("Person").RemoveCommentFromComment(Guid.NewGuid(), Guid.NewGuid(), person.Id));
            Assert.Throws<NewsNotExistException>(() => Commenter("News").Remove(Guid.NewGuid(), ObjectId.GenerateNewId().ToString()));
            var bare = NewMovie(m => m.Comments = null);
            Assert.Throws<Exception>(() => Commenter("Movie").AddCommentToComment(bare.Id, comment.Id, user.Id, "x"));
            Assert.Throws<Exception>(() => Commenter("Movie").RemoveCommentFromComment(Guid.NewGuid(), comment.Id, bare.Id));

            Assert.Equal(comment.Id, ReloadMovie(movie).Comments.Single().Id);
            Assert.Single(Activities<CommentOnMovieData>(user, a => a.CommentId == comment.Id));
        }
    }
}

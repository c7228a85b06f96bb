using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.Builders;
using Common.Core.Activities.Models;
using Common.Core.FNews;
using Common.Core.Note;
using Common.Datas;
using Common.ENews;
using Common.Exceptions;
using Common.Notes;
using Common.Notes.Patterns;
using Common.Resources;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.SharedObject.PersonBases;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using Common.Updaters.Users;
using Unity;
using Unity.Resolution;
using Xunit;
using static Common.Tests.TestData;

namespace Common.Tests
{
    public class FeedsAndNewsTests
    {
        private static readonly ParameterOverride Logger =
            new ParameterOverride("logger", NLog.LogManager.GetCurrentClassLogger());

        /// <summary>Members A, B, C, a movie with an actor, a news item, and the 16 activity types that the
        /// library's jobs record among them: A comments, likes, rates and sets statuses; B reacts to A;
        /// C replies to B on A's ratings.</summary>
        private class Scene
        {
            public UserConversations A, B, C;
            public Cinema Movie;
            public Actor Actor;
            public News News;
            public ICollectionLoader Categories;
        }

        private static readonly Lazy<Scene> Recorded = new Lazy<Scene>(Record);

        private static Scene Record()
        {
            var s = new Scene { Categories = LoadCategories(), A = NewUser(), B = NewUser(), C = NewUser() };
            s.Actor = new Actor { Id = NewId(), FullName = "Jean Gabin", Link = Unique("http://persons.example/") };
            s.Movie = NewMovie(m => m.Actors = new List<Actor> { s.Actor });
            s.News = NewNews(DateTime.Now);

            var movieComments = Container.Resolve<IEntityCommentHandler>("Movie");
            var comment = movieComments.AddComment(s.A.Id, s.Movie.Id, "great");
            movieComments.AddCommentToComment(s.Movie.Id, comment.Id, s.B.Id, "indeed");
            Container.Resolve<IEntityLiker>("Movie").Like(s.A.Id, s.Movie.Id);
            Container.Resolve<IEntityCommentHandler>("News").AddComment(s.A.Id, s.News.Id, "nice");
            Container.Resolve<IEntityLiker>("News").Like(s.A.Id, s.News.Id);

            var note = Noter("Category", s).Note(null, 4, "Liked", EvaluateElementType.Scenario).Id.Value;
            Noter("Category", s).LikeNote(note, s.B.Id);
            var noteComment = Noter("Category", s).AddCommentToNote(note, s.B.Id, "so so");
            Noter("Category", s).AddCommentToComment(note, noteComment.Id, s.C.Id, "no");

            var role = Noter("Actor", s).Note(null, 5, NoteOptionsChoiceType.Monumental.ToString(), s.Actor.Link).Id.Value;
            Noter("Actor", s).LikeNote(role, s.B.Id);
            var roleComment = Noter("Actor", s).AddCommentToNote(role, s.B.Id, "yes");
            Noter("Actor", s).AddCommentToComment(role, roleComment.Id, s.C.Id, "sure");

            var status = Container.Resolve<IMovieLikedPatternHandler>(Logger);
            status.Build(s.A.Id, s.Movie.Id, ElementLikedMovieType.MustToSee.ToString(), 3);
            status.Build(s.A.Id, s.Movie.Id, ElementLikedMovieType.AreadySeen.ToString(), 4);
            status.Build(s.A.Id, s.Movie.Id, ElementLikedMovieType.AlreadySeenAndMyFavorite.ToString(), 5);
            return s;
        }

        private static ICollectionLoader LoadCategories() =>
            Container.Resolve<ICollectionLoader>("Category", new ParameterOverride("pathFile", FilesResources.MovieCategoriesBack));

        private static IMovieElementNoter Noter(string type, Scene s) =>
            Container.Resolve<IMovieElementNoter>(type, new ParameterOverride("identifier", s.A.Id),
                new ParameterOverride("movieUrl", s.Movie.Link));

        private static string NewId() => MongoDB.Bson.ObjectId.GenerateNewId().ToString();

        private static News NewNews(DateTime date, Action<News> fill = null)
        {
            var news = new News
            {
                Link = Unique("http://news.example/"), Title = Unique("Title "), Content = "content", Date = date,
                Images = new List<string> { "http://img.example/1.jpg" }
            };
            fill?.Invoke(news);
            MongoContext.Instance.NewsCollectionFactory.Add(news);
            return news;
        }

        private static List<ActivityResponse> Feed(string type, string userId, int start = 0, int offset = 50) =>
            Container.Resolve<IUserActivitiesBuilder>(type, Logger).GetActivityDatas(userId, start, offset);

        /// <summary>A response told as its type, the members in it (A, B, C), movie or news, and text.</summary>
        private static string Describe(Scene s, ActivityResponse r)
        {
            string U(UserConversations u) => u.Id == s.A.Id ? "A" : u.Id == s.B.Id ? "B" : u.Id == s.C.Id ? "C" : "?";
            string M(Cinema m) => m.Id == s.Movie.Id && m.Name == s.Movie.Name ? "M" : "?";
            string N(News n) => n.Id == s.News.Id && n.Title == s.News.Title ? "N" : "?";
            switch (r)
            {
                case CommentOnMovieResponse x: return $"{x.Type} {U(x.Commentator)} {M(x.Movie)} {x.Comment.Comment}";
                case ReactionOnCommentMovieResponse x:
                    return $"{x.Type} {U(x.Commentator)}>{U(x.CommentatorParentUser)} {M(x.Movie)} {x.Comment.Comment}<{x.ParentComment.Comment}";
                case LikeOnMovieResponse x: return $"{x.Type} {U(x.Liker)} {M(x.Movie)} {x.Like.Liker == s.A.Id}";
                case CommentOnNewsResponse x: return $"{x.Type} {U(x.Commentator)} {N(x.News)} {x.Comment.Comment}";
                case LikeOnNewsResponse x: return $"{x.Type} {U(x.Liker)} {N(x.News)} {x.Like.Liker == s.A.Id}";
                case NoteOnMovieCategoryResponse x: return $"{x.Type} {U(x.CategoryNoter)} {M(x.Movie)} {((MovieItemLikedWithImage)x.CategoryNote).Image == s.Categories.GetImage("Scenario")}";
                case LikeOnCategoryNoteResponse x: return $"{x.Type} {U(x.Liker)}>{U(x.CategoryNoter)} {M(x.Movie)} {((MovieItemLiked)x.CategoryNote).Type}";
                case CommentOnCategoryNoteResponse x:
                    return $"{x.Type} {U(x.Commentator)}>{U(x.CategoryNoter)} {M(x.Movie)} {x.Comment.Comment}";
                case ReactionOnCommentCategoryNoteResponse x:
                    return $"{x.Type} {U(x.Commentator)}>{U(x.CommentatorParentUser)}>{U(x.CategoryNoter)} {M(x.Movie)} {x.Comment.Comment}<{x.ParentComment.Comment}";
                case NoteOnMovieRoleResponse x: return $"{x.Type} {U(x.RoleNoter)} {M(x.Movie)} {((RoleLiked)x.RoleNote).Person.FullName}";
                case LikeOnRoleNoteResponse x: return $"{x.Type} {U(x.Liker)}>{U(x.RoleNoter)} {M(x.Movie)} {((RoleLiked)x.RoleNote).Person.FullName}";
                case CommentOnRoleNoteResponse x: return $"{x.Type} {U(x.Commentator)}>{U(x.RoleNoter)} {M(x.Movie)} {x.Comment.Comment}";
                case ReactionOnCommentRoleNoteResponse x:
                    return $"{x.Type} {U(x.Commentator)}>{U(x.CommentatorParentUser)}>{U(x.RoleNoter)} {M(x.Movie)} {x.Comment.Comment}<{x.ParentComment.Comment}";
                case AddAsMovieToWatchResponse x: return $"{x.Type} {U(x.User)} {M(x.Movie)}";
                case AddAsMovieAreadyWatchedResponse x: return $"{x.Type} {U(x.User)} {M(x.Movie)} notes:{x.Notes.Count}";
                case AddAsFavoriteMovieResponse x: return $"{x.Type} {U(x.User)} {M(x.Movie)} favorites:{string.Join(",", x.FavoritesMovies.Select(M))}";
                default: return r.Type.ToString();
            }
        }

        [Fact]
        public void UserOnlyFeedsGiveEveryRecordedActivityWithItsMembersMovieAndNews()
        {
            var s = Recorded.Value;
            var a = Feed("UserOnly", s.A.Id);
            var all = a.Concat(Feed("UserOnly", s.B.Id)).Concat(Feed("UserOnly", s.C.Id)).Select(r => Describe(s, r)).ToList();

            Assert.Equal(new[]
            {
                "AddAsFavoriteMovie A M favorites:M",
                "AddAsMovieAreadyWatched A M notes:2",
                "AddAsMovieToWatch A M",
                "CommentOnCategoryNote B>A M so so",
                "CommentOnMovie A M great",
                "CommentOnNews A N nice",
                "CommentOnRoleNote B>A M yes",
                "LikeOnCategoryNote B>A M Scenario",
                "LikeOnMovie A M True",
                "LikeOnNews A N True",
                "LikeOnRoleNote B>A M Jean Gabin",
                "NoteOnMovieCategory A M True",
                "NoteOnMovieRole A M Jean Gabin",
                "ReactionOnCommentCategoryNote C>B>A M no<so so",
                "ReactionOnCommentMovie B>A M indeed<great",
                "ReactionOnCommentRoleNote C>B>A M sure<yes"
            }, all.OrderBy(d => d, StringComparer.Ordinal));
            Assert.Equal(a.OrderByDescending(r => r.Date).Select(r => r.Id), a.Select(r => r.Id));
            Assert.Equal(a.Skip(2).Take(3).Select(r => r.Id), Feed("UserOnly", s.A.Id, 2, 3).Select(r => r.Id));
        }

        [Fact]
        public void CommunityFeedGathersContactsAndFollowedMembersActivities()
        {
            var s = Recorded.Value;
            var d = NewUser();
            d.Contacts.Users.Add(s.B.Id);
            MongoContext.Instance.UserConversationFactory.UpdateUser(d);
            Container.Resolve<ISubscribtionsManager>("Users").Subscribe(d.Id, s.C.Id);
            Container.Resolve<ISubscribtionsManager>("Users").Subscribe(d.Id, s.B.Id);
            Container.Resolve<IEntityLiker>("Movie").Like(d.Id, s.Movie.Id);

            var expected = Feed("UserOnly", s.B.Id).Concat(Feed("UserOnly", s.C.Id)).OrderByDescending(r => r.Date);
            Assert.Equal(expected.Select(r => r.Id), Feed("UserCommunity", d.Id).Select(r => r.Id));

            var follower = NewUser();
            Container.Resolve<ISubscribtionsManager>("Users").Subscribe(follower.Id, s.C.Id);
            Assert.Equal(Feed("UserOnly", s.C.Id).Select(r => r.Id), Feed("UserCommunity", follower.Id).Select(r => r.Id));
        }

        [Fact]
        public void FeedsLeaveOutReactionsToARatingThatIsGone()
        {
            var s = Record();
            // Rating the category anew replaces the rating that B and C reacted to; A's role rating is withdrawn.
            Noter("Category", s).Note(null, 2, "Liked", EvaluateElementType.Scenario);
            var a = Reload(s.A);
            a.Movies.Elements.Single().Roles.Clear();
            MongoContext.Instance.UserConversationFactory.UpdateUser(a);

            Assert.Equal(new[] { "ReactionOnCommentMovie B>A M indeed<great" }, Feed("UserOnly", s.B.Id).Select(r => Describe(s, r)));
            Assert.Empty(Feed("UserOnly", s.C.Id));
        }

        [Fact]
        public void AlreadyWatchedActivityListsRoleNotesAndBearsAMissingMovieList()
        {
            var s = new Scene { A = NewUser() };
            s.Actor = new Actor { Id = NewId(), FullName = "Jean Gabin", Link = Unique("http://persons.example/") };
            s.Movie = NewMovie(m => m.Actors = new List<Actor> { s.Actor });
            Noter("Actor", s).Note(null, 5, NoteOptionsChoiceType.Monumental.ToString(), s.Actor.Link);
            Container.Resolve<IMovieLikedPatternHandler>(Logger).Build(s.A.Id, s.Movie.Id, ElementLikedMovieType.AreadySeen.ToString(), 4);
            Assert.Contains("AddAsMovieAreadyWatched A M notes:1", Feed("UserOnly", s.A.Id).Select(r => Describe(s, r)));

            var a = Reload(s.A);
            a.Movies = null;
            MongoContext.Instance.UserConversationFactory.UpdateUser(a);
            Assert.Equal(new[] { "AddAsMovieAreadyWatched A M notes:0" }, Feed("UserOnly", s.A.Id).Select(r => Describe(s, r)));
        }

        [Fact]
        public void AllMembersFeedHasTheLatestActivities()
        {
            var s = Recorded.Value;
            var liker = NewUser();
            Container.Resolve<IEntityLiker>("Movie").Like(liker.Id, s.Movie.Id);
            var like = Reload(liker).Activities.Single();

            var latest = Container.Resolve<IAllUserActivitiesBuilder>(Logger).GetActivityResponses(0, 20);
            Assert.Contains(latest, r => r.Id == like.Id && ((LikeOnMovieResponse)r).Liker.Id == liker.Id);
        }

        [Fact]
        public void OneActivityIsBuiltFromItsMember()
        {
            var s = Recorded.Value;
            var activity = Reload(s.B).Activities.Single(a => a.Type == ActivityModelType.ReactionOnCommentMovie);
            var one = Container.Resolve<IUserActivityBuilder>(Logger).GetActivityResponse(s.B.Id, activity.Id);
            Assert.Equal("ReactionOnCommentMovie B>A M indeed<great", Describe(s, one));
        }

        [Fact]
        public void MovieCommentsAreTheMembersCommentsOnThatMovie()
        {
            var s = Recorded.Value;
            var comment = Reload(s.A).Activities.Single(a => a.Type == ActivityModelType.CommentOnMovie);
            var builder = Container.Resolve<IMovieCommentActivitiesBuilder>(Logger);
            Assert.Equal(new[] { comment.Id }, builder.GetActivities(s.A.Id, s.Movie.Id, 0, 10).Select(r => r.Id));
            Assert.Empty(builder.GetActivities(s.A.Id, NewMovie().Id, 0, 10));
        }

        [Fact]
        public void UnknownMemberMissingActivityAndEmptyPages()
        {
            var s = Recorded.Value;
            var nobody = NewId();
            Assert.Throws<ArgumentNullException>(() => Feed("UserOnly", nobody));
            Assert.Throws<ArgumentNullException>(() => Feed("UserCommunity", nobody));
            Assert.Throws<UserNotExistException>(() => Container.Resolve<IUserActivityBuilder>(Logger).GetActivityResponse(nobody, NewId()));
            Assert.Throws<ArgumentNullException>(() => Container.Resolve<IMovieCommentActivitiesBuilder>(Logger).GetActivities(nobody, s.Movie.Id, 0, 10));
            Assert.Throws<UserNotExistException>(() => Container.Resolve<INewsBuilder>().GetNews(nobody, 0, 10));

            Assert.Throws<ActivityNotExistException>(() => Container.Resolve<IUserActivityBuilder>(Logger).GetActivityResponse(s.A.Id, NewId()));

            Assert.Empty(Feed("UserOnly", s.A.Id, 1000, 10));
            Assert.Empty(Feed("UserOnly", NewUser().Id));
            Assert.Empty(Feed("UserCommunity", NewUser().Id));
            Assert.Empty(Container.Resolve<IAllUserActivitiesBuilder>(Logger).GetActivityResponses(1000000, 10));
            Assert.Empty(Container.Resolve<INewsBuilder>().GetNews(s.A.Id, 1000000, 10));
        }

        [Fact]
        public void NewsListMarksTheMembersFavouriteMoviesAndActors()
        {
            var s = Recorded.Value;
            var top = DateTime.Now.AddYears(100);
            var aboutMovie = NewNews(top, n => n.Movies.Add(new FilmBase { Id = s.Movie.Id, Name = s.Movie.Name }));
            var aboutActor = NewNews(top.AddSeconds(-1), n =>
            {
                n.Persons.Add(new PersonBase { Id = s.Actor.Id, FullName = s.Actor.FullName });
                n.Provider = NewsProviderType.Allocine;
            });
            var noImage = NewNews(top.AddSeconds(-2), n => n.Images.Clear());

            var builder = Container.Resolve<INewsBuilder>();
            var forA = builder.GetNews(s.A.Id, 0, 2).ToList();
            Assert.Equal(new[] { aboutMovie.Link, aboutActor.Link }, forA.Select(n => n.Link));
            Assert.Equal(new[] { s.Movie.Id }, forA[0].FavoritesMovies);
            Assert.Equal(s.Actor.Id, forA[1].FavoritesActors.Single().Actor.Id);
            Assert.False(string.IsNullOrEmpty(forA[1].ProviderLogo));

            var anonymous = builder.GetNews("", 1, 1).Single();
            Assert.Equal(aboutActor.Link, anonymous.Link);
            Assert.Empty(anonymous.FavoritesActors);
            Assert.DoesNotContain(builder.GetNews("", 0, 3), n => n.Link == noImage.Link);
        }

        [Fact]
        public void DailyDigestTellsTheMatchedNewsFirst()
        {
            var user = NewUser();
            var movie = NewMovie();
            var actor = new Actor { Id = NewId(), FullName = "Gabin", Link = Unique("http://persons.example/") };
            var cinema = NewMovie(m => m.Actors = new List<Actor> { actor });
            Container.Resolve<IMovieLikedPatternHandler>(Logger)
                .Build(user.Id, movie.Id, ElementLikedMovieType.AlreadySeenAndLiked.ToString(), 5);
            user = Reload(user);
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = "polar", Degree = 5 });
            user.Persons.Elements.Add(new PersonLiked { FullName = "Delon", Degree = 4 });

            var old = new News { Link = Unique("l"), Title = movie.Name, Date = DateTime.Now.AddDays(-2) };
            var plain = new News { Link = Unique("l"), Title = "nothing", Date = DateTime.Now };
            var onMovie = new News { Link = Unique("l"), Title = "about " + movie.Name, Date = DateTime.Now };
            var onActor = new News { Link = Unique("l"), Title = "t", Content = actor.FullName + " says", Date = DateTime.Now };
            var onTag = new News { Link = Unique("l"), Title = "t", Description = "un polar", Date = DateTime.Now };
            var onPerson = new News { Link = Unique("l"), Title = "Delon", Date = DateTime.Now };
            var again = new News { Link = onMovie.Link, Title = "copy", Date = DateTime.Now };

            var news = new[] { old, plain, onMovie, onActor, onTag, onPerson, again };
            var digest = new UserNewsFactory(news, user, new List<Cinema> { cinema });
            digest.Compute();

            Assert.Equal(new[] { onMovie, onActor, onTag, onPerson, old, plain }, digest.UserNews.Select(n => n.News));
            Assert.Equal(new[] { 4, 3, 2, 1, 0, 0 }, digest.UserNews.Select(n => n.Level));
            Assert.Contains($"parle de '{movie.Name}'", digest.Text);
            Assert.Contains($"'{actor.FullName}' qui a joué dans le film {cinema.Name}", digest.Text);
            Assert.Contains("évoque le thème de 'polar'", digest.Text);
            Assert.DoesNotContain("Delon", digest.Text);
            Assert.EndsWith("\n Et d'autres news qui peuvent vous intéresser.", digest.Text);
            // The intro is drawn at random: none of several digests starts with a blank.
            Assert.All(Enumerable.Range(0, 5).Select(_ => new UserNewsFactory(news, user, new List<Cinema> { cinema })),
                other => { other.Compute(); Assert.False(char.IsWhiteSpace(other.Text[0])); });

            var none = new UserNewsFactory(new[] { plain }, user);
            none.Compute();
            Assert.Equal("Voici quelques news qui vont vous intéresser!", none.Text);
            Assert.Equal(new[] { plain }, none.UserNews.Select(n => n.News));

            // Later movie sentences say "aussi de", then "également de".
            var names = new[] { "A", "B", "C" }.Select(Unique).ToList();
            user.Movies.Elements.AddRange(names.Select(name => new MovieLiked
                { Movie = new FilmBase { Name = name }, Pattern = ElementLikedMovieType.AlreadySeenAndLiked.ToString(), Degree = 5 }));
            var three = new UserNewsFactory(new[] { new News { Link = Unique("l"), Title = string.Join(" ", names), Date = DateTime.Now } }, user);
            three.Compute();
            Assert.Contains($"parle de '{names[0]}'. On parle aussi de '{names[1]}'. On parle également de '{names[2]}'", three.Text);
        }
    }
}

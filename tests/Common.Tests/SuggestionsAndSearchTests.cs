using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Pertinences;
using Common.Core.Searches;
using Common.Core.Users.Preferences;
using Common.Core.Users.Preferences.Categories;
using Common.Core.Users.Suggestions.Movies.Builders;
using Common.Core.Users.Suggestions;
using Common.Core.Users.Tags;
using Common.Datas;
using Common.Datas.CollectionFactories.Persons;
using Common.Exceptions;
using Common.Persisters;
using Common.Providers.Movies;
using Common.Providers.Persons;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Award;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using Common.SharedObject.Questions;
using Common.Suggestions.Movies;
using Common.Updaters.Users;
using Unity;
using Unity.Resolution;
using Xunit;
using static Common.Tests.TestData;

namespace Common.Tests
{
    public class SuggestionsAndSearchTests
    {
        private const string NoMember = "0123456789abcdef01234567";

        private static readonly string Word = Unique("w").Substring(0, 12);
        private static readonly Person Star = StorePerson($"Ada {Word}", "http://photos.example/ada.png");
        private static readonly Person Faceless = StorePerson($"Bob {Word}b", null);

        private static Person StorePerson(string fullName, string photo)
        {
            var person = new Person { FullName = fullName, Link = Unique("http://persons.example/"), Photo = photo };
            MongoContext.Instance.PersonFactory.AddPerson(person);
            return person;
        }

        private static UserConversations NewUserLiking(string category = null, string tag = null, int degree = 4)
        {
            var user = NewUser();
            if (category != null) Preferences(PreferenceType.Category).AddCategory(user.Id, category, degree);
            if (tag != null) Preferences(PreferenceType.Tag).AddCategory(user.Id, tag, degree);
            return Reload(user);
        }

        private static IUserPreferencesHandler Preferences(PreferenceType type) =>
            Container.Resolve<IUserPreferencesHandler>(new ParameterOverride("type", type));

        private static Cinema NewMovieIn(string category, Action<Cinema> fill = null) => NewMovie(a =>
        {
            a.Categories.Add(new CategoryBase { Name = category });
            a.Photo = "http://photos.example/poster.png";
            a.ReleaseDate = DateTime.Now.AddMonths(-1);
            fill?.Invoke(a);
        });

        [Fact]
        public void PreferencesAreRecordedPerCategoryAndTag()
        {
            var user = NewUser();
            Preferences(PreferenceType.Category).AddCategory(user.Id, "Drame", 4);
            Preferences(PreferenceType.Category).AddCategory(user.Id, "drame", 5);
            Preferences(PreferenceType.Tag).AddCategory(user.Id, "heist", 3);

            var stored = Reload(user);
            Assert.Equal("Drame-5", stored.CategoriesLikedForMovies.Elements.Single().ToString());
            Assert.Equal("heist-3", stored.TagsLikedForMovies.Elements.Single().ToString());
            Assert.Throws<UserNotExistException>(() => Preferences(PreferenceType.Tag).AddCategory(NoMember, "heist", 3));
            Assert.Throws<ArgumentException>(() => Preferences(PreferenceType.Tag).AddCategory(user.Id, "heist", 0));
        }

        [Fact]
        public void PertinenceCountsLikedCategoriesTagsAndDeepTags()
        {
            var user = NewUserLiking("Drame", "heist", 3);
            var movie = NewMovieIn("drame", a =>
            {
                a.Tags.Add("Heist");
                a.Tags.Add("Space");
                a.DeepTags.Add(new DeepTags { Label = "heist", CountIteration = 2 });
            });

            Assert.Equal(100 + 100 + 10 * 2, Container.Resolve<IPertinenceUserForMovie>().GetPertinence(user, movie));
            Assert.Equal(100 + 100 + 10 * 2, Container.Resolve<IPertinenceUserForMovie>().GetPertinence(NewUserLiking("Drame", "heist", 5), movie));
            Assert.Equal(0, Container.Resolve<IPertinenceUserForMovie>().GetPertinence(NewUser(), movie));
        }

        [Fact]
        public void ContactsSharingTastesAndNotYetFollowedAreSuggested()
        {
            var genre = Unique("genre");
            var user = NewUserLiking(genre);
            var followed = NewUserLiking(genre);
            var stranger = NewUserLiking(genre);
            Container.Resolve<ISubscribtionsManager>("Users").Subscribe(user.Id, followed.Id);

            var suggested = Container.Resolve<IContactSuggestionBuilder>().Suggest(user.Id, 0, int.MaxValue).Select(a => a.Id).ToList();
            Assert.Equal(stranger.Id, suggested.First());
            Assert.DoesNotContain(followed.Id, suggested);
            Assert.DoesNotContain(user.Id, suggested);
            Assert.Throws<UserNotExistException>(() => Container.Resolve<IContactSuggestionBuilder>().Suggest(NoMember, 0, 10));
        }

        [Fact]
        public void TagQuestionsShowTheMemberAnswersAndSuggestTheOthers()
        {
            var known = StoreQuestion();
            var other = StoreQuestion();
            var user = NewUserLiking(tag: known.Element, degree: 5);
            var logger = new ParameterOverride("logger", NLog.LogManager.GetCurrentClassLogger());

            var questions = Container.Resolve<IUserEntityTagsBuilder>(logger).GetTagsList(user.Id, 0, 1000);
            var answered = questions.Single(a => a.Element == known.Element);
            Assert.True(answered.Selected);
            Assert.Equal(5, answered.Degree);
            Assert.Equal(new[] { "good" }, answered.Samples.Select(a => a.Name));
            Assert.False(questions.Single(a => a.Element == other.Element).Selected);

            var suggested = Container.Resolve<IEntityTagsSuggestionBuilder>(logger).GetTagsList(user.Id, 0, 1000);
            Assert.Contains(suggested, a => a.Element == other.Element);
            Assert.DoesNotContain(suggested, a => a.Element == known.Element);
            Assert.Throws<UserNotExistException>(() => Container.Resolve<IEntityTagsSuggestionBuilder>(logger).GetTagsList(NoMember, 0, 10));
        }

        private static QuestionOnTagMovies StoreQuestion()
        {
            var question = new QuestionOnTagMovies { Element = Unique("tag"), Position = -1000 };
            question.Samples.Add(new Cinema { Name = "good", Link = "http://movies.example/good", Photo = "http://photos.example/good.png" });
            question.Samples.Add(new Cinema { Name = "no photo", Link = "http://movies.example/none" });
            return MongoContext.Instance.QuestionTagMoviesCollectionFactory.AddItem(question);
        }

        [Fact]
        public void PersonsAreFoundInTextBetweenPunctuationAndAtItsEnds()
        {
            bool Finds(string text) => new PersonFinderFromText(text).Find().Persons.Any(a => a.Link == Star.Link);
            Assert.True(Finds($"{Star.FullName}, vu hier"));
            Assert.True(Finds($"Avec {Star.FullName.ToUpper()}"));
            Assert.False(Finds($"{Star.FullName}s"));
        }

        [Fact]
        public void SearchRanksExactWordsThenOtherMatchesThenThoseWithoutImage()
        {
            Action<Cinema> Named(string name) => a => { a.Name = name; a.ExtraNames.Add(name); };
            var exact = NewMovieIn("Drame", Named($"The {Word}"));
            var partial = NewMovieIn("Drame", Named($"The {Word}s"));
            var noImage = NewMovie(a => a.Name = $"{Word} again");

            List<Data> Search(string type, string query) =>
                Container.Resolve<ISearcherFactory>(type).CreateSearcher(query).Search().GetResults();

            Assert.Equal(new[] { exact.Id, partial.Id, noImage.Id }, Search("Movie", Word.ToUpper()).Select(a => a.Id));
            Assert.Equal(new[] { Star.Id, Faceless.Id }, Search("Person", Word).Select(a => a.Id));
            Assert.Equal(new[] { exact.Id, Star.Id, partial.Id, noImage.Id, Faceless.Id }, Search("Global", Word).Select(a => a.Id));
            Assert.Empty(Search("Global", Unique("nothing")));

            var late = new Person { FullName = $"Cy {Word}c", Link = Unique("http://persons.example/") };
            new PersonPersister(late).Persist();
            Assert.Contains(Search("Person", Word), a => a.Id == late.Id);
        }

        [Fact]
        public void MoviesAndPersonsAreBrowsedAndFiltered()
        {
            var genre = Unique("genre");
            var tag = Unique("tag");
            var old = NewMovieIn(genre, a => { a.ReleaseDate = new DateTime(2001, 5, 1); a.SpectatorNote = 2.5; a.SeanceNumber = 9; });
            var recent = NewMovieIn(genre, a => { a.Tags.Add(tag); a.SpectatorNote = 4.2; a.Actors.Add(new Actor { FullName = Star.FullName, Link = Star.Link }); });
            var movies = Container.Resolve<IMoviesProvider>();

            Assert.Equal(recent.Id, movies.GetMovieByUrl(recent.Link).Id);
            Assert.Equal(old.Link, movies.GetMovieById(old.Id).Link);
            Assert.Equal(2, movies.GetMoviesByUrls(new List<string> { old.Link, recent.Link }).Count);
            Assert.Equal(2, movies.GetMoviesByUrlsFromCache(new List<string> { old.Link, recent.Link }).Count);
            Assert.Equal(2, movies.GetMoviesByIds(new[] { old.Id, recent.Id }).Count);
            Assert.Equal(new[] { recent.Id, old.Id }, movies.GetMoviesByCategories(new List<string> { genre.ToUpper() }, 0, 10).Select(a => a.Id));
            Assert.Equal(new[] { recent.Id }, movies.GetMoviesByTags(new List<string> { tag }, 0, 10).Select(a => a.Id));
            Assert.Single(movies.GetMovies(0, 1));

            var persons = Container.Resolve<IPersonsProvider>();
            Assert.Equal(Star.FullName, persons.GetPersonByLink(Star.Link).FullName);
            Assert.Single(persons.GetPersons(new[] { Star.Link, Unique("http://persons.example/") }));

            var filter = new MoviesByFilterProvider();
            List<string> Ids(List<string> tags, DateTime from, DateTime to, List<string> participants, NoteArgumentEnity note,
                MoviesSorterType type = MoviesSorterType.OrderByRelease) =>
                filter.GetList(new List<string> { genre }, tags, from, to, participants, note, type).Select(a => a.Id).ToList();
            Assert.Equal(new[] { old.Id, recent.Id }, Ids(null, DateTime.MinValue, DateTime.MinValue, null, null));
            Assert.Equal(new[] { old.Id, recent.Id }, Ids(null, DateTime.MinValue, DateTime.MinValue, null, null, MoviesSorterType.OrderByReleaseAndSeanceNumber));
            Assert.Equal(new[] { recent.Id }, Ids(new List<string> { tag.ToUpper() }, DateTime.MinValue, DateTime.MinValue, null, null));
            Assert.Equal(new[] { old.Id }, Ids(null, new DateTime(2001, 1, 1), new DateTime(2001, 12, 31), null, null));
            Assert.Equal(new[] { recent.Id }, Ids(null, DateTime.MinValue, DateTime.MinValue, new List<string> { Star.FullName.ToUpper() }, null));
            Assert.Equal(new[] { recent.Id }, Ids(null, DateTime.MinValue, DateTime.MinValue, null, new NoteArgumentEnity { Note = 4, Operator = NoteOperatorEnum.Equal }));
            Assert.Equal(new[] { old.Id }, Ids(null, DateTime.MinValue, DateTime.MinValue, null, new NoteArgumentEnity { Note = 3, Operator = NoteOperatorEnum.LessThan }));
            Assert.Empty(filter.GetList(new List<string> { Unique("none") }, null, DateTime.MinValue, DateTime.MinValue, null, null, MoviesSorterType.None));
        }

        [Fact]
        public void MemberMovieListsAreReadFromTheirStatuses()
        {
            var favourite = NewMovieIn("Drame");
            var toSee = NewMovieIn("Drame");
            var commented = NewMovieIn("Drame");
            var user = NewUser();
            MovieLiked Liked(Cinema movie, ElementLikedMovieType type)
            {
                var liked = new MovieLiked { Movie = new FilmBase { Name = movie.Name, Link = movie.Link }, Pattern = type.ToString() };
                liked.StatusHistoricalItems.Add(new MovieLikedStatusHistoricalItem(type.ToString()));
                user.Movies.Elements.Add(liked);
                return liked;
            }
            Liked(favourite, ElementLikedMovieType.AlreadySeenAndMyFavorite).Likes.Add(new Like { Liker = user.Id });
            Liked(toSee, ElementLikedMovieType.MustToSee);
            var seen = Liked(commented, ElementLikedMovieType.AreadySeen);
            seen.Comments.Add(new LocalComment());
            seen.LocalCritics.Elements.Add(new MovieItemLiked { Degree = 4, Type = EvaluateElementType.General });
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);

            var lists = new UserMoviesProvider(Container.Resolve<IUserProvider>(), Container.Resolve<IMoviesProvider>());
            Assert.Equal(favourite.Link, lists.GetFavoritesMovies(user.Id, 0, 10).Single().Item1);
            Assert.Equal(toSee.Link, lists.GetMoviesToWatch(user.Id, 0, 10).Single().Item3.Link);
            Assert.Equal(favourite.Link, lists.GetLikedMovies(user.Id, 0, 10).Single().Item2.GetLink());
            Assert.Equal(commented.Link, lists.GetCommentedMovies(user.Id, 0, 10).Single().Item1);
            Assert.Equal(commented.Link, lists.GetNotedMovies(user.Id, 0, 10).Single().Item1);
        }

        [Fact]
        public void MoviesNowShowingAndThisWeek()
        {
            var showing = NewMovieIn("Drame", a => { a.ReleaseDate = DateTime.Now.AddDays(-10); a.SeanceNumber = int.MaxValue; });
            var gone = NewMovieIn("Drame", a => { a.ReleaseDate = DateTime.Now.AddMonths(-3); a.SeanceNumber = int.MaxValue; });
            MongoContext.Instance.ProjectedMovies.Add(new ProjectedMovie(gone.Link, MovieProjectedType.ThisWeek));

            var always = Container.Resolve<IMoviesScheduledProvider>("AlwaysProjected").GetMovies();
            Assert.Contains(always, a => a.Id == showing.Id);
            Assert.DoesNotContain(always, a => a.Id == gone.Id);
            var thisWeek = Container.Resolve<IMoviesScheduledProvider>("ThisWeek").GetMovies();
            Assert.Contains(thisWeek, a => a.Id == gone.Id);
            Assert.DoesNotContain(thisWeek, a => a.Id == showing.Id);
            Assert.Contains(MongoContext.Instance.CinemaFactory.GetMoviesProjectedThisWeek(), a => a.Id == gone.Id);
        }

        [Fact]
        public void MovieCandidatesFollowTheMemberTastesAndAreStoredForThem()
        {
            var genre = Unique("genre");
            var tag = Unique("tag");
            var user = NewUserLiking(genre, tag, 5);
            var movie = NewMovieIn(genre, a => a.Tags.Add(tag));
            var seen = NewMovieIn(genre, a => a.Tags.Add(tag));
            user.Movies.Elements.Add(new MovieLiked { Movie = new FilmBase { Name = seen.Name, Link = seen.Link } });
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
            NewMovieIn(genre, a => { a.Tags.Add(tag); a.Photo = null; });
            NewMovieIn(genre, a => { a.Tags.Add(tag); a.ReleaseDate = DateTime.Now; });
            NewMovieIn(genre);
            var provider = Container.Resolve<IMoviesSuggestionProvider>();
            List<string> Suggest(UserConversations member) =>
                provider.GetMovies(member, DateTime.MinValue, DateTime.MinValue, null, null, 0, 10).Select(a => a.Id).ToList();

            Assert.Equal(new[] { movie.Id }, Suggest(user));
            Assert.Equal(4, MongoContext.Instance.MoviesToSuggest.GetMoviesToSuggest(user.Id).Items.Select(a => a.Link).Distinct().Count());
            Assert.Equal(new[] { movie.Id }, Suggest(user));

            var early = NewUserLiking(Unique("genre"), tag, 5);
            MongoContext.Instance.MoviesToSuggest.AddNewMovie(early.Id);
            Assert.Empty(Suggest(early));
            var late = NewMovieIn(early.CategoriesLikedForMovies.Elements[0].Name, a => a.Tags.Add(tag));
            Assert.Equal(new[] { late.Id }, Suggest(early));
        }

        // Reads the award and VOD image files that issue 7 ("Files and images") ships with src/ (setting files-location).
        [Fact]
        public void MoviesAreSuggestedWithTagsFavouriteActorsAwardsAndVods()
        {
            var genre = Unique("genre");
            var tag = Unique("tag");
            var user = NewUserLiking(genre, tag, 5);
            var seen = new MovieLiked { Movie = new FilmBase { Name = "Seen", Link = Unique("http://movies.example/") } };
            seen.Roles.Add(new RoleLiked { Person = new Actor { FullName = Star.FullName, Link = Star.Link }, Pattern = "Monumental" });
            user.Movies.Elements.Add(seen);
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
            var movie = NewMovieIn(genre, a =>
            {
                a.Tags.Add(tag);
                a.Tags.Add("other");
                a.Actors.Add(new Actor { FullName = Star.FullName, Link = Star.Link });
                a.Awards.Add(new AwardForFilm { Name = "Oscar" });
                a.Vods.Add(new Vod { Provider = "Netflix", Link = "http://vod.example/1" });
            });
            var builder = Container.Resolve<ISuggestedUserMoviesBuilder>();

            var suggested = builder.GetMovies(user.Id, 0, 10).Single();
            Assert.Equal(movie.Id, suggested.Id);
            Assert.Equal(new[] { genre, tag }, suggested.UserTags);
            Assert.Equal(new[] { "other" }, suggested.OthersTags);
            Assert.Equal(Star.Photo, suggested.Actors.Single().Actor.Photo);
            Assert.Equal(seen.Movie.Link, suggested.Actors.Single().Movies.Single().Movie.Link);
            Assert.EndsWith("Awards/oscar.png", suggested.Awards.Single().Image);
            Assert.EndsWith("MovieVodProviders/netflix.png", suggested.Vods.Single().Image);
            Assert.Throws<UserNotExistException>(() => builder.GetMovies(NoMember, 0, 10));
        }

        [Fact]
        public void SuggestionsFollowTheDegreeOrderFromPageToPage()
        {
            var top = Unique("tag");
            var next = Unique("tag");
            var expected = new[] { top, top, top, next, next, next }.Select(tag => NewMovieIn("Drame", a => a.Tags.Add(tag)).Id).ToList();
            var builder = Container.Resolve<ISuggestedUserMoviesBuilder>();

            // Several members: an order left to threads differs only now and then.
            for (var i = 0; i < 6; i++)
            {
                var user = NewUserLiking(tag: top, degree: 5);
                Preferences(PreferenceType.Tag).AddCategory(user.Id, next, 4);
                var pages = new[] { 0, 2, 4 }.SelectMany(start => builder.GetMovies(user.Id, start, 2)).Select(a => a.Id).ToList();
                Assert.Equal(expected.Take(3).OrderBy(a => a), pages.Take(3).OrderBy(a => a));
                Assert.Equal(expected.Skip(3).OrderBy(a => a), pages.Skip(3).OrderBy(a => a));
            }
        }

        [Fact]
        public void LowerDegreesGetOneMovieEachAfterTheTopDegree()
        {
            var tags = new[] { Unique("tag"), Unique("tag"), Unique("tag") };
            // The last tag's movies are the newest: they lead the movies left over after the route.
            var movies = tags.Select((tag, i) => Enumerable.Range(0, 3)
                .Select(_ => NewMovieIn("Drame", a => { a.Tags.Add(tag); a.ReleaseDate = DateTime.Now.AddDays(i - 30); }).Id).ToList()).ToList();
            foreach (var (next, low) in new[] { (1, 2), (2, 1) })
            {
                var user = NewUserLiking(tag: tags[0], degree: 5);
                Preferences(PreferenceType.Tag).AddCategory(user.Id, tags[next], 4);
                Preferences(PreferenceType.Tag).AddCategory(user.Id, tags[low], 3);
                var suggested = Container.Resolve<ISuggestedUserMoviesBuilder>().GetMovies(user.Id, 0, 6).Select(a => a.Id).ToList();
                Assert.Equal(movies[0].OrderBy(a => a), suggested.Take(3).OrderBy(a => a));
                Assert.Contains(suggested[3], movies[next]);
                Assert.Contains(suggested[4], movies[low]);
                Assert.Contains(suggested[5], movies[2]);
            }
        }

        [Fact]
        public void CatalogueTagsLookupsAndDeletion()
        {
            var cinemas = MongoContext.Instance.CinemaFactory;
            var genre = Unique("genre");
            var movie = NewMovieIn(genre, a => { a.Tags.Add("Old"); a.SeanceNumber = int.MaxValue; });
            var link = movie.Link;

            Assert.Single(cinemas.GetMovieByUrls(new[] { link }));
            Assert.Single(cinemas.GetCinemaForUserByUrls(new List<string> { link }));
            Assert.Equal(movie.Id, cinemas.GetProjectedCinemaByName(movie.Name.ToUpper()).Id);
            Assert.Single(cinemas.GetCinemasByNames(new List<string> { movie.Name }));
            Assert.Single(cinemas.GetCinemaByTags(new List<string> { "Old" }), a => a.Id == movie.Id);
            Assert.Single(cinemas.GetCinemaByCategories(new List<string> { genre }));
            Assert.Contains(cinemas.GetMinimizedMovies(), a => a.Id == movie.Id && a.Link == link);
            var window = new[] { DateTime.Now.AddMonths(-2), DateTime.Now };
            Assert.Contains(cinemas.GetProjectedMovies(window[0], window[1], 0, int.MaxValue), a => a.Id == movie.Id);
            Assert.Contains(cinemas.GetProjectedMinimizedMovies(window[0], window[1], 0, int.MaxValue), a => a.Id == movie.Id);

            cinemas.AddMovieTag(link, "Noir");
            cinemas.AddMovieTag(link, "noir");
            cinemas.RemoveMovieTag(link, "Old");
            Assert.Equal(new[] { "Noir" }, ReloadMovie(movie).Tags);
            Assert.Single(cinemas.GetCinemaByTags(new List<string> { "Noir" }), a => a.Id == movie.Id);
            Assert.DoesNotContain(cinemas.GetCinemaByTags(new List<string> { "Old" }), a => a.Id == movie.Id);
            cinemas.Add(new Cinema { Name = movie.Name, Link = link });
            Assert.Equal(movie.Id, cinemas.GetCinemaByUrl(link).Id);
            Assert.Empty(ReloadMovie(movie).Tags);
            cinemas.DeleteCinemasByUrls(new List<string> { link });
            Assert.Null(ReloadMovie(movie));
            Assert.Empty(cinemas.GetCinemasByNames(new List<string> { movie.Name }));
        }

        [Fact]
        public void TagQuestionsAndContributedCategoriesUpkeep()
        {
            var questions = MongoContext.Instance.QuestionTagMoviesCollectionFactory;
            var question = StoreQuestion();
            questions.UpdateQuery(question.Id, "query");
            var again = new QuestionOnTagMovies { Element = question.Element, Popularity = 7 };
            Assert.Equal("query", questions.AddItem(again).Query);
            questions.UpdatePositionQueries(new List<QuestionOnTagMovies> { new QuestionOnTagMovies { Id = question.Id, Position = -2000 } });
            Assert.Equal(question.Element, questions.GetItems(0, 1).First().Element);
            Assert.Empty(questions.GetItemsWithoutSamples(0, 1).First().Samples);
            Assert.DoesNotContain(questions.GetItemsWithoutQuery(0, 1000), a => a.Id == question.Id);
            questions.Delete(question.Id);
            Assert.DoesNotContain(questions.GetItems(0, 1000), a => a.Id == question.Id);

            var contributions = MongoContext.Instance.ContributionMoviesProviderCollectionFactory;
            var name = Unique("Provider");
            var category = Unique("best");
            contributions.Add(new ContributionMoviesProvider { Name = name });
            var added = contributions.AddCategory(name.ToLower(), new ContributionMoviesCategory { Name = category });
            added.Movies.Add(new ContributionMoviesItem { Name = "Alien", Year = "1979" });
            contributions.UpdateCategory(name, added);
            contributions.AddExtraNameToCategory(name, category, "top");
            Assert.Equal("Alien", contributions.GetMovies(added.Id).Single().Name);
            Assert.Equal(new[] { "top" }, contributions.GetProvider(name).Categories.Single().ExtraNames);
            Assert.Equal(new[] { category }, contributions.GetTagsByProviders("alien", "1979").Where(a => a == category));
            Assert.Contains(category, contributions.GetAllTags());
            Assert.Contains(category, contributions.GetTagsByProviders());
            contributions.RemoveExtraNameFromeCategory(name, category, "top");
            Assert.Empty(contributions.GetProvider(name).Categories.Single().ExtraNames);
            contributions.DeleteCategory(name, category);
            Assert.Empty(contributions.GetProvider(name).Categories);

            // A category without movies, or without any extra names, still takes and drops extra names.
            contributions.AddCategory(name, new ContributionMoviesCategory { Name = category, ExtraNames = null });
            contributions.RemoveExtraNameFromeCategory(name, category, "top");
            contributions.AddExtraNameToCategory(name, category, "new");
            var provider = contributions.GetProvider(name);
            Assert.Equal(new[] { "new" }, provider.Categories.Single().ExtraNames);
            provider.Categories.Clear();
            contributions.Update(new List<ContributionMoviesProvider> { provider });
            Assert.Empty(contributions.GetProvider(name).Categories);
        }

        [Fact]
        public void RoomsSeriesPersonsAndTrailersUpkeep()
        {
            var rooms = MongoContext.Instance.ProjectionRoom;
            var room = new ProjectingRoom { Name = Unique("Room "), Address = "1 rue" };
            rooms.AddProjectionRoom(room);
            rooms.AddProjectionRoom(new ProjectingRoom { Name = room.Name });
            rooms.UpdateProjectionRoom(new ProjectingRoom { Id = room.Id, Name = room.Name, Address = "2 rue" });
            Assert.Equal("2 rue", rooms.GetRooms(new List<string> { room.Name }).Single().Address);
            Assert.Equal(room.Id, rooms.GetRoom(room.Name).Id);
            Assert.Single(rooms.GetRooms(0, 1));

            var seriesFactory = MongoContext.Instance.SeriesFactory;
            var series = new Series { Name = Unique("Show "), Link = Unique("http://series.example/") };
            series.Seasons.Add(new Season { Name = "1", Link = series.Link + "/1" });
            series.Actors.Add(new Actor { FullName = "Ann" });
            seriesFactory.Add(series);
            series.Format = "26 min";
            seriesFactory.Update(series);
            Assert.Equal("26 min", seriesFactory.GetSeriesByUrl(series.Link).Format);
            Assert.Equal("1", seriesFactory.GetSeasonByUrl(series.Link + "/1").Name);
            Assert.Equal("Ann", seriesFactory.GetActors(series.Name.ToUpper()).Single().FullName);
            Assert.Contains(seriesFactory.GetSeriesWithMultiWordsName(), a => a.Id == series.Id);

            var persons = MongoContext.Instance.PersonFactory;
            var person = StorePerson(Unique("Eve "), null);
            Assert.Contains(persons.GetPersonsWithoutPhoto(0, int.MaxValue), a => a.Id == person.Id);
            persons.AddPerson(new Person { FullName = person.FullName, Link = person.Link, Photo = "http://photos.example/eve.png" });
            Assert.Equal(person.Id, persons.GetPersonByName(person.FullName.ToUpper()).Id);
            Assert.Equal("http://photos.example/eve.png", persons.GetPersonsByNames(new List<string> { person.FullName }).Single().Photo);
            Assert.Contains(persons.GetPersonBases(), a => a.Id == Star.Id && a.Photo == Star.Photo);
            persons.Delete(person);
            Assert.Null(persons.GetPersonByUrl(person.Link));

            var trailers = MongoContext.Instance.TrailerCollectionFactory;
            var title = Unique("Trailer ");
            trailers.AddTrailers(new List<Trailer> { new Trailer("http://t.example/1", title, DateTime.Now.AddYears(1), "p1") });
            trailers.AddTrailers(new List<Trailer> { new Trailer("http://t.example/2", title, DateTime.Now.AddYears(1), "p2") });
            Assert.Equal("http://t.example/2", trailers.GetTrailers(0, 10).Single(a => a.Video.Title == title).EntityLink);
        }

        [Fact]
        public void SuggestionAndProjectedListsUpkeep()
        {
            var suggestions = MongoContext.Instance.MoviesToSuggest;
            var userId = Unique("user");
            Assert.False(suggestions.ReadyToSetupCompilableState(userId));
            var stored = suggestions.GetMoviesToSuggest(userId);
            Assert.False(stored.ToCompute());
            stored.Items.AddRange(Enumerable.Range(0, 12).Select(i => new MoviesToSuggestItem { Link = $"l{i}", Suggested = true }));
            suggestions.AddMovies(new List<MoviesToSuggest> { new MoviesToSuggest { UserId = userId, Items = stored.Items } });
            Assert.True(suggestions.ReadyToSetupCompilableState(userId));
            suggestions.SetUpToCompile(userId);
            Assert.True(suggestions.GetMoviesToSuggest(userId).ToCompute());
            Assert.Equal(stored.Id, suggestions.GetMoviesToSuggest(userId).Id);

            var projected = MongoContext.Instance.ProjectedMovies;
            var first = Unique("http://movies.example/");
            var link = Unique("http://movies.example/");
            projected.AddMovies(MovieProjectedType.MostConsulted, new List<ProjectedMovie> { new ProjectedMovie(first, MovieProjectedType.MostConsulted) });
            projected.AddMovies(MovieProjectedType.MostConsulted, new List<ProjectedMovie> { new ProjectedMovie(link, MovieProjectedType.MostConsulted) });
            Assert.Equal(new[] { link }, projected.GetLinkMovies(MovieProjectedType.MostConsulted));
            Assert.Single(projected.GetMovies(MovieProjectedType.MostConsulted, 0, 5));
        }
}
}

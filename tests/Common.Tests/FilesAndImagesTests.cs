using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using Common.Core.Images.Collections;
using Common.Core.Images.Recorders;
using Common.Core.Note;
using Common.Core.PhotoPropagers;
using Common.Core.Users.Suggestions.Movies.Builders;
using Common.Datas;
using Common.Factories;
using Common.FilesMapper;
using Common.PageParsers;
using Common.Persisters;
using Common.Resources;
using Common.SharedObject;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Critics;
using Common.SharedObject.ENews;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using OpenQA.Selenium;
using OpenQA.Selenium.Remote;
using Unity;
using Unity.Resolution;
using Xunit;
using static Common.Tests.TestData;

namespace Common.Tests
{
    public class FilesAndImagesTests
    {
        private static byte[] DownloadByFtp(string url) =>
            new WebClient { Credentials = new NetworkCredential("common", "common") }.DownloadData(url);

        [Fact]
        public void ImageCollectionsGiveTheImageOfANamedItem()
        {
            var awards = Container.Resolve<ICollectionLoader>("Award", new ParameterOverride("pathFile", FilesResources.Awards));
            Assert.Equal(ImagesResources.AwardsDirectory + "oscar.png", awards.GetImage("Oscars 2016"));
            Assert.Equal(ImagesResources.DefaultAward, awards.GetImage("Prix inconnu"));

            var award = new SuggestedAwardsProvider().GetAwards(new[] { new AwardForFilm { Name = "César du meilleur film" } }).Single();
            Assert.Equal(ImagesResources.AwardsDirectory + "cesar.png", award.Image);
            Assert.Equal(ImagesResources.VodsDirectory + "netflix.png", new VodWithImageFactory().Create(new Vod { Provider = "Netflix" }).Image);
            Assert.Equal(ImagesResources.MovieCategories + "comedy.png",
                new MovieItemLikedWithImageFactory().Create(new MovieItemLiked { Type = EvaluateElementType.Comedy }).Image);
        }

        [Fact]
        public void MissingCollectionFileIsRefused()
        {
            var missing = Path.Combine(Path.GetTempPath(), Unique("missing") + ".json");
            Assert.Throws<FileNotFoundException>(() => new AwardsCollectionLoader(missing));
            Assert.Throws<FileNotFoundException>(() => new CategoryCollectionLoader(missing));
        }

        [Fact]
        public void RecordersStoreImagesOnDiskAndOnFtp()
        {
            var source = Path.Combine(Path.GetTempPath(), Unique("photo") + ".jpg");
            File.WriteAllBytes(source, new byte[] { 1, 2, 3 });
            var person = new Person { Id = Unique("p") };

            var profile = new ProfilePhotoImageLocalRecorder(person, new Uri(source).AbsoluteUri);
            profile.SaveFileToLocal();
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(profile.GetLocalPathFile()));
            Assert.Equal($"http://127.0.0.1/images/Persons/{person.Id}/Profiles/{person.Id}.jpg", profile.GetPublicPathFile());
            profile.SaveFileByFtpFromRemote();
            Assert.Equal(new byte[] { 1, 2, 3 }, DownloadByFtp(profile.GetFtpFilePath()));

            var role = new PersonRolePhotoLocalRecorder(person, new Cinema { Id = Unique("m") }, new RoleEntity { Id = "r1" });
            role.SaveFileByFtpFromBase64("data:image/png;base64," + Convert.ToBase64String(new byte[] { 4, 5 }));
            Assert.EndsWith("/Roles/r1.png", role.GetFtpFilePath());
            Assert.Equal(new byte[] { 4, 5 }, DownloadByFtp(role.GetFtpFilePath()));

            var seance = new MovieSeanceImageLocalRecorder(new MovieSeanceImageRequest(Unique("m"), new DateTime(2020, 5, 1), "Salle 1", "VF", "20:30"));
            seance.SaveFileByFtp(new byte[] { 6 });
            Assert.EndsWith("/Seances/01_05_2020/Salle_1/VF/20_30.png", seance.GetFtpFilePath());
            Assert.Equal(new byte[] { 6 }, DownloadByFtp(seance.GetFtpFilePath()));
        }

        [Fact]
        public void Base64ImageOfARefusedTypeIsNotStored()
        {
            var recorder = new ProfilePhotoImageLocalRecorder(new Person { Id = Unique("p") });
            Assert.Throws<InvalidOperationException>(() => recorder.SaveFileByFtpFromBase64("data:image/tiff;base64,AAAA"));
            Assert.Throws<ArgumentNullException>(() => recorder.SaveFileByFtpFromBase64("not an image"));
        }

        [Fact]
        public void PersonPhotoIsPropagatedToCastingsAndLikedRoles()
        {
            var link = Unique("http://persons.example/");
            var movie = NewMovie(m =>
            {
                m.Actors.Add(new Actor { FullName = "Ada", Link = link });
                m.Directors.Add(new Director { FullName = "Ada", Link = link });
                m.Writers.Add(new Writer { FullName = "Other", Link = Unique("http://persons.example/") });
            });
            var user = NewUser();
            var liked = new MovieLiked();
            liked.Roles.Add(new RoleLiked { Person = new Actor { FullName = "Ada", Link = link } });
            user.Movies.Elements.Add(liked);
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);

            var person = new Person { FullName = "Ada", Link = link, Photo = "http://photos.example/ada.png" };
            Container.Resolve<IPersonProfilPhotoPropagerFactory>()
                .GetPersonProfilPhotoPropager(new List<string> { user.Id }, new List<Cinema> { movie }).Propage(person);

            var stored = ReloadMovie(movie);
            Assert.Equal(person.Photo, stored.Actors.Single().Photo);
            Assert.Equal(person.Photo, stored.Directors.Single().Photo);
            Assert.Null(stored.Writers.Single().Photo);
            Assert.Equal(person.Photo, Reload(user).Movies.Elements.Single().Roles.Single().Person.Photo);
        }

        [Fact]
        public void PersistersInsertThenUpdateByLink()
        {
            var db = MongoContext.Instance;
            var link = Unique("http://movies.example/");
            Assert.False(new CinemaPersister(null).IsReady());
            new CinemaPersister(new Cinema { Name = "First", Link = link }).Persist();
            var second = new CinemaPersister(new Cinema { Name = "Second", Link = link });
            Assert.True(second.IsReady());
            second.Persist();
            Assert.Equal("Second", db.CinemaFactory.GetCinemaByUrl(link).Name);

            link = Unique("http://persons.example/");
            new PersonPersister(new Person { FullName = "First", Link = link }).Persist();
            new PersonPersister(new Person { FullName = "Second", Link = link }).Persist();
            Assert.Equal("Second", db.PersonFactory.GetPersonByUrl(link).FullName);

            var series = new Series { Name = "First", Link = Unique("http://series.example/") };
            new SeriesPersister(series).Persist();
            series.Name = "Second";
            new SeriesPersister(series).Persist();
            Assert.Equal("Second", db.SeriesFactory.GetSeriesByUrl(series.Link).Name);

            link = Unique("http://news.example/");
            Assert.False(new NewsPersister(new News[0]).IsReady());
            new NewsPersister(new[] { new News { Link = link, Title = "First" } }).Persist();
            new NewsPersister(new[] { new News { Link = link, Title = "Second" } }).Persist();
            Assert.Equal("Second", db.NewsCollectionFactory.GetCollectionQuery().Single(a => a.Link == link).Title);

            var title = Unique("Trailer ");
            new TrailerPersister(new[] { new Trailer(link, title, DateTime.Today, "a.png") }).Persist();
            new TrailerPersister(new[] { new Trailer(link, title, DateTime.Today, "b.png") }).Persist();
            Assert.Equal("b.png", db.TrailerCollectionFactory.GetCollectionQuery().Single(a => a.Video.Title == title).Video.Image);

            var projected = new ProjectedMoviePersister(MovieProjectedType.MostConsulted, new[] { new ProjectedMovie(link, MovieProjectedType.MostConsulted) });
            Assert.True(projected.IsReady());
            projected.Persist();
            Assert.Contains(link, db.ProjectedMovies.GetLinkMovies(MovieProjectedType.MostConsulted));
        }

        [Fact]
        public void WebPageParserLoadsThePageAndClosesTableRows()
        {
            var driver = new FakeDriver { PageSource = "<html><body><table><tr><td>a<tr><td>b</table></body></html>" };
            var parser = new RowsParser(driver);
            parser.Parse();

            Assert.Equal("http://pages.example/list", driver.Url);
            Assert.Equal("//table", driver.SoughtXPath);
            Assert.Equal(new[] { "a", "b" }, parser.Rows);
        }

        [Fact]
        public void CriticSentencesAreRatedAndSummedUp()
        {
            var mapper = FilesOpinionMapper.Instance;
            Assert.Equal(MovieOpinionEnum.Excellent, mapper.GetOpinion("Un vrai CHEF-D'OEUVRE"));
            Assert.Equal(MovieOpinionEnum.JustGood, mapper.GetOpinion("pas mal du tout"));
            Assert.Equal(MovieOpinionEnum.Bad, mapper.GetOpinion("Un film ennuyeux"));
            Assert.Equal(MovieOpinionEnum.None, mapper.GetOpinion("rien a dire"));

            var link = Unique("http://movies.example/");
            Commentator Critic(MovieOpinionEnum opinion, params string[] sentences)
            {
                var commentator = new Commentator();
                commentator.Critics.Add(new EntityCritics { MovieLink = link, Opinion = opinion, Sentences = sentences.ToList() });
                return commentator;
            }
            var factory = new CriticsFromCommentsFactory(new[]
            {
                Critic(MovieOpinionEnum.Excellent, "Sublime"), Critic(MovieOpinionEnum.Excellent, "sublime", "Magnifique"),
                Critic(MovieOpinionEnum.Bad, "Nul", "Long", "Bavard"), new Commentator()
            }, link);
            factory.SetUpCritics();

            var critics = factory.CriticsFromComments;
            Assert.True(critics.IsReady());
            Assert.Equal(50, critics.ExcellentOpinionsOnMovie.Poucentage);
            Assert.Equal(2, critics.ExcellentOpinionsOnMovie.Items.Single(a => a.Sentence == "Sublime").NumberOfPerson);
            Assert.Equal(25, critics.BadOpinionsOnMovie.Poucentage);
            Assert.Null(critics.JustGoodOpinionsOnMovie);
        }

        [Fact]
        public void ScrapedCommentatorsAreStoredOncePerLink()
        {
            var commentators = MongoContext.Instance.CommentatorCollectionFactory;
            var link = Unique("http://critics.example/");
            var other = Unique("http://critics.example/");
            commentators.Add(new List<Commentator> { new Commentator { Link = link, FullName = "Old" } });
            commentators.Add(new List<Commentator>
                { new Commentator { Link = link, FullName = "New" }, new Commentator { Link = other }, new Commentator { Link = other } });

            Assert.Equal("New", commentators.GetCommentatorByLink(link).FullName);
            Assert.NotNull(commentators.GetCommentatorByLink(other));
        }

        private class RowsParser : WebPageParser
        {
            private readonly IWebDriver _driver;
            public List<string> Rows { get; private set; }

            public RowsParser(IWebDriver driver) => _driver = driver;

            public override void Parse()
            {
                LoadPage(_driver, "http://pages.example/list");
                Rows = PageResult.SelectNodes("//tr").Select(a => a.InnerText).ToList();
            }

            protected override void WaitAllThingsLoaded(IWebDriver driver) => WaitAllThingsLoaded(driver, "//table");
        }

        /// <summary>A browser that shows a fixed page and finds any element it is asked for.</summary>
        private class FakeDriver : IWebDriver
        {
            public string SoughtXPath;
            public string Url { get; set; }
            public string PageSource { get; set; }
            public IWebElement FindElement(By by)
            {
                SoughtXPath = by.ToString().Replace("By.XPath: ", "");
                return new RemoteWebElement(null, "element");
            }
            public ReadOnlyCollection<IWebElement> FindElements(By by) => new ReadOnlyCollection<IWebElement>(new IWebElement[] { FindElement(by) });
            public string Title => "";
            public string CurrentWindowHandle => "";
            public ReadOnlyCollection<string> WindowHandles => new ReadOnlyCollection<string>(new string[0]);
            public void Close() { }
            public void Quit() { }
            public void Dispose() { }
            public IOptions Manage() => throw new NotSupportedException();
            public INavigation Navigate() => throw new NotSupportedException();
            public ITargetLocator SwitchTo() => throw new NotSupportedException();
        }
    }
}

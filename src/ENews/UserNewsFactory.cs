/*
 * Builds a short French digest text and an ordered list of news for one user. Compute checks only
 * news dated within the last day against the user's liked movies, the optional cinema list, liked
 * persons and liked tags. Each match asks the shared sentence fabric for a builder, appends the
 * built sentence to Text and records the news in UserNews. The remaining news are then appended
 * after the matched ones, unique by link. Text is both output and shared state, so calling Compute
 * twice on one instance appends again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Evrifen.Service.Utilities;
using MoreLinq;

namespace Common.ENews
{
    public class UserNewsFactory
    {
        /// <summary>
        /// Wrappers are built once, so levels set by Mark stay on the same objects that end up in
        /// UserNews.
        /// </summary>
        private readonly IList<UserNewsTracked> _news;
        private readonly UserConversations _user;
        private readonly IList<Cinema> _movies;
        /// <summary>
        /// Checked before each sentence is added, so the final text can run past 180 characters by
        /// one sentence plus the intro and closing line.
        /// </summary>
        private const int MaxlengthText = 180;
        private readonly string _intro;

        public IList<UserNewsTracked> UserNews { get; private set; }
        public string Text { get; private set; } = "";

        private UserNewsFactory()
        {
            // Computed once per instance, so every Compute call on this instance reuses the same
            // intro.
            _intro = Utility.GetRndStr("Aujourd'hui dans l'actu, ; Dans les news d'aujourd'hui, ; Dans les top d'aujourd'hui, ", ";");
            UserNews = new List<UserNewsTracked>();
        }

        public UserNewsFactory(IEnumerable<News> news, UserConversations user) : this()
        {
            _news = news.Select(a => new UserNewsTracked(a)).ToList();
            _user = user;
        }

        /// <summary>
        /// When the movie list is null, CheckNews skips the actor check instead of failing.
        /// </summary>
        public UserNewsFactory(IEnumerable<News> news, UserConversations user, IList<Cinema> movies) : this(news, user)
        {
            _movies = movies;
        }

        /// <summary>
        /// The builder receives the current Text so it can skip repeats and choose intro wording;
        /// when it skips, TextBuild stays null, concatenation adds nothing, and the news is still
        /// added.
        /// </summary>
        private void Compute(UserNewsSentenceType type, UserNewsTracked news, object model)
        {
            var sentence = UserNewsSentenceFabric.Instance.Get(type, news, model, Text);
            sentence.Buid();
            Text += sentence.TextBuild;
            Add(news);
        }

        public void Compute()
        {
            // News matched here come first in UserNews, in the order CheckNews finds them.
            _news.Where(a => a.News.Date > DateTime.Now.AddDays(-1)).ForEach(CheckNews);
            // Appends every unmatched news in its original order; Add also rejects duplicate
            // links.
            _news.ExceptBy(UserNews, e => e.News.Link).ForEach(Add);
            if (string.IsNullOrEmpty(Text))
            {
                Text = "Voici quelques news qui vont vous intéresser!";
            }
            else
            {
                Text = _intro + Text + "\n Et d'autres news qui peuvent vous intéresser.";
            }
            Text = Utility.RemoveBlankSpace(Text);
        }

        private void Add(UserNewsTracked news)
        {
            // Linear scan on Link keeps UserNews free of duplicates, at quadratic cost for long
            // lists.
            if (UserNews.All(a => a.News.Link != news.News.Link))
            {
                UserNews.Add(news);
            }
        }

        private void CheckNews(UserNewsTracked news)
        {
            var checker = new UserNewsChecker(news);

            // Strongest likes are tried first, so they win the length budget; Text.Length is
            // re-read on each match.
            _user.Movies.Elements.OrderByDescending(a => a.Degree).Where(a => a.Degree > 3).ForEach(movie =>
            {
                if (checker.IsCheck(movie.Movie.Name) && Text.Length < MaxlengthText)
                {
                    Compute(UserNewsSentenceType.Movie, news, movie);
                }
            });

            (_movies ?? Enumerable.Empty<Cinema>()).Where(a => a.Actors.Any()).ForEach(movie =>
            {
                // Only the first actor of each cinema is matched.
                if (checker.IsCheck(movie.Actors[0].FullName) && Text.Length < MaxlengthText)
                {
                    Compute(UserNewsSentenceType.CinemaActor, news, movie);
                }
            });

            // Persons add no sentence and ignore the length limit. Mark overwrites the level, so a
            // movie match at 4 followed by a person match leaves level 1.
            _user.Persons?.Elements.Where(a => a.Degree > 3).ForEach(person =>
            {
                if (checker.IsCheck(person.FullName))
                {
                    news.Mark(1);
                    Add(news);
                }
            });

            // Tags need a degree above 4, stricter than movies and persons.
            _user.TagsLikedForMovies.Elements.OrderByDescending(a => a.Degree).Where(a => a.Degree > 4).ForEach(tag =>
            {
                if (checker.IsCheck(tag.Name) && Text.Length < MaxlengthText)
                {
                    Compute(UserNewsSentenceType.Tag, news, tag);
                }
            });
        }
    }
}

/*
 * Reads and writes Cinema documents through two sources: the MongoDB collection, queried via
 * GetCollectionQuery or Db, and the in-memory CinemaEntitiesCache.Instance. Add, Update and
 * DeleteCinema write to the database first and then refresh or remove the cache entry, which keeps
 * the cache in step with the stored documents. Lookups by id, link and some url lists query the
 * database, while lookups by tag, category, name and release date read only the cache.
 * GetSuggestedMovies passes the user's liked categories and tags to a filter provider and a
 * suggestion handler, then filters and pages the handler's output. GetMinimizedMovies reads a
 * six-field projection as raw BSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Providers.Movies;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Suggestions.Movies;
using MongoDB.Bson;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Cinemas
{
    public class CinemaCollectionFactory : CollectionFactory<Cinema>
    {
        public CinemaCollectionFactory(MongoDatabaseBase db, string collectionName) : 
            base(db, collectionName)
        {
        }

        public Cinema GetCinemaById(string id)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Id == id);
        }

        public Cinema GetCinemaByUrl(string link)
        {
            // SingleOrDefault throws if two documents share a link, so Add and the tag methods
            // depend on links being unique.
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public List<Cinema> GetMovieFromCacheByUrls(IEnumerable<string> urls)
        {
            // Reads the cache, unlike GetMovieByUrls, which queries the database with the same
            // condition.
            return CinemaEntitiesCache.Instance.Where(a => urls.Contains(a.Link)).ToList();
        }

        public List<Cinema> GetMovieByUrls(IEnumerable<string> urls)
        {
            return GetCollectionQuery().Where(a => urls.Contains(a.Link)).ToList();
        }

        public List<Cinema> GetCinemaForUserByUrls(List<string> urls)
        {
            return GetCollectionQuery().Where(a => urls.Contains(a.Link)).ToList();
        }

        public IEnumerable<Cinema> GetCinemaByTags(List<string> tags)
        {
            // A cinema matches when at least one of its tags is in the list, so an empty list
            // matches nothing.
            return CinemaEntitiesCache.Instance.Where(a => tags.Intersect(a.GetTags()).Any()).ToList();
        }

        public IEnumerable<Cinema> GetCinemaByCategories(List<string> categories)
        {
            return
                CinemaEntitiesCache.Instance.Where(a => categories.Intersect(a.GetCategories()).Any())
                    .ToList();
        }

        public IEnumerable<Cinema> GetCinemasByIds(IEnumerable<string> movieIds)
        {
            // Documents with a null or empty Id are excluded before the membership test.
            return GetCollectionQuery().Where(a => !string.IsNullOrEmpty(a.Id) && movieIds.Contains(a.Id)).ToList();
        }

        public IEnumerable<Cinema> GetMoviesProjectedThisWeek()
        {
            // Links come from the projected-movies collection, and the cinemas are then loaded
            // from the database by link.
            var movieLinks = MongoContext.Instance.ProjectedMovies.GetLinkMovies(MovieProjectedType.ThisWeek, -1, -1);
            return GetMovieByUrls(movieLinks);
        }

        public List<Cinema> GetProjectedMovies(DateTime minDate, DateTime maxDate, int start, int offset)
        {
            // Sorting happens before the date filter and paging, and both date bounds are
            // inclusive whole days. For example, start 10 and offset 5 return the 11th to 15th
            // matching cinemas by descending seance number.
            return
                CinemaEntitiesCache.Instance.OrderByDescending(a => a.SeanceNumber)
                    .Where(a => a.ReleaseDate.Date >= minDate.Date && a.ReleaseDate.Date <= maxDate.Date)
                    .Skip(start)
                    .Take(offset)
                    .ToList();
        }

        public override void Add(Cinema cinema)
        {
            // Add acts as an upsert keyed on Link.
            var cinemaEntity = GetCinemaByUrl(cinema.Link);
            if (cinemaEntity != null)
            {
                // Taking the stored Id makes the replace filter in Update hit the existing
                // document, and the incoming cinema's own Id is overwritten. Update already
                // refreshes the cache, so only the insert branch calls UpdateItem.
                cinema.Id = cinemaEntity.Id;
                Update(cinema);
            }
            else
            {
                base.Add(cinema);
                CinemaEntitiesCache.Instance.UpdateItem(cinema);
            }
        }

        public void Update(Cinema cinema)
        {
            // Stamps local time before the write, so the stored document and the cache copy carry
            // the same UpdatedDate.
            cinema.UpdatedDate = DateTime.Now;
            var filter = Builders<Cinema>.Filter.Eq(s => s.Id, cinema.Id);
            // Wait blocks the caller, and a driver failure surfaces as an AggregateException
            // before the cache is touched.
            Db.GetCollection<Cinema>(CollectionName).ReplaceOneAsync(filter, cinema).Wait();
            CinemaEntitiesCache.Instance.UpdateItem(cinema);
        }

        public Cinema GetProjectedCinemaByName(string name)
        {
            // Exact name match, case-insensitive under the current culture; when several cinemas
            // share a name, the latest release wins.
            return
                CinemaEntitiesCache.Instance.OrderByDescending(a => a.ReleaseDate)
                    .FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.CurrentCultureIgnoreCase));
        }

        public List<Cinema> GetCinemasByName(string name)
        {
            // Substring match, case-insensitive through ToLower, on Name and each extra name,
            // skipping null names. For example, "star" matches a cinema named "Star Wars" and one
            // with the extra name "Lone Star", newest release first.
            return
                CinemaEntitiesCache.Instance.Where(
                    a => new[] { a.Name }.Concat(a.ExtraNames).Any(b => b != null && b.ToLower().Contains(name.ToLower())))
                    .OrderByDescending(a => a.ReleaseDate)
                    .ToList();
        }

        public List<Cinema> GetCinemasByNames(List<string> names)
        {
            // Exact, case-sensitive equality on Name only; extra names are not checked.
            return CinemaEntitiesCache.Instance.Where(a => names.Any(b => a.Name == b)).ToList();
        }

        public List<Cinema> GetCinemaByCategory(List<string> categories)
        {
            // Input names are lower-cased and trimmed, while cinema category names are only
            // lower-cased before comparison.
            categories = categories.Select(a => a.ToLower().Trim()).ToList();
            return CinemaEntitiesCache.Instance.Where(a => a.Categories.Any(b => categories.Contains(b.Name.ToLower()))).ToList();
        }
        
        public List<Cinema> GetSuggestedMovies(UserConversations user, DateTime startDate, DateTime endDate, List<string> participants, 
            NoteArgumentEnity noteEntity, int start = 0, int offset = -1)
        {
            var provider = new MoviesByFilterProvider();
            // Null preference holders are replaced with empty ones on the user object itself, so
            // the caller's user is modified.
            if (user.CategoriesLikedForMovies == null)
                user.CategoriesLikedForMovies = new ElementLikedEntities();

            var categories = user.CategoriesLikedForMovies.Elements;

            if (user.TagsLikedForMovies == null)
                user.TagsLikedForMovies = new ElementLikedEntities();

            var tags = user.TagsLikedForMovies.Elements;

            // Category and tag names are lower-cased for the provider. Paging is applied
            // afterwards to the handler's output rather than passed to the provider, which
            // receives 0 and -1.
            var moviesToSuggestHandler = new MoviesToSuggestHandler(new MoviesToSuggestRequest(new MoviesRepository(provider.GetList(
                categories?.Select(a => a.Name.ToLower()).ToList(),
                tags?.Select(a => a.Name.ToLower()).ToList(), 
                startDate, 
                endDate, participants, noteEntity, MoviesSorterType.OrderByDescendingReleaseAndSeance, 0, -1).ToList()), user));
            moviesToSuggestHandler.Build();
            // Keeps only movies that have a promotional photo and have already been projected. A
            // negative offset means no limit via int.MaxValue, so the defaults start 0 and offset
            // -1 return every match. Items that are not a Cinema become null through the as cast.
            return
                moviesToSuggestHandler.OutPutMovies.Items.Where(a => a.HasPromotionalPhoto() && a.AreadyProjected()).Skip(start).Take(offset < 0 ? int.MaxValue : offset).Select(a => a as Cinema).ToList();
        }

        public void AddMovieTag(string movieUrl, string tag)
        {
            // Reads the database rather than the cache, and Update then writes the document back
            // and refreshes the cache.
            var movie = GetCollectionQuery().SingleOrDefault(a => a.Link == movieUrl);
            if (movie == null) return;
            if (movie.Tags == null) movie.Tags = new List<string>();
            // The duplicate check ignores case, so existing tags keep their casing. Update still
            // runs when nothing was added, which refreshes UpdatedDate.
            if (movie.Tags.All(a => a.ToLower() != tag.ToLower()))
                movie.Tags.Add(tag);
            Update(movie);
        }

        public void RemoveMovieTag(string movieUrl, string tag)
        {
            var movie = GetCollectionQuery().SingleOrDefault(a => a.Link == movieUrl);
            // No matching movie or no tag list means nothing is written.
            if (movie?.Tags == null) return;
            // Removes every tag equal to the given one ignoring case.
            movie.Tags.RemoveAll(a => a.ToLower() == tag.ToLower());
            Update(movie);
        }

        public List<Cinema> GetMoviesByLessTags(int start, int offset)
        {
            // Returns cinemas whose Tags list is non-null, paged in cache order; no ordering by
            // tag count is applied.
            return CinemaEntitiesCache.Instance.AsEnumerable().Where(a => a.Tags != null).Skip(start).Take(offset).ToList();
        }

        public void DeleteCinemasByUrls(List<string> urls)
        {
            // Matches by link in memory over the base class's items, then deletes each match
            // through DeleteCinema so that the cache is updated per item.
            var cinemas = GetItems().Where(a => urls.Any(b => b == a.Link)).ToList();
            if (!cinemas.Any()) return;
            cinemas.ForEach(DeleteCinema);
        }

        public void DeleteCinema(Cinema cinema)
        {
            var filter = Builders<Cinema>.Filter.Eq(s => s.Id, cinema.Id);
            Db.GetCollection<Cinema>(CollectionName).DeleteOneAsync(filter).Wait();
            // The cache entry is removed only after the database delete has completed.
            CinemaEntitiesCache.Instance.RemoveItem(cinema.Id);
        }

        public List<Cinema> GetMinimizedMovies()
        {
            var result = new List<Cinema>();

            // An empty filter selects every document, and the projection keeps only the six
            // CinemaLabel fields to reduce the data loaded.
            var documentTask = Db.GetCollection<BsonDocument>(CollectionName)
            .Find(new BsonDocument())
            .Project(Builders<BsonDocument>.Projection.Include(CinemaLabel.Id).Include(CinemaLabel.Name).Include(CinemaLabel.Link).Include(CinemaLabel.Photo)
                .Include(CinemaLabel.SeanceNumber).Include(CinemaLabel.ReleaseDate))
            .ToListAsync();
            documentTask.Wait();
            documentTask.Result.ForEach(item =>
            {
                // Each BsonNull maps to a default: an empty string, 0 for SeanceNumber, or
                // DateTime.MinValue for ReleaseDate, which is converted to UTC otherwise.
                var cinema = new Cinema
                {
                    Id = item[CinemaLabel.Id].AsObjectId.ToString(),
                    Name = item[CinemaLabel.Name].GetType() == typeof(BsonNull) ? string.Empty : item[CinemaLabel.Name].AsString,
                    Photo = item[CinemaLabel.Photo].GetType() == typeof(BsonNull) ? string.Empty : item[CinemaLabel.Photo].AsString,
                    Link = item[CinemaLabel.Link].GetType() == typeof(BsonNull) ? string.Empty : item[CinemaLabel.Link].AsString,
                    SeanceNumber = item[CinemaLabel.SeanceNumber].GetType() == typeof(BsonNull) ? 0 : item[CinemaLabel.SeanceNumber].AsInt32,
                    ReleaseDate = item[CinemaLabel.ReleaseDate].GetType() == typeof(BsonNull) ? DateTime.MinValue : item[CinemaLabel.ReleaseDate].ToUniversalTime()
                };

                result.Add(cinema);
            });
            return result;
        }

        public List<Cinema> GetProjectedMinimizedMovies(DateTime minDate, DateTime maxDate, int start, int offset)
        {
            // Same ordering, inclusive date filter and paging as GetProjectedMovies, but over a
            // fresh projection of the whole collection instead of the cache, so each call queries
            // the database.
            return
              GetMinimizedMovies().OrderByDescending(a => a.SeanceNumber)
                  .Where(a => a.ReleaseDate.Date >= minDate.Date && a.ReleaseDate.Date <= maxDate.Date)
                  .Skip(start)
                  .Take(offset)
                  .ToList();
        }
    }
}

/*
 * Manages provider documents, each holding categories with movies and extra names. Most methods
 * load a provider by name, change its Categories in memory, then write the whole provider back
 * with Update, which replaces the document by Id. Provider lookups ignore case. Category name
 * matching is case-sensitive in the add, update and delete methods but ignores case in the
 * extra-name methods. Category names also serve as tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using MongoDB.Driver;
using MoreLinq;

namespace Common.Datas.CollectionFactories
{
    public class ContributionMoviesProviderCollectionFactory : CollectionFactory<ContributionMoviesProvider>
    {
        public ContributionMoviesProviderCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// Names are compared lowercased, so "Netflix" finds "netflix"; SingleOrDefault throws if
        /// more than one provider matches.
        /// </summary>
        public ContributionMoviesProvider GetProvider(string name)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Name.ToLower() == name.ToLower());
        }

        public void Update(ContributionMoviesProvider provider)
        {
            var filter = Builders<ContributionMoviesProvider>.Filter.Eq(s => s.Id, provider.Id);
            Db.GetCollection<ContributionMoviesProvider>(CollectionName).ReplaceOneAsync(filter, provider).Wait();
        }

        /// <summary>
        /// Returns the passed category untouched when the provider is missing or already has that
        /// name; only a newly stored category gets a fresh Guid Id.
        /// </summary>
        public ContributionMoviesCategory AddCategory(string name, ContributionMoviesCategory category)
        {
            var provider = GetProvider(name);
            if (provider == null)
                return category;
            if (provider.Categories.Any(a => a.Name == category.Name))
                return category;

            category.Id = Guid.NewGuid();
            provider.Categories.Add(category);
            Update(provider);
            return category;
        }

        public void UpdateCategory(string providerName, ContributionMoviesCategory category)
        {
            // A category with no movies is ignored, so this cannot empty a stored category.
            if (category.Movies == null || !category.Movies.Any()) return;
            var provider = GetProvider(providerName);
            if (provider?.Categories.SingleOrDefault(a => a.Name == category.Name) == null) return;
            if (provider.Categories.All(a => a.Name != category.Name)) return;
            // Removing by name and adding the passed object replaces the stored category
            // wholesale, including its Id and ExtraNames.
            provider.Categories.RemoveWhere(a => a.Name == category.Name);
            provider.Categories.Add(category);
            Update(provider);
        }

        public void DeleteCategory(string providerName, string categoryName)
        {
            var provider = GetProvider(providerName);
            if (provider == null) return;
            var category = provider.Categories.SingleOrDefault(a => a.Name == categoryName);
            if (category == null) return;
            provider.Categories.Remove(category);
            Update(provider);
        }

        /// <summary>
        /// Finds the single provider containing the category id, then that category; returns null
        /// when none matches.
        /// </summary>
        public List<ContributionMoviesItem> GetMovies(Guid categoryId)
        {
            var p = GetCollectionQuery().SingleOrDefault(a => a.Categories.Any(b => b.Id == categoryId));
            return p?.Categories.SingleOrDefault(a => a.Id == categoryId)?.Movies;
        }

        /// <summary>
        /// Scans every provider and category; the movie name is matched ignoring case and the year
        /// exactly. Distinct collapses repeats, e.g. two providers with a "Drama" category holding
        /// the movie give one "Drama".
        /// </summary>
        public List<string> GetTagsByProviders(string movieName, string year)
        {
            var tags = new List<string>();
            GetCollectionQuery().ForEach(contributor =>
            {
                contributor.Categories.AsParallel().ForEach(category =>
                {
                    if (category.Movies != null)
                    {
                        if (category.Movies.Any(a => a.Name.ToLower() == movieName.ToLower() && a.Year == year))
                            tags.Add(category.Name);
                    }
                });
            });
            return tags.Distinct().ToList();
        }

        public void AddExtraNameToCategory(string contributorName, string categoryName, string extraName)
        {
            var provider = GetProvider(contributorName);
            var cat = provider?.Categories.SingleOrDefault(a => a.Name.ToLower() == categoryName.ToLower());
            if (cat == null) return;
            if (cat.ExtraNames == null)
                cat.ExtraNames = new List<string>();
            // An extra name already present, compared case-sensitively, is not added again and
            // nothing is written.
            if (cat.ExtraNames.Any(a => a == extraName)) return;
            cat.ExtraNames.Add(extraName);
            Update(provider);
        }

        public void RemoveExtraNameFromeCategory(string contributorName, string categoryName, string extraName)
        {
            var provider = GetProvider(contributorName);
            var cat = provider?.Categories.SingleOrDefault(a => a.Name.ToLower() == categoryName.ToLower());
            if (cat == null)
                return;
            // Drops every copy of the name; a null list stays null, and the provider is written
            // back even when nothing changed.
            cat.ExtraNames = cat.ExtraNames?.Where(a => a != extraName).ToList();
            Update(provider);
        }

        public List<string> GetAllTags()
        {
            // Names are lowercased before de-duplication, so "Drama" and "drama" yield a single
            // "drama".
            return GetCollectionQuery().SelectMany(a => a.Categories).Select(a => a.Name.ToLower()).AsEnumerable().DistinctBy(s => s).ToList();
        }

        public string GetTagsByProviders()
        {
            // Joins the same tags with commas; DefaultIfEmpty gives an empty string for an empty
            // collection instead of Aggregate throwing on no elements.
            return GetCollectionQuery().SelectMany(a => a.Categories).Select(a => a.Name.ToLower()).AsEnumerable().DistinctBy(s => s).DefaultIfEmpty(string.Empty).Aggregate((a, b) => a + "," + b);
        }
    }
}

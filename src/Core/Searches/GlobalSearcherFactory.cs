/*
 * Holds the search factories and the searchers they build. Each searcher lowercases its query and
 * fetches movies by name from MongoContext, persons from PersonBaseEntitiesCache, or both. It runs
 * the fetched items through the classifier's high, middle and low levels and appends them to
 * Results in that order. Callers build a searcher, call Search, and then read GetResults.
 */
using Common.Datas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using System;
using System.Linq;
using Common.Repository;
using Common.SharedObject.Cinemas;
using System.Collections.Generic;
using Common.Core.Searches.Classifiers;
using Common.Containers;
using Unity;

namespace Common.Core.Searches
{
    public class GlobalSearcherFactory : ISearcherFactory
    {
        public ISearcher CreateSearcher(string query)
        {
            return new GlobalSearcher(query);
        }
    }

    public class MoviesSearcherFactory : ISearcherFactory
    {
        public ISearcher CreateSearcher(string query)
        {
            return new MoviesSearcher(query);
        }
    }

	public class MoviesSearcher : Searcher
	{
		public MoviesSearcher(string query)
			: base(query)
		{
		}

		/// <summary>
		/// Results are grouped by level: high hits first, then middle, then low.
		/// </summary>
		public override ISearcher Search()
		{
			var movies = MongoContext.Instance.CinemaFactory.GetCinemasByName(Query);

			// OfType<ILevelItemSearchable> drops fetched items that cannot be classified, and
			// OfType<Cinema> casts the survivors back to the result type.
			this.Results.AddRange(Classifier.GetHighLevels(movies.OfType<ILevelItemSearchable>().ToList(), Query).OfType<Cinema>());
			this.Results.AddRange(Classifier.GetMiddleLevels(movies.OfType<ILevelItemSearchable>().ToList(), Query).OfType<Cinema>());
			this.Results.AddRange(Classifier.GetLowLevels(movies.OfType<ILevelItemSearchable>().ToList(), Query).OfType<Cinema>());

			return this;
		}
	}

	public class PersonsSearcherFactory : ISearcherFactory
	{
		public ISearcher CreateSearcher(string query)
		{
			return new PersonsSearcher(query);
		}
	}

	public class PersonsSearcher : Searcher
	{
		public PersonsSearcher(string query)
			: base(query)
		{
		}

		public override ISearcher Search()
		{
			var persons = PersonBaseEntitiesCache.Instance.GetPersonsbyName(Query);

			this.Results.AddRange(Classifier.GetHighLevels(persons.OfType<ILevelItemSearchable>().ToList(), Query).OfType<PersonBase>());
			this.Results.AddRange(Classifier.GetMiddleLevels(persons.OfType<ILevelItemSearchable>().ToList(), Query).OfType<PersonBase>());
			this.Results.AddRange(Classifier.GetLowLevels(persons.OfType<ILevelItemSearchable>().ToList(), Query).OfType<PersonBase>());

			return this;
		}
	}

	/// <summary>
	/// Search only appends to Results and never clears it, so calling it twice on one instance
	/// lists every hit twice.
	/// </summary>
	public abstract class Searcher : ISearcher
	{
		protected Core.Searches.Classifiers.ILevelItemSearchableClassifier Classifier;

		protected readonly string Query;
		protected readonly List<SharedObject.Data> Results;

		public abstract ISearcher Search();

		/// <summary>
		/// Runs before the protected constructor sets Query, so Results and Classifier exist for
		/// every subclass.
		/// </summary>
		private Searcher()
		{
			this.Results=new List<SharedObject.Data>();
			this.Classifier = UnityContainerCommon.GetContainer().Resolve<Core.Searches.Classifiers.ILevelItemSearchableClassifier>();
		}

		protected Searcher(string query)
			: this()
		{
			// Lowercased because the classifier compares it against lowercased name words. A null
			// query throws here.
			this.Query = query.ToLower();
		}



		public virtual List<SharedObject.Data> GetResults()
		{
			return Results;
		}
	}



	public class GlobalSearcher : Searcher
	{
		public GlobalSearcher(string query) : base(query)
		{
		}

	

		/// <summary>
		/// Interleaves by level: movies then persons at high, then middle, then low, so a person's
		/// exact match ranks above a movie's middle match.
		/// </summary>
		public override ISearcher Search()
		{
			var movies = MongoContext.Instance.CinemaFactory.GetCinemasByName(Query);
			var persons = PersonBaseEntitiesCache.Instance.GetPersonsbyName(Query);

			this.Results.AddRange(Classifier.GetHighLevels(movies.OfType<ILevelItemSearchable>().ToList(), Query).OfType<Cinema>());
			this.Results.AddRange(Classifier.GetHighLevels(persons.OfType<ILevelItemSearchable>().ToList(), Query).OfType<PersonBase>());
			this.Results.AddRange(Classifier.GetMiddleLevels(movies.OfType<ILevelItemSearchable>().ToList(), Query).OfType<Cinema>());
			this.Results.AddRange(Classifier.GetMiddleLevels(persons.OfType<ILevelItemSearchable>().ToList(), Query).OfType<PersonBase>());
			this.Results.AddRange(Classifier.GetLowLevels(movies.OfType<ILevelItemSearchable>().ToList(), Query).OfType<Cinema>());
			this.Results.AddRange(Classifier.GetLowLevels(persons.OfType<ILevelItemSearchable>().ToList(), Query).OfType<PersonBase>());

			return this;
	
		}
	}
}

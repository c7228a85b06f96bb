/*
 * Groups commentators' critics of one film into excellent, just-good and bad summaries. The
 * factory is built with all commentators and a film link, and SetUpCritics must run before its
 * CriticsFromComments holds anything. Each summary counts identical sentences and carries a
 * percentage of all commentators.
 */
using System.Linq;
using Common.SharedObject.PersonBases;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
	[DataContract]
	public class CriticsFromComments
	{
		[DataMember]
		public OpinionsOnMovie ExcellentOpinionsOnMovie { get; set; }

		[DataMember]
		public OpinionsOnMovie JustGoodOpinionsOnMovie { get; set; }

		[DataMember]
		public OpinionsOnMovie BadOpinionsOnMovie { get; set; }

		/// <summary>
		/// True as soon as one of the three summaries exists. A summary is left null when no
		/// commentator gave that opinion.
		/// </summary>
		public bool IsReady()
		{
			return ExcellentOpinionsOnMovie != null || JustGoodOpinionsOnMovie != null || BadOpinionsOnMovie != null;
		}
	}

	public class CriticsFromCommentsFactory
	{
		private readonly IEnumerable<Commentator> _commentators;
		private readonly string _movieLink;

		public CriticsFromComments CriticsFromComments { get; }

		/// <summary>
		/// Every public construction goes through here, so the result object is never null, even
		/// before setup.
		/// </summary>
		private CriticsFromCommentsFactory()
		{
			CriticsFromComments = new CriticsFromComments();
		}

		public CriticsFromCommentsFactory(IEnumerable<Commentator> commentators, string movieLink) : this()
		{
			_commentators = commentators;
			_movieLink = movieLink;
		}

		/// <summary>
		/// Overwrites all three summaries on each call, so calling it again after commentators
		/// change rebuilds them.
		/// </summary>
		public void SetUpCritics()
		{
			CriticsFromComments.ExcellentOpinionsOnMovie = GetOpinions(MovieOpinionEnum.Excellent);
			CriticsFromComments.JustGoodOpinionsOnMovie = GetOpinions(MovieOpinionEnum.JustGood);
			CriticsFromComments.BadOpinionsOnMovie = GetOpinions(MovieOpinionEnum.Bad);
		}

		private OpinionsOnMovie GetOpinions(MovieOpinionEnum movieOpinion)
		{
			// Keeps the commentators who gave this film this opinion.
			var commentatorsWithOpinion = _commentators.Where(a => a.Critics.Any(b => b.MovieLink == _movieLink && b.Opinion == movieOpinion)).ToList();

			// Returning before the division means the divisor below is always at least one.
			if (!commentatorsWithOpinion.Any())
				return null;

			var opinions = new OpinionsOnMovie { Type = movieOpinion };

			commentatorsWithOpinion.ForEach(commentator =>
			{
				// A commentator with two critics of the same film and opinion makes
				// SingleOrDefault throw.
				commentator.Critics.SingleOrDefault(a => a.MovieLink == _movieLink && a.Opinion == movieOpinion)?.Sentences.ForEach(sentence =>
				{
					// Sentences are matched without regard to case: "Great" and "great" count as
					// one item, which keeps its first spelling.
					if (!opinions.Items.Any() || opinions.Items.All(b => b.Sentence.ToLower() != sentence.ToLower()))
						opinions.Items.Add(new OpinionsOnMovieItem { Sentence = sentence, NumberOfPerson = 1 });
					else
					{
						var opinionsOnMovieItem = opinions.Items.SingleOrDefault(a => a.Sentence.ToLower() == sentence.ToLower());

						if (opinionsOnMovieItem != null) 
							opinionsOnMovieItem.NumberOfPerson++;
					}
				});
			});

			// The share of all commentators given who gave this opinion. Example: 1 of 4
			// commentators gives 25, however many sentences they wrote.
			opinions.Poucentage =
				(double) commentatorsWithOpinion.Count / _commentators.Count() * 100;

			return opinions;
		}
	}
}

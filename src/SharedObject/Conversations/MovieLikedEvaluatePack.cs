/*
 * Holds the rating entries a user gave to parts of one film and summarises them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	public class MovieLikedEvaluatePack
	{
		public MovieLikedEvaluatePack()
		{
			Elements = new List<MovieItemLiked>();
		}

		[DataMember]
		public List<MovieItemLiked> Elements { get; set; }

		[DataMember]
		public EvaluateElementType Type { get; set; }

		/// <summary>
		/// A film counts as noted once any entry has the General type.
		/// </summary>
		public bool IsNoted()
		{
			return Elements.Any(a=> a.Type == EvaluateElementType.General);
		}

		public double GetGlobalNote()
		{
			if (Elements == null || !Elements.Any())
			{
				return 0;
			}
			// Degrees 4 and 5 give 9 / 2 = 4.5.
			return (double) Elements.Sum(a => a.Degree) / Elements.Count;
		}
	}
}

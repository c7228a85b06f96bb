/*
 * Records one past status pattern of a liked film with the local time it was created.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	public class MovieLikedStatusHistoricalItem
	{
		public MovieLikedStatusHistoricalItem(string pattern)
		{
			Pattern = pattern;
			Date = DateTime.Now;
		}

		[DataMember]
		public string Pattern { get; set; }

		[DataMember]
		public DateTime Date { get; set; }
	}
}

/*
 * Serializable record of a named projection room, whether the user marks it favourite, and how
 * often it was consulted.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class FavoriteProjectionRoom
	{
		[DataMember]
		public bool IsFavorite { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public long ConsultedCount { get; set; }
	}
}

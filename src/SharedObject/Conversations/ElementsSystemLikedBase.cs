/*
 * Shared state for liked collections: when they were last updated and which element was last asked
 * about.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	public class ElementsSystemLikedBase
	{
		[DataMember]
		public DateTime UpdateDate { get; set; }

		[DataMember]
		public string LastAskedElement { get; set; }
	}
}

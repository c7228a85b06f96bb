/*
 * Serializable list of rated people that starts empty and inherits the update date and last asked
 * element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	public class PersonLikedEntities : ElementsSystemLikedBase
	{
		public PersonLikedEntities()
		{
			Elements = new List<PersonLiked>();
		}

		[DataMember]
		public List<PersonLiked> Elements { get; set; }
	}
}

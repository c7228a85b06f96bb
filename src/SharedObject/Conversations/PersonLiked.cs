/*
 * A person the user rated, extending the person base with a degree and a pattern.
 */
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	public class PersonLiked : PersonBase, IAddableToUserElements
	{
		[DataMember]
		public int Degree { get; set; }

		[DataMember]
		public string Pattern { get; set; }
	}
}

/*
 * A liked role of an actor in a film, where Actor is a read-only alias of the serialized Person.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class RoleLiked : ElementBaseLiked, IRoleLiked, IActorLiked
	{
		public Actor Actor => Person;

		[DataMember]
		public Actor Person { get; set; }

		[DataMember]
		public string Role { get; set; }
	}
}

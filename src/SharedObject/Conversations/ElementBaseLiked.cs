/*
 * Common base for everything a user can rate: an optional Id, a degree, a pattern, a comment,
 * creation and update dates, and lists of comments and likes. The KnownType attributes let a
 * data-contract serializer rebuild the derived rated types from a base-typed member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Updaters.Notes;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	[KnownType(typeof(ElementLiked))]
	[KnownType(typeof(MovieItemLiked))]
	[KnownType(typeof(MovieLiked))]
	[KnownType(typeof(RoleLiked))]
	[KnownType(typeof(MovieItemLikedWithImage))]
	public class ElementBaseLiked : IAddableToUserElements, ILikeables, ICommentables
	{
		public ElementBaseLiked()
		{
			Comments = new List<LocalComment>();
			Likes = new List<Like>();
		}

		[DataMember]
		public Guid? Id { get; set; }

		[DataMember]
		public int Degree { get; set; }

		[DataMember]
		public string Pattern { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public DateTime? Date { get; set; }

		[DataMember]
		public DateTime? UpdatedDate { get; set; }

		[DataMember]
		public List<LocalComment> Comments { get; set; }

		[DataMember]
		public List<Like> Likes { get; set; }
	}
}

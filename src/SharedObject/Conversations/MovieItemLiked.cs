/*
 * Rating entry for one aspect of a film, typed by an evaluation kind; the image variant copies
 * every property of an existing entry by reflection and adds an image.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	public class MovieItemLiked : ElementBaseLiked
	{
		[DataMember]
		public EvaluateElementType Type { get; set; }
	}

	[DataContract]
	public class MovieItemLikedWithImage : MovieItemLiked
	{
		public MovieItemLikedWithImage(MovieItemLiked parent)
		{
			foreach (var info in parent.GetType().GetProperties())
			{
				// Copy values to same named property in derived class
				GetType().GetProperty(info.Name)?.SetValue(this, info.GetValue(parent, null), null);
			}
		}

		[DataMember]
		public string Image { get; set; }
	}
}

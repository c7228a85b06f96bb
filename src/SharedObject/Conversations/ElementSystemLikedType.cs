/*
 * Enum marked both DataContract and Serializable: Category is 0 and TagForMovies is 1.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	[Serializable]
	public enum ElementSystemLikedType
	{
		[EnumMember]
		Category = 0,
		[EnumMember]
		TagForMovies
	}
}

/*
 * Data-contract enum of nineteen states a user can hold toward a movie, from wanting to see it,
 * through seen and rated, to archive, proposal, advice, consultation, note, like and reaction.
 * Values are implicit and run 0 to 18 in declaration order.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum ElementLikedMovieType
    {
        [EnumMember]
        MustToSee = 0,
        [EnumMember]
        ToSeeMaybe,
        [EnumMember]
        NotInterested,
        [EnumMember]
        NotInterestedArchived,
        [EnumMember]
        AreadySeen,
        [EnumMember]
        AlreadySeenAndMyFavorite,
        [EnumMember]
        AlreadySeenAndLoved,
        [EnumMember]
        AlreadySeenAndLiked,
		[EnumMember]
		NotReallyLike,
		[EnumMember]
		SeenAndHated,
        /// <summary>
        /// Archived is 10, so Reaction, the last member, is 18; any insertion above shifts these
        /// values.
        /// </summary>
        [EnumMember]
        Archived,
        [EnumMember]
        Proposed,
        [EnumMember]
        MustToSeeInTheater,
        [EnumMember]
        AskForAdvice,
        [EnumMember]
        Consulted,
        [EnumMember]
        Noted,
        [EnumMember]
        Liked,
        [EnumMember]
        DisLiked,
        [EnumMember]
        Reaction
    }
}

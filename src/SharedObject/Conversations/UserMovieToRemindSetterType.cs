using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum UserMovieToRemindSetterType
    {
        /// <summary>
        /// Defaut Type
        /// </summary>
        [EnumMember]
        None = -1,
        /// <summary>
        /// Movies where user subscribs to remind.
        /// </summary>
        [EnumMember]
        RemindMustToSeeSource,
        [EnumMember]
        ToWatchReportSource,
        /// <summary>
        /// Set to remind his favorite movie.
        /// </summary>
        [EnumMember]
        FavoriteMovieSource ,
        [EnumMember]
        SharedMovieSource,
        [EnumMember]
        ConsultedMovieSource,
        [EnumMember]
        NotifiedMovieSource,
        [EnumMember]
        OnDisplayMovieSource,        
    }
}

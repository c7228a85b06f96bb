/*
 * Data-contract enum of movie opinions; None is 0, so an unset field defaults to it.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
    [DataContract]
    public enum MovieOpinionEnum
    {
        [EnumMember]
        None=0,
        [EnumMember]
        Excellent = 1,
        [EnumMember]
        JustGood = 2,
        [EnumMember]
        Bad = 3
    }
}

/*
 * Data-contract enum of award outcomes: appointed 0, won 1.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public enum AwardType
    {
        [EnumMember]
        appointed = 0,
        [EnumMember]
        won
    }
}

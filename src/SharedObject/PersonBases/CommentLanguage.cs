/*
 * Language of a comment, English or French, serialized by data contract.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.PersonBases
{
    [DataContract]
    public enum CommentLanguage
    {
        [EnumMember]
        En,
        [EnumMember]
        Fr
    }
}

/*
 * Flags-marked data-contract enum with sequential values: teaser 0, trailer 1, emission 2, extract
 * 3.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Flags]
    public enum VideoType
    {
        [EnumMember]
        teaser = 0,
        [EnumMember]
        trailer = 1,
        [EnumMember]
        emission = 2,
        [EnumMember]
        extract = 3
    }
}

/*
 * Flags-marked data-contract enum with poster valued 0 and image valued 1.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Flags]
    public enum PhotoType
    {
        [EnumMember]
        poster = 0,
        [EnumMember]
        image = 1
    }
}

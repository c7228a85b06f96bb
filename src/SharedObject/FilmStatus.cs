/*
 * Flags enum with bit values 1 and 2, so a status can combine both as 3.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Flags]
    public enum FilmStatus
    {
        [EnumMember]
        InProduction = 1,   // 0000 0001
        [EnumMember]
        ProductionCompleted = 2   // 0000 0010
    }
}

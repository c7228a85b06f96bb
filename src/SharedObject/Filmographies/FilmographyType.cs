/*
 * Kind of credit a person has in a filmography, serialized by data contract, with members numbered
 * from Director at 0 to Participant at 5.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Filmographies
{
    [DataContract, Flags]
    public enum FilmographyType
    {
        [EnumMember]
        Director,
        [EnumMember]
        Actor,
        [EnumMember]
        ScriptWriter,
        [EnumMember]
        Producer,
        [EnumMember]
        Music,
        [EnumMember]
        Participant
    }


}

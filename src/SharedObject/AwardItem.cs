/*
 * Links a FilmBase to an award status and a free-text value, inheriting its stored Id from Data.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{    
    [Serializable]
    [DataContract]    
    public class AwardItem : Data
    { 
        [DataMember]
        public FilmBase Film { get; set; }
        [DataMember]
        public AwardType Status { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}

/*
 * One showing time with optional seat counts and a booking link. A null count means the value was
 * not given. Time is kept as text, unparsed.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Cinemas
{
    [System.Serializable]
    [DataContract]
    public class Seance
    {
        [DataMember]
        public string Time { get; set; }

        [DataMember]
        public int? GlobalSeatNumber { get; set; }
        
        [DataMember]
        public int? StandardSeatNumber { get; set; }
        
        [DataMember]
        public int? DuoSeatNumber { get; set; }

        [DataMember]
        public int? TotalPlaceNumber { get; set; }

        [DataMember]
        public string ImageUrl { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public DateTime? DateRecorded { get; set; }
    }
}

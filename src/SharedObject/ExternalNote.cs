/*
 * Holds a rating from another site, with the note kept as text plus a voter count; ToString joins
 * site and note, so X and 7.5 give X - 7.5.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class ExternalNote
    {
        [DataMember]
        public string Site { get; set; }
        [DataMember]
        public string UrlSite { get; set; }
        [DataMember]
        public string Note { get; set; }
        [DataMember]
        public double VoterCount { get; set; }

        public override string ToString()
        {
            return Site + " - " + Note;
        }
    }
}

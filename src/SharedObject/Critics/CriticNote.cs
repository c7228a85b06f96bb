/*
 * One rating value, with the number of voters who gave it and their share, exchanged by data
 * contract.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
    [System.Serializable]
    [DataContract]
    public class CriticNote
    {
        [DataMember]
        public int Note { get; set; }

        [DataMember]
        public int VotersCount { get; set; }

        [DataMember]
        public double VotersCountPourcent { get; set; }
    }
}

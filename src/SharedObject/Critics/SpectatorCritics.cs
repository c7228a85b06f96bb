/*
 * Spectator ratings for a film: a list of per-value notes plus the opinion summaries built from
 * commentators' critics.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
    [System.Serializable]
    [DataContract]
    public class SpectatorCritics
    {
        public SpectatorCritics()
        {
            // Notes starts empty, while CriticsFromComments stays null until it is assigned.
            Notes = new List<CriticNote>();
        }

        [DataMember]
        public List<CriticNote> Notes { get; set; }

        [DataMember]
        public CriticsFromComments CriticsFromComments { get; set; }
    }
}

/*
 * A cinema room showing a film, with its location and the formats it projects. Each format carries
 * its own seance times. Formats and Tags start empty.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
    [System.Serializable]
    [DataContract]
    public class ProjectingRoom : Data
    {
        public ProjectingRoom()
        {
            Formats = new List<ProjectingFormat>();
            Tags = new List<string>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<string> Tags { get; set; }

        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// Latitude and longitude are kept as text.
        /// </summary>
        [DataMember]
        public string Lat { get; set; }

        [DataMember]
        public string Long { get; set; }

        [DataMember]
        public List<ProjectingFormat> Formats { get; set; }

        /// <summary>
        /// The room name serves as the display name.
        /// </summary>
        public override string GetName()
        {
            return Name;
        }

        public override string ToString()
        {
            return $"{Name} - Formats count - {Formats.Count} - {Address} ";
        }
    }
}

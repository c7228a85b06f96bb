/*
 * One projection format in a room, holding the seances shown in that format. Seances starts empty.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
    [System.Serializable]
    [DataContract]
    public class ProjectingFormat
    {
        public ProjectingFormat()
        {
            Seances=new List<Seance>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<Seance> Seances { get; set; }
    }
}

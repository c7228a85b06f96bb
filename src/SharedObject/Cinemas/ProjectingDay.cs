/*
 * One showing date for a film, with the rooms that project it that day.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
    [System.Serializable]
    [DataContract]
    public class ProjectingDay
    {
        public ProjectingDay()
        {
            Rooms = new List<ProjectingRoom>();
        }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public List<ProjectingRoom> Rooms { get; set; }

        public override string ToString()
        {
            // Uses the current culture's short date, so the text varies by machine.
            return Date.ToShortDateString() + " - Rooms : " + Rooms.Count;
        }
    }
}

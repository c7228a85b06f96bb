/*
 * Filmography data: an item groups child entries under one filmography type, and each child holds
 * a label type, text, year, an optional film and a note. Person sums the Children counts to count
 * films and orders children by Year to list film links, skipping children without a film.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace Common.SharedObject.Filmographies
{
    [Serializable]
    [DataContract]
    public class FilmographyItem
    {
        public FilmographyItem()
        {
            Children = new List<FilmographyItemChild>();
        }

        [DataMember] public FilmographyType Type { get; set; }
        [DataMember] public List<FilmographyItemChild> Children { get; set; }
    }


    [Serializable]
    [DataContract]
    public class FilmographyItemChild
    {
        [DataMember]
        public FilmographyChildLabelType LabelType { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public int Year { get; set; }

        [DataMember]
        public FilmBase Film { get; set; }

        [DataMember]
        public double Note { get; set; }
    }
}

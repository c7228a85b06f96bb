using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.Containers;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using Unity;

namespace Common.SharedObject.Award
{
    /// <summary>
    /// Film and person awards share a name, edition and year, and rank themselves for pertinence.
    /// The rank resolves IAwardClassification from the shared Unity container and weighs the award
    /// name above the item count. AwardForFilm builds a key from its items, and
    /// AwardForFilmWithImage copies an existing film award by reflection and adds an image.
    /// </summary>
    [DataContract]
    public abstract class Award : Data, IAward,IPertinence
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int EditionNumber { get; set; }

        [DataMember]
        public int Year { get; set; }

        public abstract int GetPertinence();
    }


    [System.Serializable]
    [DataContract]
    public class AwardForPerson : Award
    {
        public AwardForPerson()
        {
            Items = new List<AwardItem>();
        }

        [DataMember]
        public List<AwardItem> Items { get; set; }

        public override string ToString()
        {
            return string.Concat(Name, " - ", EditionNumber, " - ", Year);
        }

        public override int GetPertinence()
        {
            // The container must have IAwardClassification registered before this is called. An
            // unknown award name scores 0, leaving only the item count.
            return UnityContainerCommon.GetContainer().Resolve<IAwardClassification>().GetClassification(Name) * 100 + Items.Count;
        }
    }


    [DataContract]
    public class AwardForFilm : Award
    {
        public AwardForFilm()
        {
            Items = new List<AwardForFilmItem>();
        }

        [DataMember]
        public List<AwardForFilmItem> Items { get; set; }

        public override int GetPertinence()
        {
            // Example: with AwardClassification, an award named "Oscars" with 3 items scores
            // 4*100+3 = 403.
            return UnityContainerCommon.GetContainer().Resolve<IAwardClassification>().GetClassification(Name) * 100 + Items.Count;
        }

        public override string ToString()
        {
            return string.Concat(Name," - " , EditionNumber, " - ", Year);
        }

        public string GetKey()
        {
            // A null or empty Items list falls back to the award's own text.
            if (Items == null || !Items.Any()) return ToString();

            // Items are joined with "_", each in the form film link-status-value.
            return Items.Select(a => a.ToString()).Aggregate((a, b) => a + "_" + b);
        }
    }

    [DataContract]
    public class AwardForFilmWithImage : AwardForFilm
    {
        /// <summary>
        /// Copies every public property of the parent's runtime type that also exists on this type.
        /// Lists such as Items are shared by reference, not duplicated, and Image stays unset.
        /// </summary>
        public AwardForFilmWithImage(AwardForFilm parent)
        {
            foreach (var info in parent.GetType().GetProperties())
            {
                GetType().GetProperty(info.Name)?.SetValue(this, info.GetValue(parent, null), null);
            }
        }

        [DataMember]
        public string Image { get; set; }
    }

    [DataContract]
    public class AwardForFilmItem
    {
        [DataMember]
        public PersonBase Film { get; set; }

        [DataMember]
        public AwardType Status { get; set; }

        [DataMember]
        public string Value { get; set; }

        public override string ToString()
        {
            // Without a film, the text is only status and value.
            if (Film == null)
                return Status + "-" + Value;

            return Film.Link + "-" + Status + "-" + Value;
        }
    }
}

/*
 * Describes the séance a user picked (room, format and time text) and carries two notification
 * flags for it.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public class UserSeanceChoosed
    {
        #region Seance
        [DataMember]
        public string Room { get; set; }

        [DataMember]
        public string Format { get; set; }

        [DataMember]
        public string Seance { get; set; }

        public string GetSeance()
        {
            // E.g. Room "Salle 3", Format "VF", Seance "20:30" gives "Salle 3 au format VF à
            // 20:30".
            return $"{Room} au format {Format} à {Seance}";
        }

        public string GetTime()
        {
            // Starts with a space so it can be appended directly after other text.
            return $" à {Seance}";
        }
        #endregion

        #region Notification
        /// <summary>
        /// Once this is set, MovieProjectedBooked.IsReadyToNotifyBeforToSee returns false; no code
        /// here resets it.
        /// </summary>
        [DataMember]
        public bool IsNotified { get; set; }

        [DataMember]
        public bool IsNotifiedAfterBooked { get; set; }

        public void SetNotifiedState()
        {
            IsNotified = true;
        }

        public void SetNotifiedAfterBooked()
        {
            IsNotifiedAfterBooked = true;
        }
        #endregion
    }
}

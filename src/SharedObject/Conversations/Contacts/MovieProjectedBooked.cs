/*
 * Records one booked screening of a movie, identified by Url, with its date, the chosen séance and
 * the contacts involved. It also answers the timing questions that decide when reminders are due.
 * The checks compare Time with the current Paris time from Utility.ParisDateTime, and a Time of
 * DateTime.MinValue means no date was set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Evrifen.Service.Utilities;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public class MovieProjectedBooked
    {
        public MovieProjectedBooked()
        {
            Contacts = new List<string>();
        }
        [DataMember]
        public string Url { get; set; }
        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public UserPropagatedItemState Sate { get; set; }

        [DataMember]
        public UserSeanceChoosed Seance { get; set; }

        [DataMember]
        public List<string> Contacts { get; set; }

        [DataMember]
        public Nullable<bool> IsNotifiedAfterBooked { get; set; }

        public string GetDateToWatch()
        {
            if (Time == DateTime.MinValue)
            {
                return string.Empty;
            }
            // Returns "aujourd'hui " with a trailing space when Time falls on today's Paris date;
            // otherwise it returns the French day name, two-digit day and month name.
            return Time.Date == Utility.ParisDateTime(DateTime.Now).Date ? "aujourd'hui " : Time.ToString("dddd dd MMMM", CultureInfo.CreateSpecificCulture("fr-FR"));
        }

        public bool IsReadyToNotifyBeforToSee()
        {
            if (Time <= DateTime.MinValue || Time.Date != Utility.ParisDateTime(DateTime.Now).Date)
            {
                return false;
            }
            if (Seance == null)
            {
                return false;
            }
            if (Seance.IsNotified)
            {
                return false;
            }
            var times = Seance.Seance.Split(new[] { ":" }, StringSplitOptions.None);
            if (!times.Any())
            {
                return false;
            }
            // Takes the hour before the first colon, so "20:30" gives 20 and the method returns
            // true from 19:00 Paris time (19 > 18). A non-numeric hour makes int.Parse throw
            // FormatException.
            var hour = int.Parse(times[0]);
            return Utility.ParisDateTime(DateTime.Now).Hour > hour - 2;
        }

        public bool BookedDateIsPast()
        {
            if (Time <= DateTime.MinValue)
            {
                return false;
            }
            // The threshold is the current time minus 35 hours, and Time.Date is midnight, so a
            // booking for day X counts as past only after 11:00 on day X+1.
            return (Time.Date < Utility.ParisDateTime(DateTime.Now).AddDays(-2).AddHours(13));
        }

        public bool ReadyToNotifyAfterTimeBooked()
        {
            if (BookedDateIsPast())
            {
                // A null flag counts as not yet notified; this nullable flag is separate from
                // Seance.IsNotifiedAfterBooked.
                return IsNotifiedAfterBooked == null || !IsNotifiedAfterBooked.Value;
            }
            return false;
        }

        public bool HasProbablySeances()
        {
            if (Time == DateTime.MinValue)
            {
                return false;
            }
            // TimeSpan.Days truncates toward zero, so 6 days 23 hours ahead gives 6 and true,
            // exactly 7 days gives false, and any past Time gives zero or less and true.
            var days = (Time - DateTime.Now).Days;
            return days < 7;
        }
    }
}

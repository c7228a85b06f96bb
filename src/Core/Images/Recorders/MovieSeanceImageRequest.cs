/*
 * Holds screening details already turned into path-safe folder and file names.
 */
using System;

namespace Common.Core.Images.Recorders
{
    public class MovieSeanceImageRequest
    {
        /// <summary>
        /// Date becomes dd_MM_yyyy. Spaces and apostrophes in room become underscores, so "Room
        /// A's" gives "Room_A_s", and time "20:30" gives "20_30". A null room, format or time
        /// throws NullReferenceException.
        /// </summary>
        public MovieSeanceImageRequest(string movieId, DateTime date, string room, string format, string time)
        {
            MovieId = movieId;
            Date = date.ToString("dd_MM_yyyy");
            Room = room.Replace(" ", "_").Replace("'", "_");
            Format = format.Replace(" ", "_");
            Time = time.Replace(" ", "_").Replace(":", "_");
        }

        /// <summary>
        /// Setters assign values as given, without the constructor's replacements.
        /// </summary>
        public string MovieId { get; set; }
        public string Date { get; set; }
        public string Room { get; set; }
        public string Format { get; set; }
        public string Time { get; set; }
    }
}

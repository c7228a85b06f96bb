/*
 * Keeps, for one owner, which contacts each movie URL was shared with, notified to, proposed to or
 * asked advice about. It also holds the movies booked with contacts and the list of known contact
 * ids. Each of the four propagation lists holds one UserPropagatedItems per contact id, and that
 * item's MoviesShared entries are the URLs. Every add goes through AddUser first, so Users gathers
 * each contact touched. Methods re-create null lists before use because a data-contract
 * deserializer builds the object without running the constructor, leaving absent members null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public class UserContactsSystem
    {
        #region Props

        [DataMember]
        public List<UserPropagatedItems> SharedItems { get; set; }

        [DataMember]
        public List<UserPropagatedItems> NotifiedItems { get; set; }

        [DataMember]
        public List<UserPropagatedItems> ProposedItems { get; set; }

        [DataMember]
        public List<UserPropagatedItems> AskAdviceItems { get; set; }

        [DataMember]
        public UserBookedItems BookedItems { get; set; }

        [DataMember]
        public List<UserInvitedItem> InvitedUsers { get; set; } 

        [DataMember]
        public List<string> Users { get; set; }

        #endregion

        #region Constructor

        public UserContactsSystem()
        {
            Users = new List<string>();
            SharedItems = new List<UserPropagatedItems>();
            NotifiedItems = new List<UserPropagatedItems>();
            ProposedItems = new List<UserPropagatedItems>();
            BookedItems = new UserBookedItems();
            AskAdviceItems = new List<UserPropagatedItems>();
            InvitedUsers = new List<UserInvitedItem>();
        }


        #endregion

        #region Activities


        /// <summary>
        /// Returns true only when the contact has an entry in the given list and that entry holds
        /// the URL. SingleOrDefault throws if two entries share a user id, which AddPropagedMovie
        /// avoids by keeping one entry per user.
        /// </summary>
        private static bool AreadyPropagedMovie(List<UserPropagatedItems> list, string userId, string urlMovie)
        {
            if (list == null || !list.Any())
            {
                return false;
            }
            var item = list.SingleOrDefault(a => a.UserId == userId);
            if (item?.MoviesShared == null || !item.MoviesShared.Any())
            {
                return false;
            }
            return item.MoviesShared.Any(a => a.Url == urlMovie);
        }

        public bool AreadySharedMovie(string userId, string urlMovie)
        {
            return AreadyPropagedMovie(SharedItems, userId, urlMovie);
        }

        public bool AreadyNotifiedMovie(string userId, string urlMovie)
        {
            return AreadyPropagedMovie(NotifiedItems, userId, urlMovie);
        }

        public bool AreadyProposedMovie(string userId, string urlMovie)
        {
            return AreadyPropagedMovie(ProposedItems, userId, urlMovie);
        }

        public bool AreadyAskAdviceMovie(string userId, string urlMovie)
        {
            return AreadyPropagedMovie(AskAdviceItems, userId, urlMovie);
        }

        public void AddSharedMovies(string userId, string urlMovie, UserPropagatedItemState state)
        {
            // The null-coalescing assignment stores the new list back into the property, so the
            // entry added to it is kept rather than lost in a throw-away list; the other three add
            // methods do the same.
            AddPropagedMovie(SharedItems ?? (SharedItems = new List<UserPropagatedItems>()), userId, urlMovie, state);
        }

        public void AddNotifiedMovie(string userId, string urlMovie, UserPropagatedItemState state)
        {
            AddPropagedMovie(NotifiedItems ?? (NotifiedItems = new List<UserPropagatedItems>()), userId, urlMovie, state);
        }

        public void AddProposedMovie(string userId, string urlMovie, UserPropagatedItemState state)
        {
            AddPropagedMovie(ProposedItems ?? (ProposedItems = new List<UserPropagatedItems>()), userId, urlMovie, state);
        }



        public void AddAskAdviceMovie(string userId, string urlMovie, UserPropagatedItemState state)
        {
            AddPropagedMovie(AskAdviceItems ?? (AskAdviceItems = new List<UserPropagatedItems>()), userId, urlMovie, state);
        }

        private void AddPropagedMovie(List<UserPropagatedItems> list, string userId, string urlMovie, UserPropagatedItemState state)
        {
            // The contact is recorded in Users even when the movie was already propagated to them.
            AddUser(userId);
            var item = list.SingleOrDefault(a => a.UserId == userId) ?? new UserPropagatedItems { UserId = userId };
            // A URL already present is left as it is, so a repeat call does not change its stored
            // state.
            if (item.MoviesShared.All(a => a.Url != urlMovie))
            {
                item.MoviesShared.Add(new UserPropagatedItem { Url = urlMovie, State = state });
            }
            // A newly created item is not yet in the list, so it is appended here; an existing
            // item was changed in place and needs no add.
            if (list.All(a => a.UserId != userId))
                list.Add(item);
        }

        public void AddUser(string userid)
        {
            if (Users == null)
            {
                Users = new List<string>();
            }
            // Keeps Users free of duplicates, so a single Remove in RemoveUser is enough to drop
            // an id.
            if (Users.All(a => a != userid))
            {
                Users.Add(userid);
            }
        }

        /// <summary>
        /// Only removes the id from Users; propagated entries and bookings naming that contact stay
        /// in place.
        /// </summary>
        public void RemoveUser(string userid)
        {
            if (Users == null || !Users.Any())
            {
                return;
            }
            if (Users.Any(a => a == userid))
            {
                Users.Remove(userid);
            }
        }

        #endregion


        #region Booked movie


        public void AddBookedItem(MovieProjectedBooked movieProjected, UserPropagatedItemState state)
        {
            // Every contact on the booking is registered in Users first; a null Contacts list on
            // the argument makes this throw.
            movieProjected.Contacts.ForEach(AddUser);
            if (BookedItems == null)
            {
                BookedItems = new UserBookedItems();
            }
            if (BookedItems.Movies == null)
            {
                BookedItems.Movies = new List<MovieProjectedBooked>();
            }
            // One booking per URL; SingleOrDefault throws if two stored bookings already share it.
            var projected = BookedItems.Movies.SingleOrDefault(a => a.Url == movieProjected.Url);
            if (projected == null)
            {
                BookedItems.Movies.Add(movieProjected);
                return;
            }
            // For an existing booking only Time, Contacts and Seance are replaced, while Sate and
            // IsNotifiedAfterBooked keep their stored values. Contacts becomes the same list
            // object as the argument's.
            projected.Time = movieProjected.Time;
            projected.Contacts = movieProjected.Contacts;
            projected.Seance = movieProjected.Seance;
        }

        public bool AreadyBookedMovie(MovieProjectedBooked movieProjected, UserPropagatedItemState state)
        {
            // False when there is no booked list at all or no booking has the same URL.
            return BookedItems?.Movies?.SingleOrDefault(a => a.Url == movieProjected.Url) != null;
        }

        public void UpdateSeanceBookedItem(MovieProjectedBooked movieProjected)
        {
            // With no booked list this returns silently, but with a list that lacks the URL it
            // throws.
            if (BookedItems?.Movies == null)
            {
                return;
            }
            var projected = BookedItems.Movies.SingleOrDefault(a => a.Url == movieProjected.Url);
            if (projected == null)
            {
                throw new Exception($"movie with url {movieProjected.Url} doesn't exist");
            }
            projected.Seance = movieProjected.Seance;
            // The stored time is the argument's time plus two hours, e.g. 18:00 becomes 20:00.
            projected.Time = movieProjected.Time.AddHours(2);
            projected.Contacts = movieProjected.Contacts;
        }


        public void RemoveBookedItem(string userid, string urlmovie)
        {
            if (BookedItems?.Movies == null)
            {
                return;
            }
            var projected = BookedItems.Movies.SingleOrDefault(a => a.Url == urlmovie);
            if (projected == null)
            {
                // As in UpdateSeanceBookedItem, an unknown URL throws while a missing list returns
                // quietly.
                throw new Exception($"movie with url {urlmovie} doesn't exist");
            }
            BookedItems.Movies.RemoveAll(a => a.Url == urlmovie);
        }



        #endregion

    }
}

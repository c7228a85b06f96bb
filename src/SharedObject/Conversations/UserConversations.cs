/*
 * Keeps a chat user's profile as one serializable record: identity and credentials, contact
 * details, per-provider conversation slots, liked movies, persons, categories and tags, cinema
 * rooms and movie reminders. The provider constructor fills at most one conversation slot, and
 * GetSenderId, GetSenderType, AddConversation and GetConversations read those slots. Reminders
 * move through UserMovieToRemindModel statuses. ReadyToActivate and Activated entries feed
 * GetCurrentMovieToSetUpRemind, while ReadyToRemind entries dated before the construction-time
 * Paris clock are returned by GetMoviesReadyToSuggest and switched to Suggested by SuggestMovies.
 * Favorite-actor lookups go through a builder resolved from the shared Unity container.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Common.Containers;
using Common.Core.Activities;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations.Contacts;
using Common.SharedObject.Conversations.Subscribtions;
using Common.SharedObject.ESeries;
using Common.SharedObject.Persons;
using Common.Suggestions.Movies.FavoritesActors;
using Evrifen.Service.Utilities;
using MoreLinq;
using Unity;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class UserConversations : Data, IActivityEntityItem, IUserSuggestable
    {
        /// <summary>
        /// Clock value captured once in the constructor and never refreshed, so every reminder
        /// comparison uses the moment this object was built, not the moment of the call.
        /// </summary>
        private readonly DateTime _parisTime;

        public UserConversations()
        {
            // "Romance Standard Time" is a Windows time zone ID; FindSystemTimeZoneById throws
            // TimeZoneNotFoundException on a host that does not know it, which would make
            // construction fail.
            _parisTime =
                TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.FindSystemTimeZoneById("Romance Standard Time"));
            CategoriesLikedForMovies = new ElementLikedEntities();
            TagsLikedForMovies = new ElementLikedEntities();
            Movies = new MovieLikedEntities();
            Persons = new PersonLikedEntities();
            MoviesToRemind = new List<UserMovieToRemindModel>();
            Rooms = new List<FavoriteProjectionRoom>();
            NavigateSession = new NavigateSession();
            Email = new EmailEntity();
            Contacts = new UserContactsSystem();
            Subscribtions = new UserSubscribtions();
            PhoneNumber = new PhoneNumberEntity();
            Activities = new List<ActivityData>();
            Authentications = new ExternalAuthentications();
        }

        /// <summary>
        /// True when there is one liked element per category question, or when IterationRevival is
        /// exactly 10. For example, with 12 questions and 7 answers it is false until
        /// IterationRevival reaches 10; a value of 11 does not count.
        /// </summary>
        public bool CategoriesLikedIsComplete()
        {
            return CategoriesLikedForMovies != null &&
                   (CategoriesLikedForMovies.Elements.Count == CategoriesQuestions.Instance.Entities.Count ||
                    CategoriesLikedForMovies.IterationRevival == 10);
        }

        /// <summary>
        /// Runs the parameterless constructor first, then creates only the slot for the given
        /// provider; the other three slots stay null. None leaves all four null, and any undefined
        /// enum value throws ArgumentOutOfRangeException.
        /// </summary>
        public UserConversations(string senderId, ProviderConversationType type) : this()
        {
            switch (type)
            {
                case ProviderConversationType.Facebook:
                    FacebookConversations = new ProviderConversations(senderId);
                    break;
                case ProviderConversationType.MicrosoftEmulator:
                    MicrosoftEmulatorConversations = new ProviderConversations(senderId);
                    break;
                case ProviderConversationType.Skype:
                    SkypeConversations = new ProviderConversations(senderId);
                    break;
                case ProviderConversationType.Test:
                    TestConversations = new ProviderConversations(senderId);
                    break;
                case ProviderConversationType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Used for email-and-password accounts. No provider slot is created here, so GetSenderId
        /// and AddConversation need one to be set before they are called.
        /// </summary>
        public UserConversations(string firstName, string lastName, string email, byte[] passwordHash,
            byte[] passwordSalt) : this()
        {
            FirstName = firstName;
            LastName = lastName;
            // Name is built as "First Last". A null LastName interpolates as empty, so "Ana" and
            // null give "Ana " with a trailing space.
            Name = $"{FirstName} {LastName}";
            PasswordHash = passwordHash;
            PasswordSalt = passwordSalt;
            if (Email == null)
            {
                Email = new EmailEntity();
            }
            Email.Email = email;
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string ActivateAccountCode { get; set; }

        [DataMember]
        public string ResetPasswordCode { get; set; }

        [DataMember]
        public byte[] PasswordHash { get; set; }

        [DataMember]
        public byte[] PasswordSalt { get; set; }

        [DataMember]
        public string Photo { get; set; }

        [DataMember]
        public EmailEntity Email { get; set; }

        /// <summary>
        /// False when Email is null or its address string is empty; activation is checked
        /// separately by HasActivateEmail.
        /// </summary>
        public bool HasEmail()
        {
            if (Email == null)
            {
                return false;
            }
            return !Email.Email.IsNullOrEmpty();
        }

        public bool HasActivateEmail()
        {
            return HasEmail() && Email.EmailIsActivated;
        }

        [DataMember]
        public PhoneNumberEntity PhoneNumber { get; set; }

        public bool HasPhoneNumber()
        {
            if (PhoneNumber == null)
            {
                return false;
            }
            return !PhoneNumber.PhoneNumber.IsNullOrEmpty();
        }

        public bool HasActivatePhoneNumber()
        {
            return HasPhoneNumber() && PhoneNumber.IsActivated;
        }

        /// <summary>
        /// Falls back in order: the full Name, then the user-name part of the email address through
        /// GetUserNameOfEmail, then an empty string.
        /// </summary>
        public override string GetName()
        {
            if (!Name.IsNullOrEmpty())
            {
                return Name;
            }
            if (Email != null)
            {
                return Email.Email.GetUserNameOfEmail();
            }
            return string.Empty;
        }

        [DataMember]
        public List<ActivityData> Activities { get; set; }


        [DataMember]
        public UserContactsSystem Contacts { get; set; }

        [DataMember]
        public UserSubscribtions Subscribtions { get; set; }

        /// <summary>
        /// Checks slots in the order Facebook, Skype, MicrosoftEmulator, then Test. GetSenderType
        /// checks Facebook, MicrosoftEmulator, Test and falls back to Skype, so the two orders
        /// differ when more than one slot is set.
        /// </summary>
        public string GetSenderId()
        {
            if (FacebookConversations != null)
            {
                return FacebookConversations.SenderId;
            }
            if (SkypeConversations != null)
            {
                return SkypeConversations.SenderId;
            }
            if (MicrosoftEmulatorConversations != null)
            {
                return MicrosoftEmulatorConversations.SenderId;
            }
            return TestConversations.SenderId;
        }

        [DataMember]
        public ExternalAuthentications Authentications { get; set; }

        [DataMember]
        public ProviderConversations MicrosoftEmulatorConversations { get; set; }

        [DataMember]
        public ProviderConversations FacebookConversations { get; set; }

        [DataMember]
        public ProviderConversations SkypeConversations { get; set; }

        [DataMember]
        public ProviderConversations TestConversations { get; set; }

        [DataMember]
        public Person CurrentConsultedPerson { get; set; }

        [DataMember]
        public Cinema CurrentConsultedCinema { get; set; }

        [DataMember]
        public Series CurrentConsultedSeries { get; set; }

        [DataMember]
        public UserLocation UserLocation { get; set; }

        [DataMember]
        public MovieLikedEntities Movies { get; set; }

        [DataMember]
        public PersonLikedEntities Persons { get; set; }

        [DataMember]
        public ElementLikedEntities CategoriesLikedForMovies { get; set; }

        [DataMember]
        public ElementLikedEntities TagsLikedForMovies { get; set; }

        [DataMember]
        public TagPreferenceAskedType? CurrentAskedTypeTag { get; set; }

        [DataMember]
        public List<UserMovieToRemindModel> MoviesToRemind { get; set; }

        [DataMember]
        public List<FavoriteProjectionRoom> Rooms { get; set; }

        /// <summary>
        /// Empty names are ignored. A new name is added with ConsultedCount 1. A known name has its
        /// count raised by one, and its favorite flag can only be turned on here, never off.
        /// Calling AddRoom("A") three times leaves A with a count of 3.
        /// </summary>
        public void AddRoom(string roomName, bool isFavorite = false)
        {
            if (roomName.IsNullOrEmpty())
            {
                return;
            }
            if (Rooms == null)
            {
                Rooms = new List<FavoriteProjectionRoom>();
            }
            // Adding only names that are not yet present keeps room names unique, which the
            // SingleOrDefault lookups below need, because SingleOrDefault throws
            // InvalidOperationException when two rooms share a name.
            if (Rooms.All(a => a.Name != roomName))
            {
                Rooms.Add(new FavoriteProjectionRoom { Name = roomName, ConsultedCount = 1, IsFavorite = isFavorite });
                return;
            }
            var roomFound = Rooms.SingleOrDefault(a => a.Name == roomName);
            if (roomFound == null)
            {
                return;
            }
            if (isFavorite)
            {
                roomFound.IsFavorite = true;
            }
            roomFound.ConsultedCount++;
        }

        /// <summary>
        /// Clears only the favorite flag; the room and its ConsultedCount stay, so it still appears
        /// in GetFavoriteRooms among the non-favorites.
        /// </summary>
        public void UnSetFavoriteRoom(string roomName)
        {
            if (roomName.IsNullOrEmpty())
            {
                return;
            }
            var roomFound = Rooms.SingleOrDefault(a => a.Name == roomName);
            if (roomFound == null)
            {
                return;
            }
            roomFound.IsFavorite = false;
        }

        /// <summary>
        /// Returns favorite rooms first, sorted by ConsultedCount from highest to lowest, followed
        /// by the other rooms in their stored list order, not sorted.
        /// </summary>
        public List<FavoriteProjectionRoom> GetFavoriteRooms()
        {
            if (!Rooms.Any())
            {
                return new List<FavoriteProjectionRoom>();
            }
            // Example: A (3, favorite), B (5), C (7, favorite) gives favorites C, A, and the final
            // result C, A, B.
            var favoriteRooms = Rooms.OrderByDescending(a => a.ConsultedCount).Where(a => a.IsFavorite).ToList();
            if (!favoriteRooms.Any())
            {
                // With no favorites, every room is ordered by ConsultedCount from highest to
                // lowest.
                return Rooms.OrderByDescending(a => a.ConsultedCount).ToList();
            }
            // ExceptBy, from MoreLinq, drops every room whose name matches a favorite, so each
            // room appears once in the result.
            return
                favoriteRooms.Union(
                    Rooms.ExceptBy(favoriteRooms, a => a.Name)).ToList();
        }

        [DataMember]
        public NavigateSession NavigateSession { get; set; }

        /// <summary>
        /// Appends to the slot for the given provider, which must already exist; None and other
        /// values do nothing.
        /// </summary>
        public void AddConversation(ProviderConversationType type, ConversationItem conversation)
        {
            switch (type)
            {
                case ProviderConversationType.Facebook:
                    FacebookConversations.Add(conversation);
                    break;
                case ProviderConversationType.MicrosoftEmulator:
                    MicrosoftEmulatorConversations.Add(conversation);
                    break;
                case ProviderConversationType.Skype:
                    SkypeConversations.Add(conversation);
                    break;
                case ProviderConversationType.Test:
                    TestConversations.Add(conversation);
                    break;
            }
        }

        /// <summary>
        /// Infers the provider from which slot is non-null, and returns Skype when none of the
        /// other three slots is set.
        /// </summary>
        public ProviderConversationType GetSenderType()
        {
            if (FacebookConversations != null)
            {
                return ProviderConversationType.Facebook;
            }
            if (MicrosoftEmulatorConversations != null)
            {
                return ProviderConversationType.MicrosoftEmulator;
            }
            if (TestConversations != null)
            {
                return ProviderConversationType.Test;
            }
            return ProviderConversationType.Skype;
        }

        /// <summary>
        /// Returns the stored list itself, so adding to the returned list changes the user's
        /// history. None returns null.
        /// </summary>
        public List<ConversationItem> GetConversations(ProviderConversationType type)
        {
            switch (type)
            {
                case ProviderConversationType.Facebook:
                    return FacebookConversations.Conversations;
                case ProviderConversationType.MicrosoftEmulator:
                    return MicrosoftEmulatorConversations.Conversations;
                case ProviderConversationType.Skype:
                    return SkypeConversations.Conversations;
                case ProviderConversationType.Test:
                    return TestConversations.Conversations;
            }
            return null;
        }

        /// <summary>
        /// The default degree of -1 keeps every element whose Degree is at least -1. Union removes
        /// duplicate names across categories and tags. For example, categories {Action:2, Drama:0}
        /// and tags {Action:1} with degree 1 give just "Action".
        /// </summary>
        public IEnumerable<string> GetTagsNames(int degree = -1)
        {
            // Where and Select are deferred, so the liked lists are read when the caller
            // enumerates the result, not when this method runs.
            var tagsOfCategoriesLiked = CategoriesLikedForMovies == null || !CategoriesLikedForMovies.Elements.Any() ? new List<string>() : CategoriesLikedForMovies.Elements.Where(a => a.Degree >= degree).Select(a => a.Name);
            var tagsOfTagsLiked = TagsLikedForMovies == null || !TagsLikedForMovies.Elements.Any() ? new List<string>() : TagsLikedForMovies.Elements.Where(a => a.Degree >= degree).Select(a => a.Name);

            return tagsOfCategoriesLiked.Union(tagsOfTagsLiked);
        }

        /// <summary>
        /// Picks the most recently updated reminder in ReadyToActivate or Activated status, or null
        /// when there is none; a null list is replaced with an empty one first.
        /// </summary>
        public UserMovieToRemindModel GetCurrentMovieToSetUpRemind()
        {
            if (MoviesToRemind == null)
            {
                MoviesToRemind = new List<UserMovieToRemindModel>();
            }
            return
                MoviesToRemind.OrderByDescending(a => a.UpdateDate).FirstOrDefault(
                    a => a.ToRemind());
        }

        /// <summary>
        /// Moves every Activated reminder back to ReadyToActivate; each change also stamps a new
        /// UpdateDate.
        /// </summary>
        public void ResetStatusToReadyActivate()
        {
            MoviesToRemind.Where(a => a.IsActivated()).ForEach(movie => movie.SetReadyToActivate());
        }

        /// <summary>
        /// A reminder qualifies when its Date is earlier than the construction-time clock and its
        /// status is ReadyToRemind; HasMovieToSuggested uses the same predicate, so the two must
        /// change together.
        /// </summary>
        public List<UserMovieToRemindModel> GetMoviesReadyToSuggest()
        {
            return MoviesToRemind.Where(a => a.Date < _parisTime && a.IsReadyToRemind()).ToList();
        }

        /// <summary>
        /// Marks each qualifying reminder as Suggested, which takes it out of ReadyToRemind, so a
        /// second call right after finds nothing.
        /// </summary>
        public void SuggestMovies()
        {
            GetMoviesReadyToSuggest().ForEach(item => item.SetSuggested());
        }

        public bool HasMovieToSuggested()
        {
            return MoviesToRemind.Any(a => a.Date < _parisTime && a.IsReadyToRemind());
        }

        public bool HasCartegoriesLiked()
        {
            return CategoriesLikedForMovies != null && CategoriesLikedForMovies.Elements.Any();
        }

        public bool HasTagsLiked()
        {
            return TagsLikedForMovies != null && TagsLikedForMovies.Elements.Any();
        }

        public bool HasMovies()
        {
            return Movies != null && Movies.Elements.Any();
        }

        /// <summary>
        /// Uses the last element of Movies.Elements as the most recent movie and returns an empty
        /// string when there is none.
        /// </summary>
        public string GetLastMovieLink()
        {
            var movie = Movies.Elements.LastOrDefault();
            if (movie == null)
            {
                return string.Empty;
            }
            return movie.Movie.Link;
        }

        /// <summary>
        /// Exact, case-sensitive link comparison against every liked movie.
        /// </summary>
        public bool AreadySuggested(string link)
        {
            return Movies.Elements.Any(a => a.Movie.Link == link);
        }

        public IElementsSystemLiked GetTagsLiked()
        {
            return TagsLikedForMovies;
        }

        public IElementsSystemLiked GetCategoriesLiked()
        {
            return CategoriesLikedForMovies;
        }

        /// <summary>
        /// Matches the stored Pattern string against the enum member's name from ToString, so a
        /// Pattern must be spelled exactly like the member. The cast throws InvalidCastException
        /// for an element that does not implement IMovieLinkable.
        /// </summary>
        public IList<IMovieLinkable> GetMovies(ElementLikedMovieType type)
        {
            return Movies.Elements.Where(a => a.Pattern == type.ToString()).Select(a => (IMovieLinkable)a).ToList();
        }

        /// <summary>
        /// Returns null, not an empty list, when Movies or its Elements is null.
        /// </summary>
        public IList<IMovieLinkable> GetMovies()
        {
            return Movies?.Elements?.Select(a => (IMovieLinkable) a).ToList();
        }

        public IEnumerable<IActorLiked> GetFavoritesActors()
        {
            return GetFavoritesActors(GetMovies().ToList());
        }

        public IEnumerable<IActorWithMovieLiked> GetFavoritesActorsWithMovies(List<IMovieLinkable> movies)
        {
            return GetFavoritesActors(movies);
        }

        public IEnumerable<IActorWithMovieLiked> GetFavoritesActorsWithMovies(IMovieLinkable movie)
        {
            return GetFavoritesActorsWithMovies(new List<IMovieLinkable> { movie });
        }

        /// <summary>
        /// Resolves IFavoritesActorsBuider from the shared Unity container on every call, so it
        /// must be registered before any favorite-actor method runs.
        /// </summary>
        private static IEnumerable<IActorWithMovieLiked> GetFavoritesActors(IEnumerable<IMovieLinkable> movies)
        {
            var builder = UnityContainerCommon.GetContainer().Resolve<IFavoritesActorsBuider>();
            return builder.GetActors(movies);
        }

        /// <summary>
        /// True only when a location was stored less than 30 minutes ago, measured with local
        /// DateTime.Now: stored at 10:00, it is true at 10:29 and false at 10:30.
        /// </summary>
        public bool AskedAddress()
        {
            if (UserLocation != null)
            {
                return (DateTime.Now - UserLocation.Date).TotalMinutes < 30;
            }
            return false;
        }

        /// <summary>
        /// The term is not lowercased, so it has to be lowercase already to match anything.
        /// Example: Name "Ana Lopez" and term "lop" gives true.
        /// </summary>
        public bool HasThisName(string term)
        {
            if (Name.IsNullOrEmpty())
            {
                // Without a Name, the search falls back to the lowercased email address.
                return Email != null && Email.Email.ToLower().Contains(term);
            }
            // Only the first two space-separated words are searched, so a third word, as in "Ana
            // Maria Lopez", is never matched.
            var names = Name.ToLower().Split(' ');
            if (names[0].Contains(term))
            {
                return true;
            }
            return names.Length > 1 && names[1].Contains(term);
        }

        public override string GetImage()
        {
            return Photo;
        }

        public string GetEmail()
        {
            if (Email == null)
            {
                return string.Empty;
            }
            return Email.Email;
        }

        public string GetPhoneNumber()
        {
            if (PhoneNumber == null)
            {
                return string.Empty;
            }
            return PhoneNumber.PhoneNumber;
        }
        /// <summary>
        /// All three of Name, FirstName and LastName must be non-empty.
        /// </summary>
        public bool HasName()
        {
            return !Name.IsNullOrEmpty() && !FirstName.IsNullOrEmpty() && !LastName.IsNullOrEmpty();
        }

        public bool HasPhoto()
        {
            return !Photo.IsNullOrEmpty();
        }

        /// <summary>
        /// Requires a name, a photo and an email address; email activation is not required.
        /// </summary>
        public bool IsComplete()
        {
            return HasName() && HasPhoto() && HasEmail();
        }
        
        /// <summary>
        /// Formats as "Id - Name", with Id inherited from Data.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", Id, Name);
        }
    }

    /// <summary>
    /// Date is read by UserConversations.AskedAddress to decide whether the location is younger
    /// than 30 minutes.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserLocation
    {
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public Location Location { get; set; }
    }

    /// <summary>
    /// One movie reminder. Status goes through ReadyToActivate, Activated, ReadyToRemind,
    /// Suggested, Wacthing, Wacthed and Closed, and every Set method except SetActivatorSource
    /// stamps UpdateDate before changing Status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserMovieToRemindModel
    {
        [DataMember]
        public MovieLiked Movie { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public DateTime UpdateDate { get; set; }

        [DataMember]
        public UserMovieToRemindStatus Status { get; set; }

        [DataMember]
        public UserMovieToRemindSetterType Type { get; set; }

        public void SetActivatorSource(UserMovieToRemindSetterType type)
        {
            Type = type;
        }

        /// <summary>
        /// UpdateDate is what GetCurrentMovieToSetUpRemind sorts on, so each status change moves
        /// the reminder to the front of that choice.
        /// </summary>
        private void Updatedate()
        {
            UpdateDate = Utility.GetDateTime(DateTime.Now, "Romance Standard Time");
        }

        /// <summary>
        /// True for both ReadyToActivate and Activated statuses, the two states
        /// GetCurrentMovieToSetUpRemind looks for.
        /// </summary>
        public bool ToRemind()
        {
            return IsReadyToActivated() || IsActivated();
        }

        #region Activated

        public bool IsReadyToActivated()
        {
            return Status == UserMovieToRemindStatus.ReadyToActivate;
        }

        public bool IsActivated()
        {
            return Status == UserMovieToRemindStatus.Activated;
        }

        public void SetActivated()
        {
            Updatedate();
            Status = UserMovieToRemindStatus.Activated;
        }

        #endregion

        #region Status

        public bool IsReadyToRemind()
        {
            return Status == UserMovieToRemindStatus.ReadyToRemind;
        }

        public void SetReadyToRemind()
        {
            Updatedate();
            Status = UserMovieToRemindStatus.ReadyToRemind;
        }

        #endregion

        #region Suggested

        public bool IsSuggested()
        {
            return Status == UserMovieToRemindStatus.Suggested;
        }


        public void SetSuggested()
        {
            Updatedate();
            Status = UserMovieToRemindStatus.Suggested;
        }

        #endregion

        #region Watching

        public bool IsWatching()
        {
            return Status == UserMovieToRemindStatus.Wacthing;
        }

        public void SetWatching()
        {
            Updatedate();
            Status = UserMovieToRemindStatus.Wacthing;
        }

        #endregion

        #region Watched

        public void SetWatched()
        {
            Updatedate();
            Status = UserMovieToRemindStatus.Wacthed;
        }

        #endregion

        #region Closed

        public void SetClosed()
        {
            Updatedate();
            Status = UserMovieToRemindStatus.Closed;
        }

        #endregion

        /// <summary>
        /// Used by UserConversations.ResetStatusToReadyActivate to return Activated reminders to
        /// the start of the cycle.
        /// </summary>
        public void SetReadyToActivate()
        {
            Updatedate();
            Status = UserMovieToRemindStatus.ReadyToActivate;
        }

        /// <summary>
        /// Gives a French phrase for when to watch, converting Date to the "Romance Standard Time"
        /// zone through Utility.GetDateTime before formatting.
        /// </summary>
        public string GetDateToWatch()
        {
            // The same-day test compares the unconverted Date with local today, before any time
            // zone conversion.
            if (Date.Date != DateTime.Now.Date)
            {
                return Utility.GetDateTime(Date, "Romance Standard Time")
                    .ToString("dddd dd MMMM à HH:mm", CultureInfo.CreateSpecificCulture("fr-FR"));
            }
            // Same-day reminders show only the time, as in "aujourd'hui à 20:30".
            return "aujourd'hui à " +
                   Utility.GetDateTime(Date, "Romance Standard Time").ToString("HH:mm", CultureInfo.CreateSpecificCulture("fr-FR"));
        }
    }
}

/*
 * Holds the image URLs the program hands out, each built once during type initialisation by
 * appending a fixed file name to a web base address or to a subfolder of it. Unlike
 * FilesResources, nothing here is read from configuration, so moving the images means editing the
 * base constant. The type has no methods; callers only read these strings.
 */
namespace Common.Resources
{
    public static class ImagesResources
    {
        #region Images

        /// <summary>
        /// Every base and subfolder path ends with a slash so that file names can be appended by
        /// plain interpolation; without the trailing slash, folder and file name would run
        /// together.
        /// </summary>
        private const string Racine = "http://bot.service.example/Images/";
        /// <summary>
        /// The subfolder paths must stay declared above any field that uses them. Static field
        /// initialisers run in textual order, so a field reading a later one would see null and
        /// yield only the bare file name.
        /// </summary>
        public static readonly string AwardsDirectory = $"{Racine}Awards/";
        public static readonly string VodsDirectory = $"{Racine}MovieVodProviders/";
        public static readonly string MovieCategories = $"{Racine}MovieCategories/";
        public static readonly string RssProviderDirecty = $"{Racine}RssProviderLogos/";

        /// <summary>
        /// Built from RssProviderDirecty rather than from the base, so it resolves inside the RSS
        /// provider logos folder; this works only because that field is declared above.
        /// </summary>
        public static readonly string AllocineLogo = $"{RssProviderDirecty}allocine.png";

        /// <summary>
        /// From here on the fields are plain static rather than readonly, so any code can reassign
        /// one at runtime and every later reader sees the new value.
        /// </summary>
        public static string Add = $"{Racine}add.png";
        public static string Advise = $"{Racine}advise.png";
        public static string Anger = $"{Racine}anger.png";
        public static string AskAdvise = $"{Racine}ask.advise.png";
        public static string Award = $"{Racine}award.png";
        public static string BeginSession = $"{Racine}begin_session.png";
        public static string Biography = $"{Racine}biography.png";
        public static string Synopsis = $"{Racine}synopsis.png";
        public static string CalendarMonth = $"{Racine}calendar_month.png";
        public static string CalendarToDay = $"{Racine}calendar_today.png";
        public static string CalendarWeek = $"{Racine}calendar_week.png";
        public static string CalendarAll = $"{Racine}calendar-all.png";
        public static string CancelMovie = $"{Racine}cancel.movie.png";
        public static string Category = $"{Racine}category.png";
        public static string CinemaPopcorn = $"{Racine}cinema_popcorn.png";
        /// <summary>
        /// Field names and file names do not always match (this one, Subscrib, WithoutDate and
        /// Videos among them), so trace an image by its file name string rather than by the field.
        /// </summary>
        public static string CloclNext = $"{Racine}clock-next.png";
        public static string CommentEdit = $"{Racine}comment_edit.png";
        public static string CommentLock = $"{Racine}comment-lock.png";
        public static string Continue = $"{Racine}continue.png";
        public static string Dislike = $"{Racine}dislike.png";
        public static string Eye = $"{Racine}eye.png";
        public static string FavoritesMovies = $"{Racine}favorites_movies.png";
        public static string First = $"{Racine}first.png";
        public static string Friday = $"{Racine}friday.png";
        public static string FriendNoteMovies = $"{Racine}friends.notes.movies.png";
        public static string FriendNetwork = $"{Racine}friends_network.png";
        public static string GroupSuggest = $"{Racine}group.suggest.png";
        public static string Halt = $"{Racine}halt.png";
        public static string Happy = $"{Racine}happy.png";
        public static string Help = $"{Racine}help.png";
        public static string Ignore = $"{Racine}ignore.png";
        public static string Investigation = $"{Racine}investigation.png";
        public static string InviteContact = $"{Racine}invite.contact.png";
        public static string InviteUser = $"{Racine}invite_user.png";
        public static string Last = $"{Racine}last.png";
        public static string Like = $"{Racine}like.png";
        public static string LogOut = $"{Racine}logout_user_login_account.png";
        public static string MayBeWatch = $"{Racine}maybe.watch.png";
        public static string MedalGold = $"{Racine}medal_gold.png";
        /// <summary>
        /// Monday, Saturday, Sunday, Thursday, Tuesday and Wednesday use capitalised file names,
        /// while Friday above is lower case. URL paths are matched as written, so renaming the
        /// stored files must keep this casing.
        /// </summary>
        public static string Monday = $"{Racine}Monday.png";
        public static string MovieCritic = $"{Racine}movie.critic.png";
        public static string Movie = $"{Racine}movie.png";
        public static string MovieRoom = $"{Racine}movie_room.png";
        public static string Movies = $"{Racine}movies.png";
        public static string MyNews = $"{Racine}my.news.png";
        public static string MyFavorites = $"{Racine}myfavorite.png";
        public static string NewsFriends = $"{Racine}news.friend.png";
        public static string News = $"{Racine}news.png";
        public static string Next = $"{Racine}next.png";
        public static string NoView = $"{Racine}no_view.png";
        public static string NoPhoto = $"{Racine}no-photo.png";
        public static string NotInterested = $"{Racine}not.interested.png";
        public static string Note = $"{Racine}note.png";
        public static string Participate = $"{Racine}participate.png";
        public static string Prev = $"{Racine}prev.png";
        public static string PrincipalMenu = $"{Racine}principal_menu.png";
        public static string ProfilePhoto = $"{Racine}profile.photo.png";
        public static string RemoveVideo = $"{Racine}remove-video.png";
        /// <summary>
        /// A GIF rather than a PNG; extensions vary across entries, so each one must be kept
        /// exactly as the file is stored.
        /// </summary>
        public static string Robo = $"{Racine}robo2_03.gif";
        public static string Sad = $"{Racine}sad.png";
        public static string Saturday = $"{Racine}Saturday.png";
        public static string Search = $"{Racine}search.png";
        public static string SentEmail = $"{Racine}sent_email.png";
        public static string Settings = $"{Racine}settings.png";
        public static string Share = $"{Racine}share.png";
        public static string Shit = $"{Racine}shit.png";
        public static string Skip = $"{Racine}skip.png";
        public static string Star = $"{Racine}star.png";
        public static string Subscrib = $"{Racine}subscribe.png";
        public static string Suggestion = $"{Racine}suggestion.png";
        public static string Sunday = $"{Racine}Sunday.png";
        public static string Thursday = $"{Racine}Thursday.png";
        public static string ToThrowUp = $"{Racine}to.throw.up.png";
        public static string ToWatch = $"{Racine}to.watch.png";
        public static string Tuesday = $"{Racine}Tuesday.png";
        public static string VeryHappy = $"{Racine}very.happy.png";
        public static string VerySad = $"{Racine}very.sad.png";
        public static string VideoShare = $"{Racine}video-share.png";
        public static string ViewNote = $"{Racine}view_note.png";
        public static string Vod = $"{Racine}vod.png";
        public static string Wednesday = $"{Racine}Wednesday.png";
        public static string WithoutDate = $"{Racine}withoutdat.png";
        public static string Photos = $"{Racine}photos.png";
        public static string Videos = $"{Racine}video.png";
        public static string PersonInformation = $"{Racine}person.information.png";
        /// <summary>
        /// Resolves inside the awards subfolder through AwardsDirectory, which is readonly and
        /// declared earlier, so it is already set when this initialiser runs.
        /// </summary>
        public static string DefaultAward = $"{AwardsDirectory}default_awards.jpg";
        public static string MovieTrailer = $"{Racine}movie.trailer.png";
        public static string Casting = $"{Racine}casting.png";
        public static string BestMovies = $"{Racine}best.movies.png";
        public static string FavoriteCollection = $"{Racine}my_favorite_collection.png";
        public static string Hello = $"{Racine}hello.png";
        public static string HelloSmile = $"{Racine}hello.smile.png";
        public static string Sms = $"{Racine}sms.png";
        public static string Phone = $"{Racine}phone.png";
        public static string AgendaCine = $"{Racine}agenda.cine.png";
        public static string ClassicMovie = $"{Racine}classique.cine.jpg";
        public static string SearchMovieCelebrity = $"{Racine}search.movie.celebrity.jpg";
        /// <summary>
        /// ClassicMovie, SearchMovieCelebrity and this entry are JPEGs; this one has an upper-case
        /// extension that has to match the stored file exactly.
        /// </summary>
        public static string SuggestionMovieLargeImage = $"{Racine}suggestion.cine.JPG";

        /// <summary>
        /// The three mail provider logos use three different extensions (png, jpg, jpeg), each kept
        /// exactly as stored.
        /// </summary>
        public static string GmailLogo = $"{Racine}gmail.logo.png";
        public static string HotmailLogo = $"{Racine}hotmail.logo.jpg";
        public static string YahooMailLogo = $"{Racine}yahoo.mail.logo.jpeg";
        public static string MoviePosterEmpty = $"{Racine}movie.empty.jpg";
        public static string AvatarEmpty = $"{Racine}avatar.empty.png";
        /// <summary>
        /// The only entry not built from Racine: an absolute address on an outside image host, so
        /// changing the base constant leaves it untouched.
        /// </summary>
        public static string AllocineAvatarEmpty = "http://fr.web.img6.acsta.net/c_162_216/commons/v9/common/empty/empty.png";
        public static string Tag = $"{Racine}tag.png";
        #endregion
    }
}

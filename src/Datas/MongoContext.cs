/*
 * Holds one process-wide MongoDB database handle and hands out collection factories, each bound to
 * a fixed collection name in that database. The first read of Instance builds the context: it
 * reads the connection string and database name from application settings, logs the server list,
 * and opens the database. Each factory property creates its factory on first read and stores it in
 * its field, so later reads return the same object. Providers reach stored data by going through
 * MongoContext.Instance and then one of these factory properties.
 */
using Common.CineData.CollectionFactory;
using Common.Datas.CollectionFactories;
using Common.Datas.CollectionFactories.Activities;
using Common.Datas.CollectionFactories.Cinemas;
using Common.Datas.CollectionFactories.Persons;
using Common.Datas.CollectionFactories.Questions;
using Common.Datas.CollectionFactories.Users;
using Evrifen.Teamcity.Loggers;
using MongoDB.Driver;
using System.Configuration;

namespace Common.Datas
{
    public class MongoContext
    {
        /// <summary>
        /// The single shared context; it stays null until Instance is first read.
        /// </summary>
        private static MongoContext _instance;

        private CategoryResumCollectionFactory _categoryResumFactory;
        private SeriesCollectionFactory _seriesFactory;
        private CinemaCollectionFactory _cinemaFactory;
        private PersonCollectionFactory _personFactory;
        private PersonBaseCollectionFactory _personBaseFactory;
        private UserConversationsCollectionFactory _userConversationFactory;
        private CommentatorCollectionFactory _commentatorCollectionFactory;
        private ContributionMoviesProviderCollectionFactory _contributionMoviesProviderCollectionFactory;
        private QuestionsCollectionFactory _questionTagMoviesCollectionFactory;
        private TrailerCollectionFactory _trailerCollectionFactory;
        private NewsCollectionFactory _newsCollectionFactory;
        private MoviesToSuggestCollectionFactory _moviesToSuggest;
        private ProjectedMovieCollectionFactory _projectedMovies;
        private ProjectingRoomCollection _projectionRoom;

        private UserTrackingCollectionFactory _userTracking;

        private ActivityCollectionFactory _activities;
        /// <summary>
        /// Database handle given to every factory constructor; it is set only in the constructor.
        /// </summary>
        private MongoDatabaseBase Db { get; set; }

        private static readonly IProviderLogger Logger = new TeamcityLogger(NLog.LogManager.GetCurrentClassLogger());

        /// <summary>
        /// Private, so instances come only through Instance, which passes null; the body does not
        /// read name.
        /// </summary>
        private MongoContext(string name)
        {
            var connectionString = ConfigurationManager.AppSettings["mongodb-database-connection-string"];
            // Parsing into a MongoUrl lets the server list be logged before the client is built
            // from the same settings.
            var mongoUrl = new MongoUrl(connectionString);
            Logger.Info(string.Format("mongodb servers : {0}", string.Join(",", mongoUrl.Servers)));
            var client = new MongoClient(MongoClientSettings.FromUrl(mongoUrl));

            // The database name comes from a separate setting; the `as` cast yields null instead
            // of throwing if the returned object is not a MongoDatabaseBase.
            Db = client.GetDatabase(ConfigurationManager.AppSettings["mongodb-database-db"]) as MongoDatabaseBase;

        }

        public static MongoContext Instance
        {
            get
            {
                // The ?? assignment builds the context on the first read, and every later read
                // returns the stored instance.
                return _instance ?? (_instance = new MongoContext(null));
            }
        }

        public CategoryResumCollectionFactory CategoryResumFactory
        {
            get
            {
                // Every factory property follows this pattern: a null field means not yet built,
                // so the factory is created with the shared Db and a fixed collection name, then
                // kept.
                return _categoryResumFactory ?? (_categoryResumFactory = new CategoryResumCollectionFactory(Db, "CategoriesResum"));
            }
        }

        public SeriesCollectionFactory SeriesFactory
        {
            get
            {
                return _seriesFactory ?? (_seriesFactory = new SeriesCollectionFactory(Db, "Series"));
            }
        }

        public CinemaCollectionFactory CinemaFactory
        {
            get
            {
                return _cinemaFactory ?? (_cinemaFactory = new CinemaCollectionFactory(Db, "Cinema"));
            }
        }

        public PersonCollectionFactory PersonFactory
        {
            get
            {
                return _personFactory ?? (_personFactory = new PersonCollectionFactory(Db, "Person"));
            }
        }

        public PersonBaseCollectionFactory PersonBaseFactory
        {
            get
            {
                // Uses the same "Person" collection as PersonFactory, so both factory types work
                // on one set of documents.
                return _personBaseFactory ?? (_personBaseFactory = new PersonBaseCollectionFactory(Db, "Person"));
            }
        }

        public UserConversationsCollectionFactory UserConversationFactory
        {
            get
            {
                return _userConversationFactory ?? (_userConversationFactory = new UserConversationsCollectionFactory(Db, "UserConversations"));
            }
        }

        public CommentatorCollectionFactory CommentatorCollectionFactory
        {
            get
            {
                return _commentatorCollectionFactory ?? (_commentatorCollectionFactory = new CommentatorCollectionFactory(Db, "Commentators"));
            }
        }

        public ContributionMoviesProviderCollectionFactory ContributionMoviesProviderCollectionFactory
        {
            get
            {
                return _contributionMoviesProviderCollectionFactory ?? (_contributionMoviesProviderCollectionFactory = new ContributionMoviesProviderCollectionFactory(Db, "ContributionMoviesProvider"));
            }
        }

        public QuestionsCollectionFactory QuestionTagMoviesCollectionFactory
        {
            get
            {
                return _questionTagMoviesCollectionFactory ?? (_questionTagMoviesCollectionFactory = new QuestionsCollectionFactory(Db, "QuestionOnTagMovies"));
            }
        }

        public TrailerCollectionFactory TrailerCollectionFactory
        {
            get
            {
                return _trailerCollectionFactory ?? (_trailerCollectionFactory = new TrailerCollectionFactory(Db, "Trailers"));
            }
        }

        public NewsCollectionFactory NewsCollectionFactory
        {
            get
            {
                return _newsCollectionFactory ?? (_newsCollectionFactory = new NewsCollectionFactory(Db, "News"));
            }
        }

        public MoviesToSuggestCollectionFactory MoviesToSuggest
        {
            get
            {
                return _moviesToSuggest ?? (_moviesToSuggest = new MoviesToSuggestCollectionFactory(Db, "MoviesToSuggest"));
            }
        }

        public ProjectedMovieCollectionFactory ProjectedMovies
        {
            get
            {
                return _projectedMovies ?? (_projectedMovies = new ProjectedMovieCollectionFactory(Db, "ProjectedMovies"));
            }
        }

        public ProjectingRoomCollection ProjectionRoom
        {
            get
            {
                // Unlike the other members, this one is a ProjectingRoomCollection rather than a
                // factory type, bound to the "ProjectionRooms" collection.
                return _projectionRoom ?? (_projectionRoom = new ProjectingRoomCollection(Db, "ProjectionRooms"));
            }
        }

        public UserTrackingCollectionFactory UserTracking
        {
            get
            {
                return _userTracking ?? (_userTracking = new UserTrackingCollectionFactory(Db, "UserTrackings"));
            }
        }

        public ActivityCollectionFactory Activities
        {
            get
            {
                // The property is named Activities, but the collection it is bound to is
                // "UserActivities".
                return _activities ?? (_activities = new ActivityCollectionFactory(Db, "UserActivities"));
            }
        }
    }
}

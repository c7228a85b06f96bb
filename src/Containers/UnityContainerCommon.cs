using System;
using System.Collections.Generic;
using Common.Core.Activities.Builders;
using Common.Core.Activities.Extractors;
using Common.Core.Activities.Models;
using Common.Core.Searches.Classifiers;
using Common.Core.PhotoPropagers;
using Common.Datas.CollectionFactories.Activities;
using Common.Notes;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Subscribtions;
using Common.SharedObject.Award;
using Common.SharedObject.PersonBases;
using Common.Updaters.Accounts;
using Common.Updaters.Activities;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Evrifen.Service.Utilities.Emails;
using Evrifen.Service.Utilities.PhoneNumber;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Common.Updaters.FNews;
using Common.Updaters.Movies;
using Common.Updaters.Persons;
using Common.Updaters.Series;
using Common.Providers.FNews;
using Common.Factories;
using Common.Suggestions.Movies;
using Common.Suggestions.Movies.FavoritesActors;
using Common.Core.FNews;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Images.Collections;
using Common.Core.Note;
using Common.Core.Searches;
using Common.Core.Users.Suggestions;
using Common.Core.Users.Suggestions.Movies.Builders;
using Common.Core.Users.Reminders;
using Common.Core.Users.Tags;
using Common.Core.Users.Preferences.Categories;
using Common.Core.Users.Preferences.Tags;
using Common.Core.Users.Preferences;
using Common.Core.Users.Invitations;
using Common.Core.Pertinences;
using Common.Providers.Persons;
using Common.Core.Users.Suggestions.Movies;
using Common.Providers.Tags;
using Common.Core.Activities.Reducers;
using Common.Providers.Users;
using Common.Providers.Movies;
using Common.Notes.Patterns;

namespace Common.Containers
{
    public class UnityContainerCommon
    {
        public static IUnityContainer GetContainer()
        {
            return Container.Value;
        }

        private static void RegisterTypes(IUnityContainer container)
        {
            container.RegisterType<ICastingProvider, CastingProvider>();
            container.RegisterType<ICastingPhotoPropager, CastingPhotoPropager>
                (new InjectionConstructor(new ResolvedParameter<Evrifen.Teamcity.Loggers.IProviderLogger>()));

            container.RegisterType<IAccountBuilder, AccountBuilder>();
            container.RegisterType<IExternalAuthenticationBuilder, ExternalAuthenticationBuilder>();
            container.RegisterType<IExternalAuthFactory, ExternalAuthFactory>();

            container.RegisterType<IMovieUpdater, MovieUpdater>();

            container.RegisterType<ISubscriptionHandler, SubscriptionHandler>(
                new InjectionConstructor(new ResolvedParameter<SubscribtionItems>()));

            container
                .RegisterType<IReactionActivityFinder, ReactionOnCommentCategoryActivityFinder>
                (ReactionActivityType.CategoryNote.ToString());
            container
                .RegisterType<IReactionActivityFinder, ReactionOnCommentMovieActivityFinder>
                (ReactionActivityType.Movie.ToString());
            container
                .RegisterType<IReactionActivityFinder, ReactionOnCommentRoleNoteActivityFinder>
                (ReactionActivityType.RoleNote.ToString());

            container.RegisterType<INoteOnMovieCategoryActivityFinder, NoteOnMovieCategoryActivityFinder>();
            container.RegisterType<INoteOnMovieRoleActivityFinder, NoteOnMovieRoleActivityFinder>();

            container
                .RegisterType<ILikeOnRoleNoteActivityFinder, LikeOnRoleNoteActivityFinder>();
            container
                .RegisterType<ILikeOnEnityActivityFinder, LikeOnMovieActivityFinder>
                (LikeOnEnityActivityType.Movies.ToString());
            container
                .RegisterType<ILikeOnEnityActivityFinder, LikeOnNewsActivityFinder>
                (LikeOnEnityActivityType.News.ToString());
            container
                .RegisterType<ILikeOnCategoryNoteActivityFinder, LikeOnCategoryNoteActivityFinder>();

            container
                .RegisterType<ICommentActivityFinder, CommentOnMovieActivityFinder>
                (CommentActivityType.Movie.ToString());

            container
                .RegisterType<ICommentActivityFinder, CommentOnRoleNoteActivityFinder>
                (CommentActivityType.RoleNote.ToString());

            container
                .RegisterType<ICommentActivityFinder, CommentOnCategoryNoteActivityFinder>
                (CommentActivityType.CategoryNote.ToString());

            container
                .RegisterType<ICommentActivityFinder, CommentOnNewsActivityFinder>
                (CommentActivityType.News.ToString());

            container
                .RegisterType<IMovieActivityFinder, AddAsFavoriteMovieActivityFinder>
                (MovieActivityFinder.AddAsFavorite.ToString());

            container
                .RegisterType<IMovieActivityFinder, AddAsMovieAreadyWatchedActivityFinder>
                (MovieActivityFinder.AddAsMovieAreadyWatched.ToString());

            container
                .RegisterType<IMovieActivityFinder, AddAsMovieToWatchActivityFinder>
                (MovieActivityFinder.AddAsMovieToWatch.ToString());

            container.RegisterType<IPersonBaseFactory, PersonBaseFactory>();

            container.RegisterType<INewsBuilder, NewsBuilder>();

            container.RegisterType<IFavoritesActorsBuider, FavoritesActorsBuider>();

            container.RegisterType<INewsProvider, NewsProvider>();

            container.RegisterType<IActivityResponseFactory, ActivityResponseFactory>();

            container.RegisterType<IRoleLikedBuilder, RoleLikedBuilder>(
               new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IMovieReminderBuilder, MovieReminderBuilder>();

            container.RegisterType<IMovieReminderBuilder, MovieReminderBuilder>();

            container.RegisterType<IVodWithImageFactory, VodWithImageFactory>();

            container.RegisterType<IMovieItemLikedWithImageFactory, MovieItemLikedWithImageFactory>();

            container.RegisterType<IMoviesToSuggestCompileSetupper, MoviesToSuggestCompileSetupper>();

            container.RegisterType<IMovieLikedPatternHandler, MovieLikedPatternHandler>(
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IMovieLikedByUserIdFinder, MovieLikedByUserIdFinder>(
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IMovieLikedByUserFinder, MovieLikedByUserFinder>(
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IMovieLikedPatternBuilder, MovieLikedPatternBuilder>();

            container.RegisterType<IPersonsPhotoFixer, PersonsPhotoFixer>();

            container.RegisterType<IPersonsProvider, PersonsProvider>();

            container.RegisterType<ICollectionLoader, VodsCollectionLoader>(CollectionLoaderType.Vod.ToString(), 
                new ContainerControlledLifetimeManager(), new InjectionConstructor(typeof(string)));

            container.RegisterType<ICollectionLoader, AwardsCollectionLoader>(CollectionLoaderType.Award.ToString(),
                new ContainerControlledLifetimeManager(), new InjectionConstructor(typeof(string)));

            container.RegisterType<ICollectionLoader, CategoryCollectionLoader>(CollectionLoaderType.Category.ToString(),
                new ContainerControlledLifetimeManager(), new InjectionConstructor(typeof(string)));

            container.RegisterType<ISuggestedAwardsProvider, SuggestedAwardsProvider>();

            container.RegisterType<ISuggestedUserMoviesBuilder, SuggestedUserMoviesBuilder>();

            container.RegisterType<ISuggestedUserMovieBuilder, SuggestedUserMovieBuilder>();

            container.RegisterType<IMoviesSuggestionProvider, MoviesSuggestionProvider>();

            container.RegisterType<ISuggestedActorsBuilder, SuggestedActorsBuilder>();

            container.RegisterType<IUserTagsBuilder, UserTagsBuilder>();

            container.RegisterType<INoUserTagsBuilder, NoUserTagsBuilder>();

            container.RegisterType<ITagSamplesFormator, TagSamplesFormator>();

            container.RegisterType<IUserEntityTagsBuilder, UserEntityTagsBuilder>(
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IUserTagsValidator, UserTagsValidator>(
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IEntityTagsSuggestionBuilder, EntityTagsSuggestionBuilder>
                (new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<ITagsProvider, TagsProvider>();

            container.RegisterType<IUserPreferenceBuilder, UserCategeoryPreferenceBuilder>(
                PreferenceType.Category.ToString());

            container.RegisterType<IUserPreferenceBuilder, UserTagPreferenceBuilder>(
                PreferenceType.Tag.ToString());

            container.RegisterType<IUserPreferencesHandler, UserPreferencesHandler>(
                new InjectionConstructor(new ResolvedParameter<PreferenceType>()));

            container.RegisterType<IElementLikedEntityFactory, ElementLikedEntityFactory>();

            container.RegisterType<IContactSuggestionProvider, ContactSuggestionProvider>();

            container.RegisterType<IContactSuggestionBuilder, ContactSuggestionBuilder>();

            container.RegisterType<IUserTrackingBuilder, UserTrackingBuilder>();

            container.RegisterType<IUserTrackingProvider, UserTrackingProvider>();

            container.RegisterType<IUserTrackingFactory, UserTrackingFactory>();

            container.RegisterType<IUserTrackingUpdater, UserTrackingUpdater>();

            container.RegisterType<IUserSubscribtionsFactory, UserSubscribtionsFactory>();

            container.RegisterType<ISubscribtionsManager, UsersSubscribtionsManager>
                (SubscribtionsManagerType.Users.ToString());

            container.RegisterType<ISubscribtionsManager, MoviesSubscribtionsManager>
                (SubscribtionsManagerType.Movies.ToString());

            container.RegisterType<IMovieDataReducer, MovieDataReducer>();

            container.RegisterType<IUserDataReducer, UserDataReducer>();

            container
                .RegisterType<IMovieActivityFinder, AddAsFavoriteMovieActivityFinder>();

            container.RegisterType<IActivityUpdater, ActivityUpdater>();

            #region Activities

            container.RegisterType<IUserActivityBuilder, UserActivityBuilder>(
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IUserActivitiesProvider, UserActivitiesProvider>();

            container.RegisterType<IAllUserActivitiesBuilder, AllUserActivitiesBuilder>(
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IMovieCommentActivitiesBuilder, MovieCommentActivitiesBuilder>
                (new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IUserActivitiesBuilder, UserActivitiesBuilder>(
                UserActivitiesBuilderType.UserOnly.ToString(),
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IUserActivitiesBuilder, UserCommunityActivitiesBuilder>(
                UserActivitiesBuilderType.UserCommunity.ToString(),
                new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));

            container.RegisterType<IEvaluateItemFinder, EvaluateItemFinder>(
                new InjectionConstructor(new ResolvedParameter<Cinema>()));

            container.RegisterType<IActivitiesEntityIdsExtractor, ActivitiesUserIdsExtractor>
                (ActivitiesEntityType.User.ToString());

            container.RegisterType<IActivitiesEntityIdsExtractor, ActivitiesMovieIdsExtractor>
                (ActivitiesEntityType.Movie.ToString());

            container.RegisterType<IActivitiesBulkLoader, ActivitiesUsersBulkLoader>
                (ActivityEntityType.User.ToString());

            container.RegisterType<IActivitiesBulkLoader, ActivitiesMoviesBulkLoader>
               (ActivityEntityType.Movie.ToString());

            var builderParameters = new object[]
            {
                new ResolvedParameter<NLog.ILogger>(),
                new ResolvedParameter<ActivityData>(),
                new ResolvedParameter<ICollection<IActivitiesBulkLoader>>()
            };

            container.RegisterType<IActivityResponseBuilder, CommentOnNewsResponseBuilder>(
                ActivityModelType.CommentOnNews.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, LikeOnNewsResponseBuilder>(
                ActivityModelType.LikeOnNews.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, CommentOnMovieResponseBuilder>(
                ActivityModelType.CommentOnMovie.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, CommentOnCategoryNoteResponseBuilder>(
                ActivityModelType.CommentOnCategoryNote.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, CommentOnRoleNoteResponseBuilder>(
                ActivityModelType.CommentOnRoleNote.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, ReactionOnCommentCategoryNoteResponseBuilder>(
                ActivityModelType.ReactionOnCommentCategoryNote.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, ReactionOnCommentMovieResponseBuilder>(
                ActivityModelType.ReactionOnCommentMovie.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, ReactionOnCommentRoleNoteResponseBuilder>(
                ActivityModelType.ReactionOnCommentRoleNote.ToString(), 
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, LikeOnMovieResponseBuilder>(
                ActivityModelType.LikeOnMovie.ToString(), 
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, LikeOnCategoryNoteResponseBuilder>(
                ActivityModelType.LikeOnCategoryNote.ToString(), 
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, LikeOnRoleNoteResponseBuilder>(
                ActivityModelType.LikeOnRoleNote.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, NoteOnMovieCategoryResponseBuilder>(
                ActivityModelType.NoteOnMovieCategory.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, NoteOnMovieRoleResponseBuilder>(
                ActivityModelType.NoteOnMovieRole.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, AddAsMovieToWatchResponseBuilder>(
                ActivityModelType.AddAsMovieToWatch.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, AddAsFavoriteMovieResponseBuilder>(
                ActivityModelType.AddAsFavoriteMovie.ToString(),
                new InjectionConstructor(builderParameters));

            container.RegisterType<IActivityResponseBuilder, AddAsMovieAreadyWatchedResponseBuilder>(
                ActivityModelType.AddAsMovieAreadyWatched.ToString(),
                new InjectionConstructor(builderParameters));

            // One InjectionConstructor serves one registration only (Unity binds it to the type it is
            // first registered with), so each registration below builds its own from these parameters.
            var movieConversationUpdaterParameters = new object[] { new ResolvedParameter<UserConversations>() };

            container.RegisterType<ICommentOnNewsActivityUpdater, CommentOnNewsActivityUpdater>
                (new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<ICommentOnMovieActivityUpdater, CommentOnMovieActivityUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<ICommentOnCategoryNoteUpdater, CommentOnCategoryNoteUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IReactionOnCommentCategoryUpdater, ReactionOnCommentCategoryUpdater>(
               new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<ICommentOnRoleNoteUpdater, CommentOnRoleNoteUpdater>(
               new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IReactionOnCommentRoleNoteUpdater, ReactionOnCommentRoleNoteUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IReactionOnCommentMovieUpdater, ReactionOnCommentMovieUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<ILikeOnNewsActivityUpdater, LikeOnNewsActivityUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<ILikeOnMovieActivityUpdater, LikeOnMovieActivityUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<ILikeOnCategoryNoteActivityUpdater, LikeOnCategoryNoteUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<ILikeOnRoleNoteActivityUpdater, LikeOnRoleNoteActivityUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<INoteOnMovieCategoryActivityUpdater, NoteOnMovieCategoryUpdater>(
                new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<INoteOnMovieRoleUpdater, NoteOnMovieRoleUpdater>(
               new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IAddMovieActivityUpdater, AddAsFavoriteMovieActivityUpdater>
                (ElementLikedMovieType.AlreadySeenAndMyFavorite.ToString(), new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IAddMovieActivityUpdater, AddAsMovieAreadyWatchedActivityUpdater>
                (ElementLikedMovieType.AreadySeen.ToString(), new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IAddMovieActivityUpdater, AddAsMovieAreadyWatchedActivityUpdater>
                (ElementLikedMovieType.AlreadySeenAndLiked.ToString(), new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IAddMovieActivityUpdater, AddAsMovieAreadyWatchedActivityUpdater>
                (ElementLikedMovieType.AlreadySeenAndLoved.ToString(), new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IAddMovieActivityUpdater, AddAsMovieToWatchActivityUpdater>
                (ElementLikedMovieType.MustToSee.ToString(), new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IActivityFactory, ActivityFactory>();

            container.RegisterType<IMovieLikedAdderProvider, MovieLikedAdderProvider>(new InjectionConstructor(movieConversationUpdaterParameters));

            container.RegisterType<IMovieLikedUpdater, MovieLikedUpdater>
                (new InjectionConstructor(new ResolvedParameter<UserConversations>()));

            container.RegisterType<IItemLikedFinder, RoleLikedFinder>
                (ItemLikedFinderType.IdentifierRoleLiked.ToString(), new InjectionConstructor(new ResolvedParameter<string>()));
            container.RegisterType<IItemLikedFinder, RoleLikedFinder>(
                ItemLikedFinderType.UserRoleLiked.ToString(),
                new InjectionConstructor(new ResolvedParameter<UserConversations>()));

            container.RegisterType<IItemLikedFinder, MovieItemLikedFinder>(
                ItemLikedFinderType.IdentifierMovieItem.ToString(),
               new InjectionConstructor(new ResolvedParameter<string>()));
            container.RegisterType<IItemLikedFinder, MovieItemLikedFinder>(
               ItemLikedFinderType.UserMovieItem.ToString(),
               new InjectionConstructor(new ResolvedParameter<UserConversations>()));

            container.RegisterType<IMovieItemLikedFactory, MovieItemLikedFactory>();

            container.RegisterType<IRoleLikedFactory, RoleLikedFactory>();

            container.RegisterType<IEvaluateItemFactory, EvaluateItemFactory>();

            container.RegisterType<IMovieLikedFactory, MovieLikedFactory>();

            container.RegisterType<ILocalCommentProvider, LocalCommentProvider>(
                new InjectionConstructor(new ResolvedParameter<ICommentables>()));

            container.RegisterType<ICommentFactory, CommentFactory>();

            container.RegisterType<ILikeFactory, LikeFactory>();

            container.RegisterType<IElementLikeBuilder, ElementLikeBuilder>();

            container.RegisterType<IElementCommentBuilder, ElementCommentBuilder>();

            container.RegisterType<IMovieElementNoter, MovieActorNoter>(MovieElementNoterType.Actor.ToString(), 
                new InjectionConstructor(new ResolvedParameter<string>(), new ResolvedParameter<string>()));
            container.RegisterType<IMovieElementNoter, MovieCategoryNoter>(MovieElementNoterType.Category.ToString(),
                new InjectionConstructor(new ResolvedParameter<string>(), new ResolvedParameter<string>()));

            container.RegisterType<INewsUpdater, NewsUpdater>();

            container.RegisterType<IEntityCommentHandler, NewsCommentHandler>(
                EntityCommentHandlerType.News.ToString());
            container.RegisterType<IEntityCommentHandler, MovieCommentHandler>(
                EntityCommentHandlerType.Movie.ToString());
            container.RegisterType<IEntityCommentHandler, PersonCommentHandler>(
                EntityCommentHandlerType.Person.ToString());
            container.RegisterType<IEntityCommentHandler, SeriesCommentHandler>(
                EntityCommentHandlerType.Series.ToString());

            container.RegisterType<IEntityLiker, NewsLiker>(
                EntityLikerType.News.ToString());
            container.RegisterType<IEntityLiker, MovieLiker>(
                EntityLikerType.Movie.ToString());
            container.RegisterType<IEntityLiker, PersonLiker>(
                EntityLikerType.Person.ToString());
            container.RegisterType<IEntityLiker, SeriesLiker>(
                EntityLikerType.Series.ToString());

            container.RegisterType<IMoviesProvider, MoviesProvider>();

            container.RegisterType<IValidator, EmailValidator>(ValidatorType.Email.ToString());
            container.RegisterType<IValidator, PhoneNumberValidator>(ValidatorType.PhoneNumber.ToString());

            container.RegisterType<IUserInvitationsManager, UserInvitationsManager>();

            container.RegisterType<IUserUpdater, UserUpdater>();

            container.RegisterType<IMoviesScheduledProvider, MoviesAlwaysProjectedProvider>
                (MoviesScheduledProviderType.AlwaysProjected.ToString());
            container.RegisterType<IMoviesScheduledProvider, MoviesThisWeekProvider>
                (MoviesScheduledProviderType.ThisWeek.ToString());

            container.RegisterType<IUserProvider, UserProvider>();

            container.RegisterType<IPertinenceUserForMovie, PertinenceUserForMovie>();

            container.RegisterType<ILevelItemSearchableClassifier, LevelItemSearchableClassifier>();

            container.RegisterType<IPersonProfilPhotoPropagerFactory, PersonProfilPhotoPropagerFactory>();

            container.RegisterType<IAwardClassification, AwardClassification>(new ContainerControlledLifetimeManager());

            #endregion

            container.RegisterType<ISearcherFactory, GlobalSearcherFactory>
                (SearcherType.Global.ToString());
            container.RegisterType<ISearcherFactory, MoviesSearcherFactory>
                (SearcherType.Movie.ToString());
            container.RegisterType<ISearcherFactory, PersonsSearcherFactory>
                (SearcherType.Person.ToString());
        }

        private static readonly Lazy<IUnityContainer> Container =
           new Lazy<IUnityContainer>(() =>
           {
               var container = new Unity.UnityContainer();
               RegisterTypes(container);
               return container;
           }
           );
    }
}

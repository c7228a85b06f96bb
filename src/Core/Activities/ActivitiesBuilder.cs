/*
 * Turns a list of activity records into response objects. All user ids and movie ids are extracted
 * and bulk-loaded up front. A per-type builder is then resolved from the Unity container for each
 * activity, and it reads those preloaded entities. ActivitiesTypesProvider groups the activity
 * types that count as movie comments.
 */
using System;
using System.Collections.Generic;
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Builders;
using Common.Core.Activities.Extractors;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Providers.Users;
using Evrifen.Service.Utilities;
using NLog;
using Unity;
using Unity.Resolution;

namespace Common.Core.Activities
{
    /// <summary>
    /// Base for activity builders; subclasses call GetLocalActivityDatas after construction, since
    /// both constructors resolve UserProvider through the parameterless one.
    /// </summary>
    public abstract class ActivitiesBuilder
    {
        protected readonly ILogger Logger;

        protected readonly IUserProvider UserProvider;

        /// <summary>
        /// Private so every subclass goes through the logger constructor, which chains here first
        /// and so always gets a resolved UserProvider.
        /// </summary>
        private ActivitiesBuilder()
        {
            UserProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
        }

        /// <summary>
        /// Logger is stored as given and later passed to every resolved response builder, so a null
        /// here reaches those builders as null.
        /// </summary>
        protected ActivitiesBuilder(ILogger logger): this()
        {
            Logger = logger;
        }        

        /// <summary>
        /// Loads every referenced user and movie in one query per entity kind, then builds one
        /// response per activity. Activities whose builder returns null are dropped, so the result
        /// can be shorter than the input. Throws on a null list; an empty list still runs both bulk
        /// loads and returns an empty list.
        /// </summary>
        protected List<ActivityResponse> GetLocalActivityDatas(List<ActivityData> activities)
        {
            if(activities == null)
                throw new ArgumentNullException(nameof(activities));
            
            var responses = new List<ActivityResponse>();

            var container = UnityContainerCommon.GetContainer();

            // Extractors and bulk loaders are resolved by the ToString name of the entity enum
            // value, so registrations must use those same names.
            var usersIds = container.Resolve<IActivitiesEntityIdsExtractor>(ActivitiesEntityType.User.ToString()).GetUserIds(activities);
            var usersBulkLoader = container.Resolve<IActivitiesBulkLoader>(ActivityEntityType.User.ToString()).Load(usersIds);

            // The same GetUserIds call is used here, but on the extractor registered under the
            // Movie name, which returns the movie ids.
            var moviesIds = container.Resolve<IActivitiesEntityIdsExtractor>(ActivitiesEntityType.Movie.ToString()).GetUserIds(activities);
            var moviesBulkLoader = container.Resolve<IActivitiesBulkLoader>(ActivityEntityType.Movie.ToString()).Load(moviesIds);
            
            // Both loaders are already loaded; builders receive this shared list and look up
            // entities in memory instead of querying per activity.
            var bulkLoaders = new List<IActivitiesBulkLoader> { moviesBulkLoader, usersBulkLoader };
            
            foreach (var item in activities)
            {
                // The builder is chosen by the activity Type name, and its constructor parameters
                // named logger, activity and loaders are overridden with these values.
                var response = container.Resolve<IActivityResponseBuilder>(item.Type.ToString(), new ParameterOverride("logger", Logger), new ParameterOverride("activity", item), new ParameterOverride("loaders", bulkLoaders)).CreateActivityResponse();
                if (response != null) responses.Add(response);
            }            

            return responses;
        }
    }

    /// <summary>
    /// Each method returns a fresh list, so callers may change it without affecting other callers.
    /// </summary>
    public static class ActivitiesTypesProvider
    {
        public static List<ActivityModelType> GetMovieDirectCommentTypes()
        {
            return new List<ActivityModelType>
            {
                ActivityModelType.CommentOnMovie
            };                
        }

        /// <summary>
        /// Covers direct comments on movies, category notes and role notes, plus reactions to each
        /// of those three comment kinds.
        /// </summary>
        public static List<ActivityModelType> GetAllMovieCommentTypes()
        {
            return new List<ActivityModelType>
            {
                ActivityModelType.CommentOnCategoryNote,
                ActivityModelType.CommentOnMovie,
                ActivityModelType.CommentOnRoleNote,
                ActivityModelType.ReactionOnCommentCategoryNote,
                ActivityModelType.ReactionOnCommentMovie,
                ActivityModelType.ReactionOnCommentRoleNote
            };
        }
    }
}

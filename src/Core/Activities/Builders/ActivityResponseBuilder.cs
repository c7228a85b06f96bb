/*
 * Defines the shared base for builders that turn one stored activity record into a response
 * object. The private constructor pulls the movie reducer, user reducer and response factory from
 * the shared Unity container. The protected constructor chains to it, then stores the logger, the
 * activity and the bulk loaders given by the caller. Subclasses override CreateActivityResponse.
 * They call CheckArgumentNullException first, then fetch the movie and user loaders through the
 * helpers, which throw when a loader of the needed type is absent.
 */
using System;
using System.Collections.Generic;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Core.Activities.Reducers;
using Common.Datas.CollectionFactories.Activities;
using Common.Containers;
using NLog;
using Unity;
using System.Linq;

namespace Common.Core.Activities.Builders
{
    public abstract class ActivityResponseBuilder : IActivityResponseBuilder
    {
        #region Implementation of IActivityResponseBuilder
        /// <summary>
        /// These fields are readonly, so only the two constructors below can set them. The reducers
        /// and factory come from the container, and the remaining fields come from the caller.
        /// </summary>
        protected readonly ActivityData ActivityData;
        protected readonly ICollection<IActivitiesBulkLoader> ActivitiesBulkLoaders;
        protected readonly IActivityResponseFactory ActivityResponseFactory;
        protected readonly ILogger Logger;
        protected readonly IMovieDataReducer MovieDataReducer;
        protected readonly IUserDataReducer UserDataReducer;
        public abstract ActivityResponse CreateActivityResponse();

        #endregion

        #region constructors

        /// <summary>
        /// Private, so it only runs through the this() chain. That makes the container-resolved
        /// services available no matter which subclass is built.
        /// </summary>
        private ActivityResponseBuilder()
        {
            var cont = UnityContainerCommon.GetContainer();
            MovieDataReducer = cont.Resolve<IMovieDataReducer> ();
            UserDataReducer = cont.Resolve<IUserDataReducer>();
            ActivityResponseFactory = cont.Resolve<IActivityResponseFactory>();
        }

        /// <summary>
        /// Because of this(), the container resolutions run before the caller-supplied values are
        /// assigned. A null logger, activity or loader collection is stored as is and is only
        /// caught later by CheckArgumentNullException.
        /// </summary>
        protected ActivityResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders):this()
        {
            Logger = logger;
            ActivityData = activity;
            ActivitiesBulkLoaders = loaders;
        }

        #endregion

        #region helpers

        /// <summary>
        /// Subclasses call this before touching ActivityData or ActivitiesBulkLoaders, so a null
        /// there fails fast instead of failing inside a cast or a LINQ query.
        /// </summary>
        protected void CheckArgumentNullException()
        {
            if (ActivityData == null)
                throw new ArgumentNullException("ActivityData");

            if (ActivitiesBulkLoaders == null)
                throw new ArgumentNullException("ActivitiesBulkLoaders");
        }

        protected IActivitiesBulkLoader GetMovieLoader()
        {
            // SingleOrDefault expects at most one movie loader. With two matching loaders, LINQ
            // throws InvalidOperationException before the null check is reached.
            var movieLoader = ActivitiesBulkLoaders.SingleOrDefault(a => a.Type == ActivityEntityType.Movie);
            if (movieLoader == null)
                throw new ArgumentNullException($"The {ActivityEntityType.Movie}'s bulk  must be provided.");
            return movieLoader;
        }
        protected IActivitiesBulkLoader GetUserLoader()
        {
            // FirstOrDefault, unlike the movie lookup, quietly takes the first of several user
            // loaders instead of throwing.
            var userLoader = ActivitiesBulkLoaders.FirstOrDefault(a => a.Type == ActivityEntityType.User);
            if (userLoader == null)
                throw new ArgumentNullException($"The {ActivityEntityType.User}'s bulk  must be provided.");
            return userLoader;
        }

        #endregion

    }
}

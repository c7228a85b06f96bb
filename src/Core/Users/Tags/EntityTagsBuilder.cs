/*
 * Abstract base that gives tag builders a user provider, a tags provider, a sample formatter and a
 * validator, all resolved from the shared Unity container. The logger constructor first runs the
 * private one for the container lookups. It then stores the logger and resolves the validator with
 * that same logger injected.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Providers.Tags;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Users.Tags
{
    public abstract class EntityTagsBuilder
    {
        protected readonly IUserProvider UserProvider;
        protected readonly ITagsProvider TagsProvider;
        protected readonly IUserTagsValidator Validator;
        protected readonly ITagSamplesFormator TagSamplesFormator;
        protected readonly NLog.ILogger Logger;

        /// <summary>
        /// Private, so every subclass has to pass a logger through the protected constructor.
        /// </summary>
        private EntityTagsBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            UserProvider = container.Resolve<IUserProvider>();
            TagsProvider = container.Resolve<ITagsProvider>();
            TagSamplesFormator = container.Resolve<ITagSamplesFormator>();
        }

        protected EntityTagsBuilder (NLog.ILogger logger) : this()
        {
            Logger = logger;
            // The override fills the validator constructor's parameter named "logger", so
            // validator warnings go to the subclass's logger.
            Validator = UnityContainerCommon.GetContainer().Resolve<IUserTagsValidator>(
                new Unity.Resolution.ParameterOverride("logger", logger));
        }

        /// <summary>
        /// Returns the lowercased names of non-null liked tags. It dereferences TagsLikedForMovies
        /// and Elements directly, so both must be non-null; Validate returns true only in that
        /// case.
        /// </summary>
        protected List<string> GetTagNames(UserConversations user)
        {
            return user
                .TagsLikedForMovies
                .Elements
                .Where(a => a != null)
                .Select(a => a.Name.ToLower()).ToList();
        }
    }
}

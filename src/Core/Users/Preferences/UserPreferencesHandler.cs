/*
 * Records a category preference of a given strength on a stored user. It loads the user by
 * identifier, lets a preference builder chosen by type change the user object, then saves the
 * user. The builder is fixed at construction, so one handler instance serves a single preference
 * type.
 */
using System;
using Common.Containers;
using Common.Core.Users.Preferences.Categories;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Preferences
{
    public class UserPreferencesHandler : IUserPreferencesHandler
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IUserPreferenceBuilder _preferenceBuilder;
        
        public UserPreferencesHandler(PreferenceType type)
        {           
            _userProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
            _userUpdater = UnityContainerCommon.GetContainer().Resolve<IUserUpdater>();
            // The builder is looked up as a named container registration whose name is the text of
            // the enum value passed in.
            _preferenceBuilder = UnityContainerCommon.GetContainer().Resolve<IUserPreferenceBuilder>(type.ToString());
        }

        public void AddCategory(string userid, string categoryLabel, int degree)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            if (categoryLabel.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(categoryLabel));
            }

            // Only zero is rejected; negative degrees pass through to the builder unchanged.
            if (degree == 0)
            {
                throw new ArgumentException($"{nameof(degree)} cannot be 0");
            }

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
            {
                throw new UserNotExistException(userid);
            }

            // Build changes the loaded user in memory only; nothing is stored until UpdateUser
            // below runs.
            _preferenceBuilder.Build(user, categoryLabel, degree);

            _userUpdater.UpdateUser(user);
        }
    }
}

/*
 * Creates the base ActivityResponse from an activity's Id, UserId and Date.
 */
namespace Common.Core.Activities.Models
{
    using Datas.CollectionFactories.Activities;

    public class ActivityResponseFactory : IActivityResponseFactory
    {
        #region Public Methods and Operators

        /// <summary>
        /// Type is left at its default here, because each response subclass sets it in its own
        /// constructor.
        /// </summary>
        public ActivityResponse Create(ActivityData activity)
        {
            return new ActivityResponse
                   {
                       Id = activity.Id,
                       UserId = activity.UserId,
                       Date = activity.Date
                   };
        }

        #endregion
    }
}

/*
 * Signals that an activity id was not found for a user; the message names both.
 */
using System;

namespace Common.Exceptions
{
    public class ActivityNotExistException : Exception
    {
        public ActivityNotExistException()
        {
        }
        /// <summary>
        /// Argument order is activity id first, then user id.
        /// </summary>
        public ActivityNotExistException(string activityId, string userid)
            : base($"Activity with id {activityId} for user {userid} doesn't exist")
        {
        }
    }
}

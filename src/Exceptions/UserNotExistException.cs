/*
 * Signals that no user exists for the given id, which the message includes.
 */
using System;

namespace Common.Exceptions
{
    public class UserNotExistException : Exception
    {
        public UserNotExistException()
        {
        }

        public UserNotExistException(string userId) : base($"User with id {userId} doesn't exist")
        {
        }
    }
}

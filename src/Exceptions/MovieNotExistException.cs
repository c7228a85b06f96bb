/*
 * Signals that no movie exists for the given id, which is put in the message.
 */
using System;

namespace Common.Exceptions
{
    public class MovieNotExistException : Exception
    {
        public MovieNotExistException()
        {
        }

        public MovieNotExistException(string userId) : base($"Movie with id {userId} doesn't exist")
        {
        }
    }
}

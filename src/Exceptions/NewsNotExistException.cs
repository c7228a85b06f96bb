/*
 * Signals that a news item is no longer available; the message includes its id.
 */
using System;

namespace Common.Exceptions
{
    public class NewsNotExistException : Exception
    {
        public NewsNotExistException()
        {
        }

        public NewsNotExistException(string newsId)
            : base($"News with id {newsId} does longer exist")
        {
        }
    }
}

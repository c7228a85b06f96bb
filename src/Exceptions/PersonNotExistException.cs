/*
 * Signals that no person matches the given link or id, which the message includes.
 */
using System;

namespace Common.Exceptions
{
    public class PersonNotExistException: Exception
    {
        public PersonNotExistException()
        {
        }

        public PersonNotExistException(string value) : base($"Person with link or id {value} doesn't exist")
        {
        }
    }
}

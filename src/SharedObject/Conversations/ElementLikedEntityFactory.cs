/*
 * Builds liked-element records for conversations. Each one gets a fresh Guid and the local
 * creation time, and any member left out of an overload keeps its default.
 */
using System;

namespace Common.SharedObject.Conversations
{
    public class ElementLikedEntityFactory : IElementLikedEntityFactory
    {
        public ElementLiked Create(string name, int degree, string image, string pattern)
        {
            return new ElementLiked
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Name = name,
                Degree = degree,
                Image = image,
                Pattern = pattern
            };
        }


        /// <summary>
        /// Image and Pattern are left at their defaults.
        /// </summary>
        public ElementLiked Create(string name, int degree)
        {
            return new ElementLiked
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Name = name,
                Degree = degree
            };
        }


        /// <summary>
        /// Degree, Image and Pattern are left at their defaults.
        /// </summary>
        public ElementLiked Create(string name)
        {
            return new ElementLiked
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Name = name
            };
        }
    }
}

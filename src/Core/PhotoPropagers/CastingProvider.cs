/*
 * Maps a CastingProviderType to the matching credit list of a movie, so callers can handle all
 * four kinds of credit through one call.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using System;
using System.Collections.Generic;

namespace Common.Core.PhotoPropagers
{
    public class CastingProvider : ICastingProvider
    {
        public IEnumerable<PersonBase> GetList(CastingProviderType type, Cinema movie)
        {
            if (movie == null)
                throw new ArgumentNullException("movie");

            switch (type)
            {
                case CastingProviderType.Actor:
                    return movie.Actors;

                case CastingProviderType.Producer:
                    return movie.Producers;

                case CastingProviderType.Writer:
                    return movie.Writers;

                case CastingProviderType.Director:
                    return movie.Directors;

                // Any value other than the four handled ones throws NotSupportedException, with
                // the value's name as the message.
                default:
                    throw new NotSupportedException(type.ToString());
            }
        }
    }
}

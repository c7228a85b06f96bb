/*
 * Movie-linked contract exposing a RoleLiked list, a link, an id and the IFilmBase movie.
 */
using System.Collections.Generic;
using Common.SharedObject.Conversations;

namespace Common.SharedObject.Cinemas
{
    public interface IMovieLinkable
    {
        List<RoleLiked> GetRoles();
        string GetLink();
        IFilmBase Movie { get; }
        string GetId();
    }
}

/*
 * Three sentence kinds: Movie 0, CinemaActor 1, Tag 2.
 */
namespace Common.ENews
{
    public enum UserNewsSentenceType
    {
        Movie = 0,
        CinemaActor,
        Tag
    }
}

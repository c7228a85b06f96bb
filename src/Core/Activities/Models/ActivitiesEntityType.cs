/*
 * Two-value enum, User 0 and Movie 1, with the same numbering as ActivityEntityType.
 */
namespace Common.Core.Activities.Models
{
    public enum ActivitiesEntityType
    {
        User = 0,
        Movie
    }
}

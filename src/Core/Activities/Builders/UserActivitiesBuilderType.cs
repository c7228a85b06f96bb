/*
 * Selector enum with two builder kinds: UserOnly is 0 and UserCommunity is 1.
 */
namespace Common.Core.Activities.Builders
{
    public enum UserActivitiesBuilderType
    {
        UserOnly = 0,
        UserCommunity
    }
}

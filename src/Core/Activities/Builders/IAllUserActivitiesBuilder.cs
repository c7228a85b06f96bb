/*
 * Contract returning a list of ActivityResponse items selected by a start and offset pair, with no
 * user parameter.
 */
using Common.Core.Activities.Models;
using System.Collections.Generic;

namespace Common.Core.Activities.Builders
{
    public interface IAllUserActivitiesBuilder
    {
        List<ActivityResponse> GetActivityResponses(int start, int offset);
    }
}

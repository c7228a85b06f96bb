using Common.Core.Activities.Models;
using System.Collections.Generic;

namespace Common.Core.Activities.Builders
{
    /// <summary>
    /// Liste des activités réalisées par un Utilisateur
    /// </summary>
    public interface IUserActivitiesBuilder
    {
        List<ActivityResponse> GetActivityDatas(string userid, int start, int offset);
    }
}

/*
 * Contract turning a sequence of ActivityData records into a sequence of user id strings.
 */
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Core.Activities.Extractors
{
	public interface IActivitiesEntityIdsExtractor
	{
		IEnumerable<string> GetUserIds(IEnumerable<ActivityData> data);
	}
}

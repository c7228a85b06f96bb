/*
 * Bulk loader for one ActivityEntityType: Load takes entity ids and returns the loader itself, so
 * calls chain into GetEntityItem or GetEntityItems.
 */
using Common.Core.Activities.Models;
using System.Collections.Generic;

namespace Common.Core.Activities.BulkLoaders
{
	public interface IActivitiesBulkLoader
	{
		ActivityEntityType Type { get; }
		IActivitiesBulkLoader Load(IEnumerable<string> entities);
		IActivityEntityItem GetEntityItem(string entityId);
		IEnumerable<IActivityEntityItem> GetEntityItems(IEnumerable<string> entities);
	}
}

/*
 * Entity kind reported by IActivitiesBulkLoader.Type: User is 0 and Movie is 1.
 */
namespace Common.Core.Activities.Models
{
	public enum ActivityEntityType
	{
		User = 0,
		Movie
	}
}

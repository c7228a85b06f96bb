/*
 * Finds an EvaluateItem by Guid, with separate lookups for category and role.
 */
using System;

namespace Common.SharedObject
{
	public interface IEvaluateItemFinder
    {
        EvaluateItem FindCategory(Guid evaluteId);
        EvaluateItem FindRole(Guid evaluteId);
    }
}

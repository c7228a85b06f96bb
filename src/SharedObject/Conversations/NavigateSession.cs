/*
 * Tracks queries by navigation level, where adding at a level discards that level and everything
 * deeper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class NavigateSession
	{
		public NavigateSession()
		{
			Items = new List<NavigateSessionItem>();
		}

		[DataMember]
		public List<NavigateSessionItem> Items { get; set; }

		public void Add(int level, string query)
		{
			// With levels 1, 2 and 3 stored, Add(2, q) keeps only level 1 and then appends the new
			// level 2.
			Clean(level - 1);
			Items.Add(new NavigateSessionItem { Level = level, Query = query });
		}

		public string GetQuery(int level)
		{
			NavigateSessionItem item = Items.FirstOrDefault(a => a.Level == level);
			if (item != null)
			{
				return item.Query;
			}
			return string.Empty;
		}

		/// <summary>
		/// With the default of -1, only items at level -1 or lower survive, which normally empties
		/// the list.
		/// </summary>
		public void Clean(int level = -1)
		{
			if (!Items.Any())
			{
				return;
			}
			Items = Items.Where(a => a.Level <= level).ToList();
		}
	}
}

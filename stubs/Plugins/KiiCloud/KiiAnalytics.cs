// Replacement of the Kii Cloud SDK and its server (a server that can't be had here), written from
// the game's callers. This is the analytics side: grouped counts of the saved objects.
using System;
using System.Collections.Generic;
using KiiCorp.Cloud.Core;

namespace KiiCorp.Cloud.Analytics
{
	public class ResultCondition
	{
		readonly List<KeyValuePair<string, string>> filters = new List<KeyValuePair<string, string>> ();

		public string GroupingKey { get; set; }

		public void AddFilter (string key, object value)
		{
			filters.Add (new KeyValuePair<string, string> (key, KiiCloudServer.Text (value)));
		}

		internal KeyValuePair<string, string>[] Filters ()
		{
			return filters.ToArray ();
		}
	}

	public static class KiiAnalytics
	{
		// There are no rule definitions here, so the rule id is only checked to be given.
		public static GroupedResult GetResult (string ruleId, ResultCondition condition)
		{
			if (string.IsNullOrEmpty (ruleId)) {
				throw new ArgumentException ("Rule id must not be empty", "ruleId");
			}
			if (condition == null || string.IsNullOrEmpty (condition.GroupingKey)) {
				throw new ArgumentException ("A condition with a grouping key is needed", "condition");
			}
			List<GroupedSnapShot> snapshots = new List<GroupedSnapShot> ();
			foreach (KeyValuePair<string, int> group in KiiCloudServer.Count (condition.GroupingKey, condition.Filters ())) {
				snapshots.Add (new GroupedSnapShot { Name = group.Key, Data = new SnapShotData (group.Value) });
			}
			return new GroupedResult { SnapShots = snapshots };
		}
	}

	public class GroupedResult
	{
		public IList<GroupedSnapShot> SnapShots { get; internal set; }
	}

	public class GroupedSnapShot
	{
		public string Name { get; internal set; }
		public SnapShotData Data { get; internal set; }
	}

	public class SnapShotData
	{
		readonly object[] values;

		internal SnapShotData (params object[] values)
		{
			this.values = values;
		}

		public int Length ()
		{
			return values.Length;
		}

		public object Get (int index)
		{
			return values [index];
		}

		public override string ToString ()
		{
			return "[" + string.Join (",", values) + "]";
		}
	}
}

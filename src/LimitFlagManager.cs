using System.Collections.Generic;

/// <summary>
/// Flags named by a pair of numbers rather than by a slot of FlagManager, so they take no room in
/// a chapter's flag table.
/// </summary>
public static class LimitFlagManager
{
	private static readonly Dictionary<KeyValuePair<long, long>, bool> flags = new Dictionary<KeyValuePair<long, long>, bool>();

	public static void SetFlag(long id, long subId, bool flag)
	{
		flags[new KeyValuePair<long, long>(id, subId)] = flag;
	}
}

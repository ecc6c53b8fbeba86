/*
 * Keeps one process-wide string table that is created on first use. Add inserts a key or
 * overwrites its value, so a repeated key keeps only the last value.
 */
using System.Collections.Generic;

namespace Calsato.Helpers
{
    public class EnvInfo
	{
		private static Dictionary<string, string> info;
		public EnvInfo()
		{
		}

		public static Dictionary<string, string> Items
		{
			get
			{
				if (info == null) { info = new Dictionary<string, string>(); }
				return info;
			}
		}

		public static void Add(string key, string value)
		{
			var items = Items;
			if (items.ContainsKey(key))
			{
				items[key] = value;
				return;
			}
			items.Add(key, value);
		}

	}

}

/*
 * Holds a process-wide dictionary of environment details, created on first use; Add inserts a key
 * or overwrites the value stored under it, so a repeated key keeps only its latest value.
 */
using System.Collections.Generic;
namespace CalraNor.Helpers
{
    public class EnvInfo
    {
        private static Dictionary<string, string> info = null;
        public static Dictionary<string, string> Items
        {
            get
            {
                if (info == null)
                {
                    info = new Dictionary<string, string>();
                }
                return info;
            }
        }
        public static void Add(string key, string value)
        {
            Dictionary<string, string> items = Items;
            if (items.ContainsKey(key))
            {
                items[key] = value;
            }
            else
            {
                items.Add(key, value);
            }
        }
    }
}

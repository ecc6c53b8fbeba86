/*
 * Base class for models that read and write one table through the inherited helper, where each
 * subclass passes its table to the constructor. A static registry, shared by every model type,
 * keeps an integer per type and property name; RegisterType creates entries and GetAutoTruncate
 * reads them. The Get overloads make a record current, either by key or as the first record.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Attributes;
using BELNOLIO.MRF.Adk;
using BELNOLIO.Utils;
using System;
using System.Collections.Generic;

namespace BELNOLIO.Adk.Models
{
    public class AdkModel : AdkHelper
    {
        public static Dictionary<Type, Dictionary<string, int>> AutoTruncates { get; set; } = new Dictionary<Type, Dictionary<string, int>>();

        /// <summary>
        /// To enable autotruncate, regigster first with RegisterType(this.GetType(), "property") before constructor
        /// </summary>
        public static void RegisterType(Type t, string property)
        {
            if (!AutoTruncates.TryGetValue(t, out Dictionary<string, int> typedata))
            {
                AutoTruncates.Add(t, new Dictionary<string, int>());
                typedata = AutoTruncates[t];
            }
            // A property registered twice keeps its current value; only a new property is added,
            // with 0.
            if (!typedata.TryGetValue(property, out int value))
            {
                typedata.Add(property, 0);
            }
        }

        public static int? GetAutoTruncate(Type t, string property)
        {
            if (!AutoTruncates.TryGetValue(t, out Dictionary<string, int> typedata))
            {
                return null;
            }
            if (!typedata.TryGetValue(property, out int value))
            {
                return null;
            }
            return value;
        }

        public AdkModel(AdkTables table) : base(table)
        {
        }

        public bool Get(string key)
        {
            if (!MatchOnKeyField(key))
            {
                return false;
            }

            return true;
        }

        public bool Get()
        {
            return AdkNavFirst();

        }
    }
}

/*
 * Turns enum values into display text taken from their DescriptionAttribute, and back again. When
 * a member has no attribute, the member name is used instead. GetDescription does the lookup for
 * one value. ToList and ToKeyValuePair apply it to every value of an enum type.
 * GetEnumValueFromDescription searches the enum's fields for a matching description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections;
using System.Reflection;

namespace CalraNor.Helpers
{
    public static class EnumHelper
    {
        public static String GetDescription(Enum value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            String description = value.ToString();
            // GetField returns null when ToString does not give a single member name, such as a
            // combined flags value or an undefined number; the ?. then leaves attributes null and
            // the ToString text is returned.
            FieldInfo fieldInfo = value.GetType().GetField(description);
            DescriptionAttribute[] attributes =
                (DescriptionAttribute[])fieldInfo?.GetCustomAttributes(
                    typeof(DescriptionAttribute),
                    false);

            if (attributes != null && attributes.Length > 0)
            {
                description = attributes[0].Description;
            }

            return description;
        }
        public static IList ToList(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            ArrayList list = new ArrayList();
            Array enumValues = Enum.GetValues(type);

            // Each item pairs the boxed enum value with its description, in the order
            // Enum.GetValues returns, which is sorted by underlying value.
            foreach (Enum value in enumValues)
            {
                list.Add(new KeyValuePair<Enum, string>(value, GetDescription(value)));
            }

            return list;
        }
        public static KeyValuePair<int, string>[] ToKeyValuePair(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
            Array enumValues = Enum.GetValues(type);
            foreach (Enum value in enumValues)
            {
                // For an int-based enum, GetHashCode gives the numeric value, so a member declared
                // as 3 gets key 3.
                list.Add(new KeyValuePair<int, string>(value.GetHashCode(), GetDescription(value)));
            }
            return list.ToArray();

        }
        public static T GetEnumValueFromDescription<T>(String description)
        {
            Type t = typeof(T);
            // Throws an ArgumentException with no message when T is not an enum type.
            if (!t.IsEnum) throw new ArgumentException();
            // The description match is exact and case-sensitive. SingleOrDefault throws
            // InvalidOperationException if two members share a description.
            var enumAtts = t.GetFields()
                            .SelectMany(f => f.GetCustomAttributes(typeof(DescriptionAttribute), false),
                                        (f, a) => new { Field = f, Att = a })
                            .Where(a => ((DescriptionAttribute)a.Att)
                            .Description == description).SingleOrDefault();
            // No match gives default(T), the zero value of the enum; otherwise GetRawConstantValue
            // yields the field's stored constant, unboxed to T.
            return enumAtts == null ? default(T) : (T)enumAtts.Field.GetRawConstantValue();
        }
    }
}

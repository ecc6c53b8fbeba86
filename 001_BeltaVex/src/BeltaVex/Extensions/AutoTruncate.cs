/*
 * Sets a string property on an ADK model by name through reflection, cutting the value to the
 * length in the property's AdminLengthAttribute when it has one.
 */
using System;
using System.Linq;
using System.Reflection;
using BELNOLIO.Adk.Models;

namespace BeltaVex.Extensions
{
    public static class AutoTruncate
    {
        /// <summary>
        /// Null or whitespace values leave the property untouched rather than clearing it.
        /// </summary>
        public static void AutoTruncNonEmpty(this AdkModel sourceObject, string name, string val)
        {
            if (string.IsNullOrWhiteSpace(val)) { return; }

            sourceObject.AutoTrunc2(name, val ?? string.Empty);
        }
        public static void AutoTrunc(this AdkModel sourceObject, string name, string val)
        {
            sourceObject.AutoTrunc2(name, val ?? string.Empty);
        }

        /// <summary>
        /// Any failure, such as an unknown name, a missing setter or a non-string property, is
        /// swallowed and leaves the object as it was.
        /// </summary>
        static void AutoTrunc2(this AdkModel sourceObject, string name, string val)
        {
            try
            {
                var pi = sourceObject.GetType().GetProperty(name);
                if (pi.GetSetMethod() == null) { throw new Exception(" name har ingen set metod"); }

                var lenAttr = pi.GetCustomAttributes(typeof(AdminLengthAttribute), true).FirstOrDefault();
                if (lenAttr == null)
                {
                    pi.SetValue(sourceObject, val, null);
                    return;//scenario inte förbestämt, returna direkt
                }

                // With MaximumLength 10, "ABCDEFGHIJKL" becomes "ABCDEFGHIJ"; shorter values pass
                // through whole.
                var trunc = val?.Substring(0, Math.Min(val.Length, ((AdminLengthAttribute)lenAttr).MaximumLength));
                if (trunc == null) { trunc = string.Empty; }

                pi.SetValue(sourceObject, trunc, null);
            }
            catch (Exception)
            {
            }
        }
    }
}

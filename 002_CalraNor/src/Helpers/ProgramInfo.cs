using System.Reflection;
using System.Runtime.InteropServices;

namespace CalraNor.Helpers
{
    public static class ProgramInfo
    {
        /// <summary>
        /// Value of the entry assembly's GuidAttribute as written; returns an empty string, not
        /// null, when it is missing.
        /// </summary>
        public static string AssemblyGuid
        {
            get
            {
                // Get all Guid attributes on the entry assembly
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
                // If there aren't any Guid attributes, return empty string
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return ((GuidAttribute)attributes[0]).Value;
                }
            }
        }
    }
}

using System.IO;
using System;
using System.Reflection;

namespace CalraNor.Helpers
{
    /// <summary>
    /// Every member reads the entry assembly, meaning the running executable and not this library.
    /// GetEntryAssembly is null when the process was started from unmanaged code, and each member
    /// then throws.
    /// </summary>
    public class AssemblyInfo
    {
        public AssemblyInfo() { }
        public static string Title
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != string.Empty)
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);
            }
        }
        public static string ExeDirectory
        {
            get
            {
                string path = Assembly.GetEntryAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(path);
                string pathdecoded = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(pathdecoded);
            }
        }
        /// <summary>
        /// The name comes from the CodeBase URI without unescaping, so a space in it stays as %20.
        /// </summary>
        public static string ExeName
        {
            get { return Path.GetFileName(Assembly.GetEntryAssembly().CodeBase); }
        }
        public static string Version
        {
            get { return Assembly.GetEntryAssembly().GetName().Version.ToString(); }
        }
        public static string Description
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return empty string
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    // If there is a Description attribute, return its value
                    return ((System.Reflection.AssemblyDescriptionAttribute)attributes[0]).Description;
                }
            }
        }
        public static string Product
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return empty string
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                else {
                    // If there is a Product attribute, return its value
                    return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
                }
            }
        }
        public static string Copyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return empty string
                if (attributes.Length == 0)
                    return string.Empty;

                // If there is a Copyright attribute, return its value
                return ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        public static string Company
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return empty string
                if (attributes.Length == 0)
                    return string.Empty;
                // If there is a Company attribute, return its value
                return ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
    }
}

using System;
using System.IO;
using System.Reflection;

namespace Calsato.Helpers
{
    class AssemblyInfo
	{
		public AssemblyInfo()
		{
		}

		public static string Title
		{
			get
			{
				object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (customAttributes.Length!=0)
				{
					AssemblyTitleAttribute assemblyTitleAttribute = (AssemblyTitleAttribute)customAttributes[0];
					if (assemblyTitleAttribute.Title != string.Empty)
					{
						return assemblyTitleAttribute.Title;
					}
				}
				return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public static string ExeDirectory
		{
			get
			{
				UriBuilder uriBuilder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
				return Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path));
			}
		}

		public static string ExeName
		{
			get
			{
				return Path.GetFileName(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public static string Version
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public static string Description
		{
			get
			{
				object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				string result;
				if (customAttributes.Length == 0)
				{
					result = string.Empty;
				}
				else
				{
					result = ((AssemblyDescriptionAttribute)customAttributes[0]).Description;
				}
				return result;
			}
		}

		public static string Product
		{
			get
			{
				object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				string result;
				if (customAttributes.Length == 0)
				{
					result = string.Empty;
				}
				else
				{
					result = ((AssemblyProductAttribute)customAttributes[0]).Product;
				}
				return result;
			}
		}

		public static string Copyright
		{
			get
            {
                var attrs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attrs.Length==0)
                {
                    return string.Empty;
                }
				return ((AssemblyCopyrightAttribute)attrs[0]).Copyright;
			}
		}

		public static string Company
		{
			get
			{
				var attrs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attrs.Length==0)
				{
					return string.Empty;
				}
				return ((AssemblyCompanyAttribute)attrs[0]).Company;
			}
		}
	}

}

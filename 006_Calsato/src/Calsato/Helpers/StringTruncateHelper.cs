/*
 * Cuts a string to at most maxLength characters. Null, empty and shorter strings come back
 * unchanged.
 */
namespace Calsato.Helpers
{
    public static class StringTruncateHelper
	{
		public static string Truncate(this string value, int maxLength)
		{
			if ((!string.IsNullOrEmpty(value)) && value.Length > maxLength)
			{
				return value.Substring(0, maxLength);
			}
			return value;
		}
	}
}

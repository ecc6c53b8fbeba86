/*
 * Changes a string's case, first replacing null with the given default (empty unless passed),
 * using the current culture.
 */
namespace BeltaVex.Extensions
{
    public static class BELNOLIOStringHelperExtension
    {
        public static string ToUpperNull(this string str, string def = "")
        {
            return (str ?? def).ToUpper();
        }

        public static string ToLowerNull(this string str, string def = "")
        {
            return (str ?? def).ToLower();
        }
    }
}

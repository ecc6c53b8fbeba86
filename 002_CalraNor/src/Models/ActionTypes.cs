/*
 * Built-in action codes: Unknown (-1) when no switch matched, and Standard (0).
 */
namespace CalraNor.Models
{
    public class ActionTypes
    {
        public const int Unknown = -1;
        public const int Standard = 0;
    }
}

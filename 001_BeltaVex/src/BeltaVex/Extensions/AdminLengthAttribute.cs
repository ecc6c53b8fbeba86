using System;

namespace BeltaVex.Extensions
{
    /// <summary>
    /// Largest length of a text field in the company database; AutoTruncate cuts values to it.
    /// </summary>
    public class AdminLengthAttribute : Attribute
    {
        public AdminLengthAttribute(int maximumLength)
        {
            MaximumLength = maximumLength;
        }

        public int MaximumLength { get; }
    }
}

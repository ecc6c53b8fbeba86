/*
 * Rounds a double to two decimals; Math.Round's default sends midpoints to even, so 2.125 becomes
 * 2.12.
 */
using System;
namespace BeltaVex.Extensions
{
    public static class AdkRoundingHelper
    {
        public static double RoundForCurrency(this double value)
        {
            return Math.Round(value, 2);
        }
        
    }
}

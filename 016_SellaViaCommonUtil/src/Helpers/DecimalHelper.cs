using System;

namespace SellaVia.Common.Util.Helpers
{
    public static class DecimalHelper
    {
        /// <summary>
        /// Cuts (does not round) the value to n decimals.
        /// </summary>
        public static decimal CutDecimalWithN(decimal value, int n)
        {
            decimal factor = (decimal)Math.Pow(10, n);
            return Math.Truncate(value * factor) / factor;
        }

        /// <summary>
        /// Number of digits after the decimal point of a number written as text.
        /// </summary>
        public static int DecimalLength(this string value)
        {
            if (string.IsNullOrEmpty(value)) return 0;
            int dot = value.Trim().IndexOf('.');
            return dot < 0 ? 0 : value.Trim().Length - dot - 1;
        }
    }
}

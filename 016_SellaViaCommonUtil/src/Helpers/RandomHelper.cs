/*
 * Builds random strings from the 62 letters and digits, drawing from one shared Random.
 */
using System;
using System.Text;

namespace SellaVia.Common.Util.Helpers
{
    public static class RandomHelper
    {
        private const string Chars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private static readonly Random Rand = new Random();

        /// <summary>
        /// Random letters and digits of the given length.
        /// </summary>
        public static string GetRandomString(int length)
        {
            StringBuilder sb = new StringBuilder();
            // A Random instance must not be used by several threads at once, hence the lock; a
            // zero or negative length gives "".
            lock (Rand)
            {
                for (int i = 0; i < length; i++) sb.Append(Chars[Rand.Next(Chars.Length)]);
            }
            return sb.ToString();
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace SellaVia.Common.Util.ExtendMethod
{
    public static class ListExtend
    {
        /// <summary>
        /// The values without repeats, in first-seen order.
        /// </summary>
        public static List<T> GetUniqueValue<T>(this List<T> list)
        {
            return list.Distinct().ToList();
        }
    }
}

/*
 * Static code-to-text lookup, empty until _SysTableCacheHelper refills it from rt_InfoEntityType.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class InfoEntityType
    {
        public InfoEntityType() { }

        public static Dictionary<int, string> infoEntityType= new Dictionary<int, string>();

    }
}

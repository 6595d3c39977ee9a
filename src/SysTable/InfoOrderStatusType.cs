/*
 * Static code-to-text lookup that stays empty until _SysTableCacheHelper refills it from
 * rt_InfoOrderStatusType.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class InfoOrderStatusType
    {
        public InfoOrderStatusType() { }

        public static Dictionary<int, string> infoOrderStatusType= new Dictionary<int, string>();

    }
}

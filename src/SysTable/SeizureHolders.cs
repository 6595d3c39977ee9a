/*
 * Static lookup from HolderID to HolderDesc, filled by _SysTableCacheHelper from
 * rt_SeizureHolders.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class SeizureHolders
    {
        public SeizureHolders() { }

        public static Dictionary<int, string> seizureHolders= new Dictionary<int, string>();

    }
}

/*
 * Static lookup from InformationSourceID to InformationSourceName, filled by _SysTableCacheHelper
 * from rt_InformationSource.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class InformationSource
    {
        public InformationSource() { }

        public static Dictionary<int, string> informationSource= new Dictionary<int, string>();

    }
}

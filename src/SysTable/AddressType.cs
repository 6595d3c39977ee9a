/*
 * Static code-to-text lookup, empty until _SysTableCacheHelper fills it from rt_AddressType.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class AddressType
    {
        public AddressType() { }

        public static Dictionary<int, string> addressType= new Dictionary<int, string>();

    }
}

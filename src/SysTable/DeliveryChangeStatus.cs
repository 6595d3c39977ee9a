/*
 * Static code-to-text lookup that stays empty until _SysTableCacheHelper refills it from
 * rt_DeliveryChangeStatus.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class DeliveryChangeStatus
    {
        public DeliveryChangeStatus() { }

        public static Dictionary<int, string> deliveryChangeStatus= new Dictionary<int, string>();

    }
}

/*
 * Static code-to-text lookup that stays empty until _SysTableCacheHelper refills it from
 * rt_FinancialDebtComponentType.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class FinancialDebtComponentType
    {
        public FinancialDebtComponentType() { }

        public static Dictionary<int, string> financialDebtComponentType= new Dictionary<int, string>();

    }
}

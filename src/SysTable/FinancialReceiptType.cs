/*
 * Static code-to-text lookup that stays empty until _SysTableCacheHelper refills it from
 * rt_FinancialReceiptType.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class FinancialReceiptType
    {
        public FinancialReceiptType() { }

        public static Dictionary<int, string> financialReceiptType= new Dictionary<int, string>();

    }
}

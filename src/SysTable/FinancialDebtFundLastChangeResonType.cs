/*
 * Static code-to-text lookup that stays empty until _SysTableCacheHelper replaces it with the rows
 * of rt_FinancialDebtFundLastChangeResonType plus key 0.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class FinancialDebtFundLastChangeResonType
    {
        public FinancialDebtFundLastChangeResonType() { }

        public static Dictionary<int, string> financialDebtFundLastChangeResonType= new Dictionary<int, string>();

    }
}

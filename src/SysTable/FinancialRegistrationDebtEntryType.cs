/*
 * Static code-to-text lookup that stays empty until _SysTableCacheHelper replaces it with the rows
 * of rt_FinancialRegistrationDebtEntryType plus key 0.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class FinancialRegistrationDebtEntryType
    {
        public FinancialRegistrationDebtEntryType() { }

        public static Dictionary<int, string> financialRegistrationDebtEntryType= new Dictionary<int, string>();

    }
}

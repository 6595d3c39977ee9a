/*
 * Keeps one static map from int code to text, empty until something fills it.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class FinancialDebtFundType
    {
        public FinancialDebtFundType() { }

        public static Dictionary<int, string> financialDebtFundType = new Dictionary<int, string>();

    }
}

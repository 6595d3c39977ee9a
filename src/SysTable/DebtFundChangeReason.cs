/*
 * Keeps one static map from int code to text, empty until something fills it.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class DebtFundChangeReason
    {
        public DebtFundChangeReason() { }

        public static Dictionary<int, string> debtFundChangeReason = new Dictionary<int, string>();

    }
}

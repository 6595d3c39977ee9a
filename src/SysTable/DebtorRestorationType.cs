/*
 * Maps the two debtor restoration codes, 1 and 2, to display labels in a static dictionary.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class DebtorRestorationType
    {
        public DebtorRestorationType() { }
        public static Dictionary<int, string> debtorRestorationType = new Dictionary<int, string> {
		{1,"כלל הקרנות שהנשוא היה פעיל בהן"},
		{2,"קרן חדשה"}
		};
    }
}

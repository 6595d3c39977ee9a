/*
 * Maps debtor close reason codes 1 to 8 and 99 to labels; the label for 6 ends in a tab, so exact
 * string matches must include it.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class DebtorCloseReason
    {
        public DebtorCloseReason() { }
        public static Dictionary<int, string> debtorCloseReason = new Dictionary<int, string> {
		{1,"בקשת זוכה"},
		{2,"החלטת רשם"},
		{3,"איפוס חוב"},
		{4,"הוראת שעה"},
		{5,"החלטת בימ\"ש"},
		{6,"אחר\t"},
		{7,"ויתור על החוב"},
		{8,"תשלום צד ג'"},
		{99,"לא ידוע - מהסבה"}
		};
    }
}

/*
 * Maps execution proceeding activity states 1 to 7 to labels; the label for state 5 ends with a
 * tab character.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class ExecutionProceedingActivityState
    {
        public ExecutionProceedingActivityState() { }
        public static Dictionary<int, string> executionProceedingActivityState = new Dictionary<int, string> {
		{1,"פעיל"},
		{2,"מעוכב"},
		{3,"מבוטל"},
		{4,"זמני"},
		{5,"פג תוקף\t"},
		{6,"טרם נחתם"},
		{7,"טרם שולם"}
		};
    }
}

/*
 * Maps proceeding event codes 1 to 3 to labels, each of which ends with a tab character.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class ExecutionProceedingEventType
    {
        public ExecutionProceedingEventType() { }
        public static Dictionary<int, string> executionProceedingEventType = new Dictionary<int, string> {
		{1,"עיכוב\t"},
		{2,"חידוש\t"},
		{3,"ביטול\t"}
		};
    }
}

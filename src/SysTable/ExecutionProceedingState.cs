/*
 * Static code-to-text lookup that stays empty until _SysTableCacheHelper refills it from
 * rt_ExecutionProceedingState.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class ExecutionProceedingState
    {
        public ExecutionProceedingState() { }

        public static Dictionary<int, string> executionProceedingState= new Dictionary<int, string>();

    }
}

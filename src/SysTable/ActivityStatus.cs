/*
 * Maps activity codes -1, 0 and 1 to display labels in a static dictionary shared by all callers.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class ActivityStatus
    {
        public ActivityStatus() { }
        public static Dictionary<int, string> activityStatus = new Dictionary<int, string> {
		{-1,"לא רלוונטי"},
		{0,"לא פעיל"},
		{1,"פעיל"}
		};
    }
}

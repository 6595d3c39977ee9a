/*
 * Maps event scope levels 1 to 4 to display labels in a static dictionary shared process-wide.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class EventLevel
    {
        public EventLevel() { }
        public static Dictionary<int, string> eventLevel = new Dictionary<int, string> {
		{1,"כל ההליכים בתיק"},
		{2,"כל ההליכים נגד החייב בתיק"},
		{3,"כל ההליכים מסוג מסויים נגד החייב בתיק"},
		{4,"הליך ביצוע בודד"}
		};
    }
}

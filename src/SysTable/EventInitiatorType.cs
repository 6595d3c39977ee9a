/*
 * Maps event initiator codes 1 to 4 to display labels in a shared static dictionary.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class EventInitiatorType
    {
        public EventInitiatorType() { }
        public static Dictionary<int, string> eventInitiatorType = new Dictionary<int, string> {
		{1,"רשם"},
		{2,"זוכה"},
		{3,"בית משפט"},
		{4,"איחוד תיקים"}
		};
    }
}

/*
 * Maps money delay action codes 1 to 3 to display labels in a static dictionary.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class MoneyDelayType
    {
        public MoneyDelayType() { }
        public static Dictionary<int, string> moneyDelayType = new Dictionary<int, string> {
		{1,"עיכוב"},
		{2,"שינוי עיכוב כספים"},
		{3,"ביטול עיכוב כספים"}
		};
    }
}

/*
 * Maps asset codes 1 to 5 to labels; entries are written out of key order.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class OtherAssetType
    {
        public OtherAssetType() { }
        public static Dictionary<int, string> otherAssetType = new Dictionary<int, string> {
		{3,"אחר"},
		{2,"יהלומים"},
		{5,"כלי טייס"},
		{4,"כלי שייט"},
		{1,"מניות"}
		};
    }
}

/*
 * Maps the two official receiver guarantee codes, 1 and 2, to labels in a static dictionary.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class OfficialReceiverGuaranteeType
    {
        public OfficialReceiverGuaranteeType() { }
        public static Dictionary<int, string> officialReceiverGuaranteeType = new Dictionary<int, string> {
		{1,"ערבות בנקאית"},
		{2,"כתב התחייבות כונס"}
		};
    }
}

/*
 * Maps codes 0 and 1 to labels; the label for 0 matches key 0 in ProgressiveInterest.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class ProgressiveInterestTableType
    {
        public ProgressiveInterestTableType() { }
        public static Dictionary<int, string> progressiveInterestTableType = new Dictionary<int, string> {
		{0,"ללא טבלת מדרוג"},
		{1,"טבלת ריבית מדורגת חשכ\"ל"}
		};
    }
}

/*
 * Maps progressive interest table codes 0 to 3 to labels; rates and month counts appear only
 * inside the label text, not as data.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class ProgressiveInterest
    {
        public ProgressiveInterest() { }

        public static Dictionary<int, string> progressiveInterest = new Dictionary<int, string> {
		{0,"ללא טבלת מדרוג"},
		{1,"טבלת ריבית מדורגת חשכ\"ל 1.5% ל 3 חודשים"},
		{2,"טבלת ריבית מדורגת חשכ\"ל 3% ל 9 חודשים"},
		{3,"טבלת ריבית מדורגת חשכ\"ל 4.5% ל 12 חודשים"}
		};
    }
}

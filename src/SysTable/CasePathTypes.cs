/*
 * Maps case path codes 1 to 6 and 8 to labels in a static dictionary; code 7 has no entry, so
 * indexing it throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class CasePathTypes
    {
        public CasePathTypes() { }

        public static Dictionary<int, string> partyType = new Dictionary<int, string> {
		{1,"מסלול מקוצר"},
		{2,"מסלול מזונות"},
		{3,"מסלול כונס"},
		{4,"מסלול ממונה"},
		{5,"תיק בהסדר"},
		{6,"כינוס בהסדר"},
		{8,"מנהל הגביה"}
		};
    }
}

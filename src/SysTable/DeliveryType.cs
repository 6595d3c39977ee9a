/*
 * Maps delivery method codes to labels; codes 3 and 12 have no entry, and the label for 10 ends in
 * a tab, so exact label matches must include it.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class DeliveryType
    {
        public DeliveryType() { }
        public static Dictionary<int, string> deliveryType = new Dictionary<int, string> {
		{1,"תקשורת מחשבים"},
		{2,"דוא\"ל"},
		{4,"דואר"},
		{5,"דואר רשום"},
		{6,"ת.ד. פנימי בלשכת הוצל\"פ"},
		{7,"טלפון"},
		{8,"מסירה ידנית"},
		{9,"מסירה ע\"י גורם אחר בתיק"},
		{10,"מסירה ע\"י פקיד לשכת הוצל\"פ\t"},
		{11,"דוא\"ל רשום"},
		{13,"הודע"},
		{14,"דפוס בארי"},
		{15,"תקשורת עו\"ד"},
		{16,"לא ידוע"},
		{17,"לא למשלוח בדואר רגיל"}
		};
    }
}

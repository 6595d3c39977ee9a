/*
 * Maps debtor limitation status codes 0 to 29 to display labels in one static dictionary shared by
 * all callers.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class DebtorLimitationType
    {
        public DebtorLimitationType() { }
        /// <summary>
        /// Every code from 0 to 29 has an entry, so any value in that range can be indexed
        /// directly. Key 0 maps to an empty label. The labels for 5, 9 and 28 end with a tab
        /// character, which exact string comparisons must match.
        /// </summary>
        public static Dictionary<int, string> debtorLimitationType = new Dictionary<int, string> {
		{0,""},
		{1,"קיימת הגבלה"},
		{2,"נשלח לביצוע"},
		{3,"נרשמה הגבלה"},
		{4,"לא נרשמה הגבלה"},
		{5,"מבוטל\t"},
		{6,"נשלח ביטול"},
		{7,"נרשם ביטול"},
		{8,"לא נרשם ביטול"},
		{9,"מוקפא\t"},
		{10,"נשלח ביטול/הקפאה"},
		{11,"נרשמה הקפאה"},
		{12,"לא נרשמה הקפאה"},
		{13,"נשלחה התראה"},
		{14,"לא נרשמה הגבלה - תעודת זהות אינה במרשם"},
		{15,"לא נרשמה הגבלה - אי התאמה בשם משפחה"},
		{16,"לא נרשמה הגבלה - נהג לא קיים"},
		{17,"לא נרשמה הגבלה - הגבלה כפולה"},
		{18,"לא נרשמה הגבלה - החייב נפטר"},
		{19,"לא נרשמה הגבלה - בבדיקת מ. רישוי"},
		{20,"לא נרשם - תעודת זהות אינה במרשם"},
		{21,"לא נרשם - אי התאמה בשם משפחה"},
		{22,"לא נרשם - נהג לא קיים"},
		{23,"לא נרשם - הגבלה כפולה"},
		{24,"לא נרשם - החייב נפטר"},
		{25,"לא נרשם - בבדיקת מ. רישוי"},
		{26,"נרשם ברשב\"ג"},
		{27,"לא נרשם ברשב\"ג"},
		{28,"ממתין לתשלום\t"},
		{29,"קיימת הגבלה ()"}
		};
    }
}

/*
 * Maps car seizure outcome codes 1 to 9 to display labels.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class ExecutionProceedingCarSeizureFailureReason
    {
        public ExecutionProceedingCarSeizureFailureReason() { }

        /// <summary>
        /// Labels 1, 5 and 9 begin with one phrase and 2 to 4 and 6 to 8 with another; label 9 has
        /// a double space before its dash, so text matching must keep it.
        /// </summary>
        public static Dictionary<int, string> executionProceedingCarSeizureFailureReason = new Dictionary<int, string> {
		{1,"הרכב עוקל"},
		{2,"הרכב לא עוקל - הרכב אינו בבעלות חייב זה לפי מספר הזיהוי אשר נמסר"},
		{3,"הרכב לא עוקל - פרטי הרכב שגויים"},
		{4,"הרכב לא עוקל - הועברה בעלות"},
		{5,"הרכב עוקל - הודעת עיקול חדש עם מקביל"},
		{6,"הרכב לא עוקל - ביטול ללא עיקול"},
		{7,"הרכב לא עוקל - תאריך ביטול לפני תאריך עיקול"},
		{8,"הרכב לא עוקל - סיבה אחרת"},
		{9,"הרכב עוקל  - ביטול עיקול עקב הליך שבוצע"}
		};

    }
}

/*
 * Fixed in-code lookup of delivery result codes to text, which _SysTableCacheHelper does not
 * reload.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class TransmissionResult
    {
        public TransmissionResult() { }

        /// <summary>
        /// Keys run 1 to 9, 12 and 16 to 19, and keys 9 and 12 share the same text.
        /// </summary>
        public static Dictionary<int, string> transmissionResult= new Dictionary<int, string>(){
		{1,"נמסר לידיו"},
		{2,"נמסר לידי בן משפחה"},
		{3,"סרב לקבל"},
		{4,"העתיק מקום מגוריו למען בלתי ידוע"},
		{5,"הנמען לא ידוע במען שצוין"},
		{6,"לא נדרש"},
		{7,"סיבה אחרת"},
		{8,"לא ידוע"},
		{9,"הודבק על הדלת"},
        {12,"הודבק על הדלת"},
        {16,"החייב ביצע תשלום לחוב"},
        {17,"התקיים דיון התייצבות לחייב"},
        {18,"חייב הגיש בקשה"},
        {19,"איחוד תיקים לחייב"},
      };

    }
}

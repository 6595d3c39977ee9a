/*
 * Maps case close reason codes to display labels in one static dictionary shared across the
 * process; keys run from 1 to 122 with gaps, so an unlisted code throws KeyNotFoundException when
 * indexed.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    public class CaseCloseReason
    {
        public CaseCloseReason() { }
        /// <summary>
        /// Some labels repeat under two keys (15 and 99, 14 and 103), so a label-to-key lookup is
        /// ambiguous; the label for 107 starts with a tab character.
        /// </summary>
        public static Dictionary<int, string> caseCloseReason = new Dictionary<int, string> {
		{1,"אי תשלום אגרה"},
		{3,"אי אישור"},
		{5,"בקשת זוכה"},
		{7,"איפוס חוב"},
		{8,"פיזור תיק איחוד"},
		{9,"ביצוע הליך"},
		{10,"החלטת רשם"},
		{11,"החלטת בית משפט"},
		{12,"נסגר תיק החייב"},
		{13,"אחר"},
		{14,"תקנה 126 ד"},
		{15,"אחר מהסבה"},
		{16,"פיזור תיק חייב ערב"},
		{17,"סגירת חייב"},
		{99,"אחר מהסבה"},
		{100,"ויתור על החוב"},
		{101,"תשלום ע\"י צד ג"},
		{102,"הופטר"},
		{103,"תקנה 126 ד"},
		{107,"\tאישור פתיחת תיק"},
		{108,"טעות בפתיחת תיק"},
		{115,"בקשה לא אושרה במהלך פתיחת התיק"},
		{116,"ביטול הליך חדל\"פ"},
		{117,"הפטר"},
		{118,"עמידה בהסדר"},
		{119,"העברת תיק לממונה"},
		{120,"לא הוגשו מסמכי השלמה לפתיחת תיק"},
		{121,"לא הוגשו מסמכי השלמה לפתיחת תיק הוצל\"פ"},
		{122,"אי אישור פתיחת הליך בסכום נמוך"}
		};
    }
}

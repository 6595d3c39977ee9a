/*
 * Keeps a static table of sub-motion codes and labels, plus a list of the sub-motion codes each
 * motion type permits. Together these answer which labelled sub-motions belong to a given motion
 * type. GetSubMotionTypeByMotionTypeID first filters the permission list by motion type, then
 * keeps the subMotionType entries whose codes were found and sorts them by label. Both tables are
 * public static fields shared by every caller, so a change made at runtime affects all later
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetHozlapCommon.Data.SysTable
{
    public class SubMotionType
    {
        public SubMotionType() { }

        /// <summary>
        /// For example, motion type 8 permits only 30 and 77 only 24, so each gives one entry; an
        /// unlisted type such as 1 gives an empty dictionary. Keys come from subMotionType, so a
        /// pair listed twice cannot cause a duplicate-key error. A pair whose code is absent from
        /// subMotionType is dropped.
        /// </summary>
        public Dictionary<int, string> GetSubMotionTypeByMotionTypeID(int motionTypeID)
        {
            var motionList = subMotionTypePermittedByMotionType.Where(m => m.Key == motionTypeID).ToList();
            if (motionList.Count == 0)
            {
                return new Dictionary<int, string>();
            }

            return subMotionType.Where(m => motionList.Select(l => l.Value).Contains(m.Key))
                .OrderBy(m => m.Value).ToDictionary(m => m.Key, m => m.Value);



        }

        public static Dictionary<int, string> subMotionType = new Dictionary<int, string> {
		{1,"הפטר"},
		{2,"מתן הוראות עקב פשר"},
		{3,"שינוי פרטי חייב (שם ות.ז)"},
		{4,"שחרור כספים מעוכבים לגורם אחר/תיק אחר."},
		{5,"בקשת זוכה לצירוף תיק לאיחוד "},
		{6,"סגירת תיק פרטני השייך לתיק איחוד"},
		{7,"תגובה"},
		{8,"ביטול עיקול בחשבון עו\"ש"},
		{9,"עדכון קרן מזונות "},
		{10,"הארכת מועד להגשת תגובה"},
		{11,"בקשה לביטול החלטה"},
		{13,"צו פורמלי"},
		{14,"כינוסים"},
		{15,"הנחיות לשיקים שלא נפדו"},
		{16,"בקשת חייב להפחתת תוספת ריבית"},
		{17,"מימוש כספים"},
		{18,"בקשה כללית"},
		{19,"פתיחת הליך חדלות פירעון בסכום נמוך"},
		{20,"משיכת בקשה לפתיחת הליך חדלות פירעון"},
		{21,"מתן צו פתיחת הליכים נוסף"},
		{22,"פינוי מושכר ללא ייצוג"},
		{23,"ערר על אי פתיחת תיק/החלטת מזכירות"},
		{24,"הסדר מיוחד"},
		{25,"עיכוב הליכים לפי סעיף 77א"},
		{26,"זוכה – שיקים שלא נפדו"},
		{30,"חשבון עו\"ש"}
		};

        /// <summary>
        /// A list rather than a dictionary because motion type 51 appears once per permitted
        /// sub-motion; 51 permits every code except 24 and 30.
        /// </summary>
        public static List<KeyValuePair<int, int>> subMotionTypePermittedByMotionType = new List<KeyValuePair<int, int>> {
		{new KeyValuePair<int, int>(8, 30)},
		{new KeyValuePair<int, int>(51, 1)},
		{new KeyValuePair<int, int>(51, 2)},
		{new KeyValuePair<int, int>(51, 3)},
		{new KeyValuePair<int, int>(51, 4)},
		{new KeyValuePair<int, int>(51, 5)},
		{new KeyValuePair<int, int>(51, 6)},
		{new KeyValuePair<int, int>(51, 7)},
		{new KeyValuePair<int, int>(51, 8)},
		{new KeyValuePair<int, int>(51, 9)},
		{new KeyValuePair<int, int>(51, 10)},
		{new KeyValuePair<int, int>(51, 11)},
		{new KeyValuePair<int, int>(51, 13)},
		{new KeyValuePair<int, int>(51, 14)},
		{new KeyValuePair<int, int>(51, 15)},
		{new KeyValuePair<int, int>(51, 16)},
		{new KeyValuePair<int, int>(51, 17)},
		{new KeyValuePair<int, int>(51, 18)},
		{new KeyValuePair<int, int>(51, 19)},
		{new KeyValuePair<int, int>(51, 20)},
		{new KeyValuePair<int, int>(51, 21)},
		{new KeyValuePair<int, int>(51, 22)},
		{new KeyValuePair<int, int>(51, 23)},
		{new KeyValuePair<int, int>(51, 25)},
		{new KeyValuePair<int, int>(51, 26)},
		{new KeyValuePair<int, int>(77, 24)}
		};
    }
}

/*
 * Two static tables keyed by form number. TofesName gives each form's display title, and
 * MotionIDByTofesID lists the motion IDs that belong to each form. Every form number used in
 * MotionIDByTofesID is also a key of TofesName, so a motion found there can be given a title by
 * looking up its form.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using NetHozlapCommon.Shared;

namespace NetHozlapCommon.Data.SysTable
{
    /// <summary>
    /// Has no instance members besides the empty constructor, and both tables are read through the
    /// class name.
    /// </summary>
    public class TofesPdfName
    {
        public TofesPdfName() { }

        /// <summary>
        /// Holds fourteen form numbers that are not contiguous, with gaps such as 500221 and
        /// 500223. Check with ContainsKey or TryGetValue before indexing, because indexing a
        /// missing key throws.
        /// </summary>
        public static Dictionary<int,string> TofesName=new Dictionary<int,string>()
        {
            {500211, "בקשה כללית 1"}, 
            {500212, "בקשות כלליות 2"}, 
            {500213, "בקשה למסירת מידע"}, 
            {500214, "בקשה לעיכוב/ ביטול/ חידוש הליכים"}, 
            {500215, "בקשת זוכה לנקיטת הליכים מבצעיים"}, 
            {500216, "בקשת זוכה לנקיטת הליכי ביצוע 1"}, 
            {500217, "בקשת זוכה לנקיטת הליכי ביצוע 2"}, 
            {500218, "התנגדות / פרעתי"}, 
            {500219, "בקשה לעדכון פרטי גורם"}, 
            {500220, "בקשת זוכה- כספי"}, 
            {500222, "צו תשלומים/ חייב מוגבל/ איחוד תיקים"}, 
            {500224, "בקשה למינוי כונס/ת נכסים"}, 
            {500231, "בקשות כלליות 3"},
            {500333, "מרשם חייבים משתמטים"} 
        };

        /// <summary>
        /// A list of pairs rather than a dictionary, because one form maps to several motions: for
        /// example, 500211 maps to 33, 62, 61, 50 and 55. A form's entries are not all adjacent.
        /// 500216 has 8, 65, 5 and 6 in its own block and 69 and 70 near the end, so collect a
        /// form's motions by scanning the whole list on Key. Order within a form follows the list,
        /// not numeric order. A reverse lookup from a motion to its form filters on Value.
        /// </summary>
        public static List<KeyValuePair<int, int>> MotionIDByTofesID = new List<KeyValuePair<int, int>>() {
           new KeyValuePair<int,int>(500211,33),
            new KeyValuePair<int,int>(500211,62),
            new KeyValuePair<int,int>(500211,61),
            new KeyValuePair<int,int>(500211,50),
            new KeyValuePair<int,int>(500211,55),
            new KeyValuePair<int,int>(500212,31),
            new KeyValuePair<int,int>(500212,32),
            new KeyValuePair<int,int>(500212,21),
            new KeyValuePair<int,int>(500212,20),
            new KeyValuePair<int,int>(500213,59),
            new KeyValuePair<int,int>(500213,60),
            new KeyValuePair<int,int>(500214,35),
            new KeyValuePair<int,int>(500214,37),
            new KeyValuePair<int,int>(500214,36),
            new KeyValuePair<int,int>(500214,229999),
            new KeyValuePair<int,int>(500214,64),
            new KeyValuePair<int,int>(500215,1),
            new KeyValuePair<int,int>(500215,7),
            new KeyValuePair<int,int>(500215,13),
            new KeyValuePair<int,int>(500215,14),
            new KeyValuePair<int,int>(500215,21599991),
            new KeyValuePair<int,int>(500215,21599992),
            new KeyValuePair<int,int>(500215,21599993),
            new KeyValuePair<int,int>(500215,2),
            new KeyValuePair<int,int>(500215,9),
            new KeyValuePair<int,int>(500215,4),
            new KeyValuePair<int,int>(500216,8),
            new KeyValuePair<int,int>(500216,65),
            new KeyValuePair<int,int>(500216,5),
            new KeyValuePair<int,int>(500216,6),
            new KeyValuePair<int,int>(500217,11),
            new KeyValuePair<int,int>(500217,12),
            new KeyValuePair<int,int>(500217,29),
            new KeyValuePair<int,int>(500217,30),
            new KeyValuePair<int,int>(500217,10),
            new KeyValuePair<int,int>(500217,34),
            new KeyValuePair<int,int>(500218,46),
            new KeyValuePair<int,int>(500218,48),
            new KeyValuePair<int,int>(500218,47),
            new KeyValuePair<int,int>(500218,49),
            new KeyValuePair<int,int>(500218,45),
            new KeyValuePair<int,int>(500218,58),
            new KeyValuePair<int,int>(500218,57),
            new KeyValuePair<int,int>(500219,25),
            new KeyValuePair<int,int>(500219,24),
            new KeyValuePair<int,int>(500219,56),
            new KeyValuePair<int,int>(500219,23),
            new KeyValuePair<int,int>(500220,39),
            new KeyValuePair<int,int>(500220,41),
            new KeyValuePair<int,int>(500220,42),
            new KeyValuePair<int,int>(500220,43),
            new KeyValuePair<int,int>(500220,38),
            new KeyValuePair<int,int>(500222,16),
            new KeyValuePair<int,int>(500222,17),
            new KeyValuePair<int,int>(500222,18),
            new KeyValuePair<int,int>(500222,15),
            new KeyValuePair<int,int>(500222,19),
            new KeyValuePair<int,int>(500224,2249999),
            new KeyValuePair<int,int>(500224,26),
            new KeyValuePair<int,int>(500224,27),
            new KeyValuePair<int,int>(500231,63),
            new KeyValuePair<int,int>(500231,22),
            new KeyValuePair<int,int>(500231,28),
            new KeyValuePair<int,int>(500216,69),
            new KeyValuePair<int,int>(500216,70),
            new KeyValuePair<int,int>(500333,68),
            new KeyValuePair<int,int>(500333,6899991),
            new KeyValuePair<int,int>(500333,6899992),
        };
    }
}

/*
 * Fixed in-code lookup of three transmission status codes, 1 to 3, to their text, with no key 0.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NetHozlapCommon.Data.SysTable
{
    public class TransmissionStatus
    {
        public TransmissionStatus() { }

        public static Dictionary<int, string> transmissionStatus= new Dictionary<int, string>(){
		{1,"מסירה חלקית"},
		{2,"מסירה מלאה"},
		{3,"לא נמסר"},
      };

    }
}

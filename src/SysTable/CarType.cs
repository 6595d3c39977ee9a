using System.Collections.Generic;

namespace NetHozlapCommon.Data.SysTable
{
    /// <summary>
    /// Two vehicle lists that share codes 4 to 7 with the same texts.
    /// </summary>
    public class CarType
    {
        public CarType() { }


        /// <summary>
        /// Car typpe in selectype only
        /// </summary>
        public static Dictionary<int, string> carType = new Dictionary<int, string> {        
		{4,"רכב"},
		{5,"ציוד מכני הנדסי"},
		{6,"כלי שיט"},
		{7,"כלי טיס"}
		};


        /// <summary>
        /// Car typpe in general - read only
        /// </summary>
        public static Dictionary<int, string> carTypeFullList = new Dictionary<int, string> {
		{1,"טנדר"},
		{2,"פרטי"},
		{3,"מסחרי"},
		{4,"רכב"},
		{5,"ציוד מכני הנדסי"},
		{6,"כלי שיט"},
		{7,"כלי טיס"}
		};
    }
}

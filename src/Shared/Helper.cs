using System;
using System.Globalization;
using Newtonsoft.Json;

namespace NetHozlapCommon.Shared
{
    /// <summary>
    /// Turns reader values, JSON entities and dates into the forms the data classes use.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Null, DBNull and text that is not a whole number give 0. A char gives its digit, so '7'
        /// gives 7 and a letter gives 0.
        /// </summary>
        public static int nzInt(object value)
        {
            if (value == null || value == DBNull.Value) return 0;
            if (value is char) return char.IsDigit((char)value) ? (int)char.GetNumericValue((char)value) : 0;
            int result;
            return int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out result) ? result : 0;
        }

        /// <summary>
        /// Null and DBNull give an empty string.
        /// </summary>
        public static string nzStr(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null, DBNull and text that is not a date give DateTime.MinValue.
        /// </summary>
        public static DateTime nzDateTime(object value)
        {
            if (value is DateTime) return (DateTime)value;
            DateTime result;
            return DateTime.TryParse(nzStr(value), CultureInfo.InvariantCulture, DateTimeStyles.None, out result) ? result : DateTime.MinValue;
        }

        public static object DesrializeJson(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        /// <summary>
        /// A whole right-to-left UTF-8 HTML document around body.
        /// </summary>
        public static string WrapHtmlDoctype(string body)
        {
            return "<!DOCTYPE html><html dir=\"rtl\"><head><meta charset=\"utf-8\"/></head><body>" + body + "</body></html>";
        }

        /// <summary>
        /// The form in which dates are stored, so that they compare as text too.
        /// </summary>
        public static string ToMsSqlDate(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}

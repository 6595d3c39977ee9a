/*
 * Builds a sample database and then prints or saves what the library reads back from it. Main
 * first runs LocalRepository.sql, stores the case-type table deserialized from rt_CaseType.xml,
 * runs sample.sql and builds the system-table cache. It then prints the close reasons of case type
 * 1 and the seizure property types. Last, it saves the preview of event 1 and the account page of
 * case 500-1 of license L1 as HTML files.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using NetHozlapCommon.Data;
using NetHozlapCommon.Data.ExtractData;
using NetHozlapCommon.Data.ExtractData.CaseInfo;
using NetHozlapCommon.Data.SysTable;
using NetHozlapCommon.Data.SysTableSchema;
using NetHozlapCommon.Shared;

namespace NetHozlapCommon.Example
{
    /// <summary>
    /// The caller's part: the schema, a reference table from XML, a small case, then the code
    /// tables, the event preview and the account page of case 500-1 of license L1.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            RunSql("LocalRepository.sql");
            using (StreamReader xml = new StreamReader(Path.Combine(AppContext.BaseDirectory, "rt_CaseType.xml")))
            {
                ((rt_CaseType)new XmlSerializer(typeof(rt_CaseType)).Deserialize(xml)).Persist(RdTables.rt_CaseType);
            }
            Console.WriteLine();
            RunSql("sample.sql");
            _SysTableCacheHelper.CreateSysTableCache();

            Console.WriteLine("סיבות סגירה לסוג תיק 1:");
            using (CaseCloseReasonByCaseType closeReasons = new CaseCloseReasonByCaseType(true))
            {
                foreach (CaseCloseReasonByCaseType reason in closeReasons.GetCaseCloseReasonByCaseType(1))
                    Console.WriteLine("  {0} {1}", reason.RowKey, reason.VALUE);
            }
            Console.WriteLine("סוגי נכסים לעיקול ברשת:");
            using (SeizurePropertyType propertyTypes = new SeizurePropertyType(true))
            {
                foreach (SeizurePropertyType propertyType in propertyTypes.GetList())
                    Console.WriteLine("  {0} {1}", propertyType.PropertyTypeID, propertyType.PropertyTypeDesc);
            }

            using (PreviewGetDictionary preview = new PreviewGetDictionary())
            {
                // Only the Html of the preview is saved; its DocumentBase64 and DocumentName are
                // not written anywhere.
                WriteHtml("event-preview.html", preview.GetHtmlStringByEventID(1).Html);
            }
            WriteHtml("account-page.html", new AccountPage().GetAccountPage("500-1", "L1"));
        }

        private static void RunSql(string fileName)
        {
            using (DataAccess db = new DataAccess())
            {
                // The whole file becomes one batch between BEGIN TRANSACTION and COMMIT
                // TRANSACTION, with a semicolon appended after its last statement.
                db.BulkExecute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, fileName)));
                db.BulkCommit();
            }
        }

        private static void WriteHtml(string fileName, string body)
        {
            // The file is written relative to the working directory, not to
            // AppContext.BaseDirectory where the inputs are read, so the printed full path shows
            // where it went.
            File.WriteAllText(fileName, Helper.WrapHtmlDoctype(body));
            Console.WriteLine(Path.GetFullPath(fileName));
        }
    }
}

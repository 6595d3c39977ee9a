/*
 * Checks that BaseSysTable.Persist stores every row of a system table read from XML. It also
 * checks that a second Persist replaces those rows rather than adding copies. Each case
 * deserializes rows wrapped in a Message element into the typed table and persists them twice,
 * then reads the table back as text. Each row's columns are joined with "|" and rows with ",". The
 * cases cover a missing element, which reads back as an empty column, lower-case element names,
 * and values holding single quotes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using NetHozlapCommon.Data.SysTableSchema;
using NetHozlapCommon.Shared;
using Xunit;

namespace NetHozlapCommon.Data.Tests
{
    [Collection("Database")]
    public class PersistTests
    {
        /// <summary>
        /// Each case gives the table type, its RdTables name, the XML rows, and the expected dump
        /// ordered by the first column.
        /// </summary>
        [Theory]
        [InlineData(typeof(rt_CaseType), RdTables.rt_CaseType,
            "<Table><CaseTypeID>1</CaseTypeID><CaseTypeName>תיק ביצוע</CaseTypeName><IsLoanPermitted>1</IsLoanPermitted></Table>" +
            "<Table><CaseTypeID>2</CaseTypeID><CaseTypeName>שטר חוב 'ישן'</CaseTypeName><IsLoanPermitted>0</IsLoanPermitted></Table>" +
            "<Table><CaseTypeID>3</CaseTypeID><IsLoanPermitted>0</IsLoanPermitted></Table>",
            "1|תיק ביצוע|1,2|שטר חוב 'ישן'|0,3||0")]
        [InlineData(typeof(rt_CaseDocType), RdTables.rt_CaseDocType,
            "<Table><casetypeid>1</casetypeid><documenttypeid>4</documenttypeid><IsMandatory>1</IsMandatory></Table>" +
            "<Table><casetypeid>2</casetypeid><documenttypeid>5</documenttypeid><IsMandatory>0</IsMandatory></Table>",
            "1|4|1,2|5|0")]
        [InlineData(typeof(rt_DebtorRestorationType), RdTables.rt_DebtorRestorationType,
            "<Table><DebtorRestorationTypeID>1</DebtorRestorationTypeID><DebtorRestorationTypeDesc>שיקום כלכלי</DebtorRestorationTypeDesc></Table>" +
            "<Table><DebtorRestorationTypeID>2</DebtorRestorationTypeID><DebtorRestorationTypeDesc>צו 'הפטר'</DebtorRestorationTypeDesc></Table>",
            "1|שיקום כלכלי,2|צו 'הפטר'")]
        public void Persist_StoresEveryRowAndReplacesThemWhenPersistedAgain(Type tableType, RdTables tableName, string tables, string expected)
        {
            // The rows are wrapped in a Message root so the serializer can read several Table
            // elements as one object.
            var table = (BaseSysTable)new XmlSerializer(tableType).Deserialize(new StringReader("<Message>" + tables + "</Message>"));

            table.Persist(tableName);
            // Persisting twice proves replacement: a duplicate row or a key clash would change the
            // dump or fail here.
            table.Persist(tableName);

            Assert.Equal(expected, ReadTable(tableName.ToString()));
        }

        /// <summary>
        /// Reads a whole table as text for the comparison, sorted by the first column so the result
        /// does not depend on insert order.
        /// </summary>
        private static string ReadTable(string tableName)
        {
            var rows = new List<string>();
            using (var db = new DataAccess())
            {
                var dr = db.ExecuteReader("SELECT * FROM " + tableName + " ORDER BY 1");
                while (dr.Read())
                {
                    var values = new object[dr.FieldCount];
                    dr.GetValues(values);
                    // Helper.nzStr turns each value into text; the expected "3||0" shows a missing
                    // value becomes an empty string.
                    rows.Add(string.Join("|", Array.ConvertAll(values, Helper.nzStr)));
                }
                dr.Dispose();
            }
            return string.Join(",", rows);
        }
    }
}

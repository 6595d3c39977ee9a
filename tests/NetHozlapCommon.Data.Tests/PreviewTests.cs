/*
 * Builds EntityDB rows for the tests and checks the HTML previews made by PreviewGetDictionary.
 * The first test covers an ordinary event, whose entities are each drawn with their lookups,
 * document links and related debtors. The second covers event type 9999, which shows only the case
 * and its parties. The third covers GetEventPreviewByDBId, which returns a document link on its
 * own or embeds it in an iframe, depending on its flag. Every value that reaches the HTML with an
 * ampersand must come out encoded.
 */
using NetHozlapCommon.Data.ExtractData;
using Xunit;

namespace NetHozlapCommon.Data.Tests
{
    [Collection("Database")]
    public class PreviewTests
    {
        /// <summary>
        /// Namespace prefix put before each short type name, so the stored type is the full entity
        /// class name.
        /// </summary>
        const string Entity = "NetHozlapCommon.Model.Events.Entity.";

        /// <summary>
        /// An EntityDB row, as the downloader stores it.
        /// </summary>
        public static string EntityRow(int dbID, string type, string json, int eventRowID, string caseNumber, string docUrl = null, string license = "L1", string dateCreated = null)
        {
            // Column order is DB id, full type name, JSON body, event row id, a fixed 1, document
            // URL, case number, license and creation date; a missing URL or date becomes SQL NULL.
            return string.Format("INSERT INTO EntityDB VALUES ({0}, '{1}', '{2}', {3}, 1, {4}, '{5}', '{6}', {7});", dbID, Entity + type, json, eventRowID,
                docUrl == null ? "NULL" : "'" + docUrl + "'", caseNumber, license, dateCreated == null ? "NULL" : "'" + dateCreated + "'");
        }

        /// <summary>
        /// Row 15 belongs to event 2 and case 600-1, yet its debtor must appear under event 1,
        /// found through the payment items' case and ordinal number.
        /// </summary>
        [Fact]
        public void GetHtmlStringByEventID_ShowsEachEntityWithItsLookups()
        {
            // The payment items point at case 600-1 with ordinals 0 and 2; only ordinal 2 matches
            // a debtor row, and the expected table holds just that one row.
            DatabaseFixture.Execute("INSERT INTO Events VALUES (1, 100, 'event', NULL, 4, '500-1', 'L1');" +
                EntityRow(11, "Motion", "{\"PerceptionDate\":\"2026-11-02T00:00:00\",\"DocumentsList\":[{\"DocumentId\":\"D1\"}]}", 1, "500-1") +
                EntityRow(12, "ExecutionProceeding", "{\"Holder\":{\"HolderID\":3102}}", 1, "500-1") +
                EntityRow(13, "RejectApproveCase", "{\"Reasons\":{\"CaseRejectionReasonID\":[1,2]}}", 1, "500-1") +
                EntityRow(14, "PaymentsFromMasav", "{}", 1, "500-1") +
                EntityRow(15, "CasePartyDebtor", "{\"OrdinalNumber\":2,\"DebtorName\":\"ישראל & בניו\"}", 2, "600-1") + @"
                INSERT INTO EntityDocs VALUES (11, 'D1', 'https://docs/d1.pdf?v=1&id=11');
                INSERT INTO rt_SeizureHolders VALUES (3102, 'בנק לאומי');
                INSERT INTO rt_CaseRejectionReason VALUES (1, 'חסר מסמך'), (2, 'אגרה לא שולמה');
                INSERT INTO EntityItems VALUES (1, 14, 'NetHozlapCommon.Model.Events.Entity.PaymentsFromMasav+MasavPaymentInfo', '{""CaseDisplayIdentifier"":""600-1"",""OrdinalNumber"":0}');
                INSERT INTO EntityItems VALUES (2, 14, 'NetHozlapCommon.Model.Events.Entity.PaymentsFromMasav+MasavPaymentInfo', '{""CaseDisplayIdentifier"":""600-1"",""OrdinalNumber"":2}')");

            string html;
            using (var preview = new PreviewGetDictionary())
            {
                html = preview.GetHtmlStringByEventID(1).Html;
            }

            Assert.Contains("<b>בקשה</b>", html);
            Assert.Contains("02/11/2026", html);
            // The document URL comes from EntityDocs through the DocumentId in the motion's
            // DocumentsList, HTML-encoded inside the link.
            Assert.Contains("<a href=\"https://docs/d1.pdf?v=1&amp;id=11\" target=\"_blank\">הצג מסמך</a>", html);
            Assert.Contains("<b>הליך ביצוע</b>", html);
            // HolderID 3102 must be replaced by its label from rt_SeizureHolders, and both
            // rejection reason ids by their descriptions.
            Assert.Contains("בנק לאומי", html);
            Assert.Contains("חסר מסמך", html);
            Assert.Contains("אגרה לא שולמה", html);
            Assert.Contains("<th style=\"text-align:right;padding-bottom:5px\">מספר תיק</th><th style=\"text-align:right;padding-bottom:5px\">מספר חייב</th><th style=\"text-align:right;padding-bottom:5px\">שם החייב</th></tr>" +
                "<tr style=\"border:1px solid;padding-bottom:5px;vertical-align:top\"><td style=\"padding-left:50px\">600-1</td><td style=\"padding-left:50px\">2</td><td style=\"padding-left:50px\">ישראל &amp; בניו</td></tr></table>", html);
        }

        /// <summary>
        /// For type 9999 the Decision row is left out, so its date must not appear, while the case
        /// and both party kinds are drawn.
        /// </summary>
        [Fact]
        public void GetHtmlStringByEventID_OfType9999_ShowsOnlyTheCaseAndItsParties()
        {
            DatabaseFixture.Execute("INSERT INTO Events VALUES (3, 9999, 'new case', NULL, 4, '700-1', 'L1');" +
                EntityRow(31, "Case", "{\"CaseNumber\":\"700-1\",\"CaseLinkTypeId\":1}", 3, "700-1") +
                EntityRow(32, "CasePartyDebtor", "{\"OrdinalNumber\":1,\"DebtorName\":\"דן כהן & בניו\",\"IsLimitedDebtor\":1}", 3, "700-1") +
                EntityRow(33, "CasePartyCreditor", "{\"OrdinalNumber\":4}", 3, "700-1") +
                EntityRow(34, "Decision", "{\"DecisionStatusChangeDate\":\"2026-10-05T00:00:00\"}", 3, "700-1"));

            string html;
            using (var preview = new PreviewGetDictionary())
            {
                html = preview.GetHtmlStringByEventID(3).Html;
            }

            // CaseLinkTypeId 1 gives the united-case note, and IsLimitedDebtor 1 adds the limited
            // cell on the debtor row.
            Assert.Contains("יש תיק איחוד", html);
            Assert.Contains("דן כהן &amp; בניו", html);
            Assert.Contains("<td style=\"padding-right:15px\">מוגבל</td>", html);
            Assert.Contains("<b>זוכה</b>", html);
            Assert.DoesNotContain("05/10/2026", html);
        }

        /// <summary>
        /// The entities point at event rows 5 and 6 rather than the inserted event 51, so they are
        /// reached by DB id or by GetHtmlStringByEventID(5).
        /// </summary>
        [Fact]
        public void GetEventPreviewByDBId_GivesTheDocumentOrItsFrame()
        {
            DatabaseFixture.Execute("INSERT INTO Events VALUES (51, 9999, 'new case', NULL, 1, '810-1', 'L1');" +
                EntityRow(51, "Decision", "{\"DecisionStatusChangeDate\":\"2026-10-05T00:00:00\"}", 5, "800-1", "https://docs/decision.pdf?v=1&id=51") +
                EntityRow(52, "Decision", "{\"DecisionStatusChangeDate\":\"2026-10-06T00:00:00\"}", 6, "800-1"));

            using (var preview = new PreviewGetDictionary())
            {
                var withDocument = preview.GetEventPreviewByDBId(51, false);
                // With the flag false, DocumentBase64 holds the document URL as stored, and the
                // HTML has no frame.
                Assert.Equal("https://docs/decision.pdf?v=1&id=51", withDocument.DocumentBase64);
                Assert.DoesNotContain("<iframe", withDocument.Html);
                Assert.Contains("05/10/2026", withDocument.Html);
                // An entity without a document gives an empty string, not null.
                Assert.Equal("", preview.GetEventPreviewByDBId(52, false).DocumentBase64);
                Assert.Contains("<iframe src=\"https://docs/decision.pdf?v=1&amp;id=51\"", preview.GetHtmlStringByEventID(5).Html);
            }
            // A new instance is used for the call with the flag true, which puts the document into
            // an iframe in the HTML.
            using (var preview = new PreviewGetDictionary())
            {
                Assert.Contains("<iframe src=\"https://docs/decision.pdf?v=1&amp;id=51\"", preview.GetEventPreviewByDBId(51, true).Html);
            }
        }
    }
}

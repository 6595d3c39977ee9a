/*
 * Checks the account-statement builder against one seeded case. The constructor seeds that case
 * and its lookup rows once. Each test then calls AccountPage for either the HTML statement or the
 * model lists, and checks labels, formatted sums, running balances and row order. The last two
 * tests add rows of their own under other licenses, events or cases, so the shared seed stays
 * untouched. The other rows they add show what each method must leave out.
 */
using System;
using System.Linq;
using NetHozlapCommon.Data.ExtractData.CaseInfo;
using NetHozlapCommon.Data.SysTable;
using NetHozlapCommon.Shared;
using Xunit;

namespace NetHozlapCommon.Data.Tests
{
    /// <summary>
    /// Joins the xUnit collection named "Database", so these tests never run in parallel with the
    /// other classes in it that write to the same tables.
    /// </summary>
    [Collection("Database")]
    public class AccountPageTests
    {
        /// <summary>
        /// Type suffix of account activity rows, passed to PreviewTests.EntityRow, which prefixes
        /// the entity namespace.
        /// </summary>
        const string Account = "AccountActivityPageForLawyer";
        /// <summary>
        /// Static because xUnit builds a new instance for every test; without it the constructor
        /// would insert the same keys again on each test.
        /// </summary>
        static bool caseInserted = false;

        /// <summary>
        /// Case 500-9 of license L9: a debt of 1,000 on 01/11/2026, then on 20/11/2026 a receipt
        /// of 300 and interest of 50. Its united case 900-9 has only rows of the old system.
        /// </summary>
        public AccountPageTests()
        {
            // The return also skips the cache build below, so the system-table cache is built
            // once, right after the first seed.
            if (caseInserted) return;
            caseInserted = true;
            DatabaseFixture.Execute(@"
                INSERT INTO rt_FinancialDebtFundType VALUES (5, 'קרן פסק דין'), (6, 'קרן הוצאות');
                INSERT INTO rt_FinancialReceiptType VALUES (1, 'קבלה ממס""ב');
                INSERT INTO rt_FinancialRegistrationDebtEntryType VALUES (2, 'רישום חוב');
                INSERT INTO rt_FinancialDebtComponentType VALUES (3, 'ריבית');
                INSERT INTO rt_DebtFundChangeReason VALUES (4, 'פסק דין');
                INSERT INTO UnitedCase VALUES ('500-9', 'L9', '900-9');" +
                PreviewTests.EntityRow(91, Account, "{\"ActivityDate\":\"2026-11-01T00:00:00\",\"DebtEntryId\":1,\"DebtFundDebt\":1000,\"DebtEntryTypeId\":2,\"DebtFundTypeId\":5,\"ReasonId\":4,\"SourceCaseSequenceNum\":\"A100\"}", 9, "500-9", license: "L9") +
                PreviewTests.EntityRow(92, Account, "{\"ActivityDate\":\"2026-11-20T00:00:00\",\"DebtEntryId\":3,\"DebtFundDebt\":50,\"DebtEntryTypeId\":2,\"DebtComponentTypeId\":3,\"DebtFundTypeId\":6}", 9, "500-9", license: "L9") +
                PreviewTests.EntityRow(93, Account, "{\"ActivityDate\":\"2026-11-20T00:00:00\",\"DebtEntryId\":2,\"ReceiptNumber\":7001,\"DebtFundCredit\":300,\"ReceiptTypeId\":1,\"DebtFundTypeId\":5,\"PaymentOrderId\":77,\"PayeeName\":\"דן כהן\"," +
                    "\"DebtCaseBalance\":750,\"DebtFundsList\":[{\"DebtFundTypeId\":5,\"DebtFundBalance\":700},{\"DebtFundTypeId\":6,\"DebtFundBalance\":0}]}", 9, "500-9", license: "L9") +
                PreviewTests.EntityRow(94, "AccountActivityOldPageForLawyer", "{\"RegistryDate\":\"2019-03-04T00:00:00\",\"BankPageID\":12,\"ReasonDesc\":\"תשלום ישן\",\"Sum\":400,\"DebtBalance\":600}", 9, "900-9", license: "L9"));
            // Runs after the lookup inserts above, so the cache holds their labels; the HTML and
            // model tests read fund, receipt, entry-type and reason names from it.
            _SysTableCacheHelper.CreateSysTableCache();
        }

        /// <summary>
        /// The expected balances trace through the three rows: the debt of 1,000 plus interest of
        /// 50 gives 1,050, and the receipt of 300 then leaves 750, the DebtCaseBalance of that
        /// receipt.
        /// </summary>
        [Fact]
        public void GetAccountPage_GivesFundsRowsAndBalanceThenTheUnitedCase()
        {
            string html = new AccountPage().GetAccountPage("500-9", "L9");

            // The heading pairs the date of the latest activity with the case balance, written
            // with two decimals.
            Assert.Contains("חוב לתאריך 20/11/2026  750.00", html);
            Assert.Contains("<td style=\"border: 1px solid gray\">קרן פסק דין</td><td style=\"border: 1px solid gray\">700.00</td>", html);
            // Fund 6 has a balance of 0 in DebtFundsList and must not get a row, while fund 5 with
            // 700 does.
            Assert.DoesNotContain("<td style=\"border: 1px solid gray\">קרן הוצאות</td>", html);
            // A credit is shown as a negative amount, and the receipt number links to its payment
            // order as case and PaymentOrderId, with the ampersand HTML-encoded.
            Assert.Contains("<td style=\"border: 1px solid gray\">קבלה ממס\"ב</td><td dir=\"ltr\" style=\"text-align:right;border: 1px solid gray\">-300.00</td><td style=\"border: 1px solid gray\">750.00</td>" +
                "<td style=\"border: 1px solid gray\"><a href=\"kl_preview_account_row:500-9&amp;77\">7001</a>", html);
            Assert.Contains("<td style=\"border: 1px solid gray\">ריבית</td><td dir=\"ltr\" style=\"text-align:right;border: 1px solid gray\">50.00</td><td style=\"border: 1px solid gray\">1,050.00</td>", html);
            // The debt row links to its SourceCaseSequenceNum, with an empty middle part between
            // the two encoded ampersands.
            Assert.Contains("<td style=\"border: 1px solid gray\">1,000.00</td><td style=\"border: 1px solid gray\"><a href=\"kl:500-9&amp;&amp;A100\">A100</a>", html);
            // Entry type and change reason are split by a line break; newlines are normalized
            // first, so the check passes on any platform.
            Assert.Contains("רישום חוב\r\n<br/>פסק דין", html.Replace(Environment.NewLine, "\r\n"));
            int united = html.IndexOf("תיק איחוד 500-9");
            // The united-case section must exist and must come before the old-system heading, so
            // rows of case 900-9 follow those of 500-9.
            Assert.True(united > 0 && html.IndexOf("דף חשבון מערכת ישנה") > united);
            Assert.Contains("<td style=\"border: 1px solid gray\">תשלום ישן</td><td dir=\"ltr\" style=\"text-align:right;border: 1px solid gray\">400.00</td>", html);
        }

        /// <summary>
        /// The expected rows run receipt, interest, debt, the reverse of the order they were seeded
        /// in.
        /// </summary>
        [Fact]
        public void GetAccountsModelLists_GiveTheRowsAndTheFunds()
        {
            var rows = new AccountPage().GetAccountsModelList("500-9", "L9");
            var legalOffice = new AccountPage().GetAccountsModelListInLegalOffice("500-9", "L9");

            // For a receipt the sequence field holds the receipt number, the amount is the negated
            // credit, and DebtEntryType holds the fund-type label; the interest row has no
            // sequence number.
            Assert.Equal(new[] { "7001|-300|קרן פסק דין", "|50|קרן הוצאות", "A100|1000|קרן פסק דין" }, rows.Select(m => m.SourceCaseSequenceNum + "|" + m.DebtFundDebt + "|" + m.DebtEntryType));
            // CalculationBalance is the running balance after each row, the same 750, 1,050 and
            // 1,000 the HTML shows.
            Assert.Equal(new[] { 750f, 1050f, 1000f }, legalOffice.AccountList.Select(m => m.CalculationBalance));
            // Only funds with a non-zero balance are listed, with the balance formatted to two
            // decimals.
            Assert.Equal(new[] { "קרן פסק דין=700.00" }, legalOffice.DebtFundsList.Select(m => m.Key + "=" + m.Value));
        }

        /// <summary>
        /// License L8 keeps these rows apart from the constructor's L9 case.
        /// </summary>
        [Fact]
        public void GetAllAccoutPageByLicenseInLastMonth_GivesTheRowsOfTheLast45Days()
        {
            // Creation dates are set relative to today, 10 days, 60 days and 1 minute back, so the
            // test does not depend on when it runs; the cutoff must lie between 10 and 60 days.
            DatabaseFixture.Execute(
                PreviewTests.EntityRow(95, Account, "{\"ActivityDate\":\"2026-01-01T00:00:00\",\"DebtEntryId\":1,\"DebtFundDebt\":120}", 9, "510-1", license: "L8", dateCreated: Helper.ToMsSqlDate(DateTime.Now.Date.AddDays(-10))) +
                PreviewTests.EntityRow(96, Account, "{\"ActivityDate\":\"2026-01-01T00:00:00\",\"DebtEntryId\":2,\"DebtFundDebt\":340}", 9, "520-1", license: "L8", dateCreated: Helper.ToMsSqlDate(DateTime.Now.Date.AddDays(-60))) +
                PreviewTests.EntityRow(97, Account, "{\"ActivityDate\":\"2026-01-02T00:00:00\",\"DebtEntryId\":3,\"DebtFundDebt\":560}", 9, "530-1", license: "L8", dateCreated: Helper.ToMsSqlDate(DateTime.Now.AddMinutes(-1))));

            string html = new AccountPage().GetAllAccoutPageByLicenseInLastMonth("L8");

            // The result is a whole HTML document, not a fragment.
            Assert.StartsWith("<!DOCTYPE html>", html);
            Assert.Contains("רשיון L8", html);
            Assert.Contains("<td style=\"border: 1px solid gray\">510-1</td>", html);
            Assert.Contains("120.00", html);
            Assert.Contains("<td style=\"border: 1px solid gray\">530-1</td>", html);
            Assert.DoesNotContain("520-1", html);
        }

        /// <summary>
        /// Events 25 and 26 share an event type but belong to different cases, so only the case
        /// filter can tell their rows apart.
        /// </summary>
        [Fact]
        public void GetUpdatePaymentOrderData_GivesThatOrdersUpdatesNewestFirst()
        {
            DatabaseFixture.Execute(@"
                INSERT INTO Events VALUES (25, 2510, 'update', NULL, 1, '500-9', 'L9'), (26, 2510, 'update', NULL, 1, '501-9', 'L9');
                INSERT INTO rt_PaymentOrderStatus VALUES (2, 'שולם'), (3, 'בוטל');
                INSERT INTO rt_SAPPaymentMethodType VALUES ('C', 'שיק'), ('M', 'מס""ב');" +
                PreviewTests.EntityRow(251, "UpdatePaymentOrderData", "{\"PaymentOrderId\":77,\"OrderDate\":\"2026-11-03T00:00:00\",\"PaymentOrderStatusID\":3,\"PaymentMethodTypeID\":\"M\",\"PaymentIdentifier\":\"111\",\"RefundSum\":10}", 25, "500-9") +
                PreviewTests.EntityRow(252, "UpdatePaymentOrderData", "{\"PaymentOrderId\":77,\"OrderDate\":\"2026-11-05T00:00:00\",\"PaymentOrderStatusID\":2,\"PaymentMethodTypeID\":\"C\",\"PaymentIdentifier\":\"222\",\"RefundSum\":20}", 25, "500-9") +
                PreviewTests.EntityRow(253, "UpdatePaymentOrderData", "{\"PaymentOrderId\":78,\"PaymentIdentifier\":\"333\"}", 25, "500-9") +
                PreviewTests.EntityRow(261, "UpdatePaymentOrderData", "{\"PaymentOrderId\":77,\"PaymentIdentifier\":\"444\"}", 26, "501-9"));

            // Both the model call and the HTML call are checked on the same data.
            var updates = new AccountPage().GetUpdatePaymentOrderDataInLegalOffice("L9", "500-9", 77);
            string html = new AccountPage().GetUpdatePaymentOrderData("L9", "500-9", 77);

            // Rows come newest order date first, with status and payment-method codes turned into
            // their labels and RefundSum given two decimals.
            Assert.Equal(new[] { "05/11/2026|שולם|שיק|222|20.00", "03/11/2026|בוטל|מס\"ב|111|10.00" }, updates.Select(m => string.Join("|", m.Select(v => v.Value))));
            Assert.Contains("<td style=\"border: 1px solid gray\">05/11/2026</td><td style=\"border: 1px solid gray\">שולם</td><td style=\"border: 1px solid gray\">שיק</td><td style=\"border: 1px solid gray\">222</td>", html);
            Assert.True(html.IndexOf("222") < html.IndexOf("111"));
            // Row 253 belongs to payment order 78 and row 261 to case 501-9, so neither may
            // appear.
            Assert.DoesNotContain("333", html);
            Assert.DoesNotContain("444", html);
        }
    }
}

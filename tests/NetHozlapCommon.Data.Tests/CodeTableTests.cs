/*
 * Integration tests that seed code tables through DatabaseFixture.Execute and check the lookups
 * the library builds from them. Each test inserts rows first and only then builds the cache or the
 * lookup object, so the values read back must come from those rows. The tests share one database
 * through the "Database" collection, which also keeps xUnit from running them in parallel.
 */
using System.Collections.Generic;
using System.Linq;
using NetHozlapCommon.Data.SysTable;
using Xunit;

namespace NetHozlapCommon.Data.Tests
{
    [Collection("Database")]
    public class CodeTableTests
    {
        [Fact]
        public void CreateSysTableCache_FillsEveryDictionaryFromItsTable()
        {
            // Every table gets exactly one row, so each dictionary should hold that row plus
            // whatever the cache adds itself.
            DatabaseFixture.Execute(@"
                INSERT INTO rt_FinancialReceiptType VALUES (101, 'קבלה');
                INSERT INTO rt_FinancialRegistrationDebtEntryType VALUES (102, 'רישום חוב');
                INSERT INTO rt_FinancialRegistrationTransactionType VALUES (103, 'תנועה');
                INSERT INTO rt_FinancialDebtComponentType VALUES (104, 'רכיב');
                INSERT INTO rt_FinancialDebtFundLastChangeResonType VALUES (105, 'שינוי אחרון');
                INSERT INTO rt_InfoOrderStatusType VALUES (106, 'סטטוס הזמנה');
                INSERT INTO rt_InfoEntityType VALUES (107, 'ישות');
                INSERT INTO rt_InformationSource VALUES (108, 'מקור מידע');
                INSERT INTO rt_AddressType VALUES (109, 'כתובת');
                INSERT INTO rt_DeliveryChangeStatus VALUES (110, 'מסירה');
                INSERT INTO rt_ExecutionProceedingState VALUES (111, 'מצב הליך');
                INSERT INTO rt_SeizureHolders VALUES (0, 'ללא מחזיק');
                INSERT INTO rt_FinancialDebtFundType VALUES (113, 'קרן');
                INSERT INTO rt_DebtFundChangeReason VALUES (114, 'סיבת שינוי')");

            _SysTableCacheHelper.CreateSysTableCache();

            // The first eleven dictionaries here line up with the keys 101 to 111 seeded above, so
            // the list order matters for the next assertion.
            var dictionaries = new List<Dictionary<int, string>> {
                FinancialReceiptType.financialReceiptType, FinancialRegistrationDebtEntryType.financialRegistrationDebtEntryType,
                FinancialRegistrationTransactionType.financialRegistrationTransactionType, FinancialDebtComponentType.financialDebtComponentType,
                FinancialDebtFundLastChangeResonType.financialDebtFundLastChangeResonType, InfoOrderStatusType.infoOrderStatusType,
                InfoEntityType.infoEntityType, InformationSource.informationSource, AddressType.addressType,
                DeliveryChangeStatus.deliveryChangeStatus, ExecutionProceedingState.executionProceedingState,
                SeizureHolders.seizureHolders, FinancialDebtFundType.financialDebtFundType, DebtFundChangeReason.debtFundChangeReason };
            // Index i maps to key 101 + i: i = 0 reads 101 from the receipt-type dictionary, and i
            // = 10 reads 111 from the proceeding-state dictionary.
            Assert.Equal(new[] { "קבלה", "רישום חוב", "תנועה", "רכיב", "שינוי אחרון", "סטטוס הזמנה", "ישות", "מקור מידע", "כתובת", "מסירה", "מצב הליך" },
                dictionaries.Take(11).Select((d, i) => d[101 + i]));
            Assert.Equal("קרן", FinancialDebtFundType.financialDebtFundType[113]);
            Assert.Equal("סיבת שינוי", DebtFundChangeReason.debtFundChangeReason[114]);
            Assert.Equal("ללא מחזיק", SeizureHolders.seizureHolders[0]);
            // The cache is expected to add an empty string at key 0 to every dictionary, but
            // SeizureHolders keeps the description from its own seeded row 0.
            Assert.All(dictionaries.Where(d => d != SeizureHolders.seizureHolders), d => Assert.Equal("", d[0]));
        }

        [Fact]
        public void GetCaseCloseReasonByCaseType_GivesTheReasonsLinkedToThatCaseType()
        {
            DatabaseFixture.Execute(@"
                INSERT INTO rt_CaseCloseReason VALUES (5, 'בקשת זוכה'), (7, 'איפוס חוב'), (10, 'החלטת רשם');
                INSERT INTO rt_CaseCloseReasonByCaseType VALUES (5, 1), (7, 1), (10, 2)");

            using (var byCaseType = new CaseCloseReasonByCaseType(true))
            {
                // The results are sorted before comparing because the test does not rely on the
                // order the method returns.
                Assert.Equal(new[] { "5 בקשת זוכה", "7 איפוס חוב" }, byCaseType.GetCaseCloseReasonByCaseType(1).Select(m => m.RowKey + " " + m.VALUE).OrderBy(m => m));
                Assert.Equal(new[] { "10 החלטת רשם" }, byCaseType.GetCaseCloseReasonByCaseType(2).Select(m => m.RowKey + " " + m.VALUE));
            }
            // An instance built without the true argument is expected to return nothing, even
            // though matching rows exist.
            Assert.Empty(new CaseCloseReasonByCaseType().GetCaseCloseReasonByCaseType(1));
        }

        [Fact]
        public void SeizurePropertyTypeGetList_GivesNetworkTypesByDescription()
        {
            DatabaseFixture.Execute("INSERT INTO rt_SeizurePropertyType VALUES (1, 'חשבון עו\"ש', 1), (8, 'כספת', 0), (10, 'קופת גמל', 1), (2, 'בטוח', 1)");

            using (var propertyType = new SeizurePropertyType(true))
            {
                // Type 8 is left out because its third column is 0, and the rest follow the Hebrew
                // alphabetical order of their descriptions.
                Assert.Equal(new[] { 2, 1, 10 }, propertyType.GetList().Select(m => m.PropertyTypeID));
            }
        }
    }
}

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
            DatabaseFixture.Execute(@"
                INSERT INTO rt_FinancialReceiptType VALUES (1, 'קבלה');
                INSERT INTO rt_InformationSource VALUES (3, 'מקור מידע');
                INSERT INTO rt_SeizureHolders VALUES (0, 'ללא מחזיק');
                INSERT INTO rt_FinancialDebtFundType VALUES (5, 'קרן פסק דין')");

            _SysTableCacheHelper.CreateSysTableCache();

            Assert.Equal("קבלה", FinancialReceiptType.financialReceiptType[1]);
            Assert.Equal("מקור מידע", InformationSource.informationSource[3]);
            Assert.Equal("ללא מחזיק", SeizureHolders.seizureHolders[0]);
            Assert.Equal("קרן פסק דין", FinancialDebtFundType.financialDebtFundType[5]);
            Assert.Equal("", AddressType.addressType[0]);
        }
    }
}

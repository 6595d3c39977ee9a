using System.Data.SqlClient;

namespace NetHozlapCommon.Data.ExtractData.CaseInfo
{
    /// <summary>
    /// The united case that a case of a license was joined into.
    /// </summary>
    public class UnitedCase
    {
        /// <summary>
        /// The united case's number, or an empty string when the case is in none.
        /// </summary>
        public string GetUnitedCase(string caseNumber, string licId)
        {
            using (DataAccess db = new DataAccess())
            {
                return db.ExecuteScalar("SELECT UnitedCaseNumber FROM UnitedCase WHERE CaseNumber = @CaseNumber AND LicenseNumber = @LicenseNumber", 30,
                    new SqlParameter("@CaseNumber", caseNumber ?? string.Empty), new SqlParameter("@LicenseNumber", licId ?? string.Empty));
            }
        }
    }
}

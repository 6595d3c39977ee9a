using System.Data.SqlClient;
using NetHozlapCommon.Model.Events.Entity;
using NetHozlapCommon.Shared;

namespace NetHozlapCommon.Data
{
    /// <summary>
    /// Tables and lookups of the local database that more than one class uses.
    /// </summary>
    public static class LocalRepository
    {
        /// <summary>
        /// Drops the table if it is there and creates it anew with the columns given. SQL names
        /// are not case sensitive, so a lower-cased name still meets inserts under the original.
        /// </summary>
        public static void CreateTable(string tableName, string columns, bool normalise_tablename = false)
        {
            if (normalise_tablename) tableName = tableName.ToLowerInvariant();
            using (DataAccess db = new DataAccess())
            {
                db.BulkExecute("DROP TABLE IF EXISTS " + tableName);
                db.BulkExecute("CREATE TABLE " + tableName + " (" + columns + ")");
                db.BulkCommit();
            }
        }

        /// <summary>
        /// The name of the case's debtor with that ordinal number, or an empty string.
        /// </summary>
        public static string GetDebtorName(string caseNumber, int ordinalNumber)
        {
            using (DataAccess db = new DataAccess())
            {
                SqlDataReader dr = db.ExecuteReader("SELECT Entity FROM EntityDB WHERE EntityType = 'NetHozlapCommon.Model.Events.Entity.CasePartyDebtor' AND CaseNumber = @CaseNumber",
                    30, new SqlParameter("@CaseNumber", caseNumber ?? string.Empty));
                string debtorName = string.Empty;
                while (dr.Read())
                {
                    CasePartyDebtor debtor = (CasePartyDebtor)Helper.DesrializeJson(Helper.nzStr(dr["Entity"]), typeof(CasePartyDebtor));
                    if (debtor.OrdinalNumber == ordinalNumber)
                    {
                        debtorName = Helper.nzStr(debtor.DebtorName);
                        break;
                    }
                }
                dr.Dispose();
                dr = null;
                return debtorName;
            }
        }
    }
}

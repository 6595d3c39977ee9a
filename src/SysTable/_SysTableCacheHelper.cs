/*
 * Loads reference tables from the database into the static lookup dictionaries of the SysTable
 * classes. CreateSysTableCache builds a temporary instance, whose constructor opens one
 * DataAccess, runs each loader in turn on that connection, and disposes the instance when done.
 * Every loader follows the same steps: read all rows of one rt_ table, assign a fresh dictionary
 * to the target static field, add each row as a key and its text, close the reader, and make sure
 * key 0 exists with empty text. The static fields are shared across the process, so callers see
 * whatever the last run left in them.
 */
using System;
using System.Collections.Generic;
using NetHozlapCommon.Shared;

namespace NetHozlapCommon.Data.SysTable
{
    /// <summary>
    /// Instances exist only to hold the connection for the loaders; every result lands in other
    /// classes' static fields.
    /// </summary>
    public class _SysTableCacheHelper : IDisposable
    {
        /// <summary>
        /// Opened by the constructor and shared by every loader; null after Dispose.
        /// </summary>
        private DataAccess db;
        /// <summary>
        /// Opening the connection here means an instance is ready for the loaders without a
        /// separate setup call.
        /// </summary>
        public _SysTableCacheHelper()
        {
            InitDataAccess();
        }

        /// <summary>
        /// Entry point for filling the cache, and calling it again reloads each listed table from
        /// scratch. If a loader throws, for example on a duplicate key, the using declaration still
        /// disposes the connection. Tables after the failing one keep their previous contents, and
        /// the failing one keeps the rows added before the error.
        /// </summary>
        public static void CreateSysTableCache()
        {
            using _SysTableCacheHelper tmpSystem = new _SysTableCacheHelper();
            // The tables do not depend on each other, so the order only decides which ones are
            // already refreshed if a later load fails.
            tmpSystem.rt_FinancialReceiptType();
            tmpSystem.rt_FinancialRegistrationDebtEntryType();
            tmpSystem.rt_FinancialRegistrationTransactionType();
            tmpSystem.rt_FinancialDebtComponentType();
            tmpSystem.rt_FinancialDebtFundLastChangeResonType();
            tmpSystem.rt_InfoOrderStatusType();
            tmpSystem.rt_InfoEntityType();
            tmpSystem.rt_InformationSource();
            tmpSystem.rt_AddressType();
            tmpSystem.rt_DeliveryChangeStatus();
            tmpSystem.rt_ExecutionProceedingState();
            tmpSystem.rt_SeizureHolders();
            // These two loaders follow the same pattern for rt_FinancialDebtFundType and
            // rt_DebtFundChangeReason.
            tmpSystem.rt_FinancialDebtFundType();
            tmpSystem.rt_DebtFundChangeReason();
        }

        /// <summary>
        /// Fills FinancialReceiptType.financialReceiptType from the RowKey and VALUE columns. The
        /// loaders below differ only in table and target, and two of them also differ in column
        /// names.
        /// </summary>
        private void rt_FinancialReceiptType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_FinancialReceiptType");
            // A new dictionary replaces the old one before reading, so rows deleted from the table
            // also disappear from the cache. Code that reads the field during the load sees a
            // partly filled dictionary.
            FinancialReceiptType.financialReceiptType = new Dictionary<int, string>();
            while (dr.Read())
            {
                // Dictionary.Add throws ArgumentException when two rows give the same key, which
                // ends the whole load. Helper.nzInt and Helper.nzStr convert each column value.
                FinancialReceiptType.financialReceiptType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            // Closing here releases the reader before the next loader asks the same DataAccess for
            // another one.
            dr.Close();
            dr = null;
            // Runs after the read, so a row with key 0 from the table keeps its own text.
            AddKeyZeroIfNotExist(ref FinancialReceiptType.financialReceiptType);
        }

        private void rt_FinancialRegistrationDebtEntryType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_FinancialRegistrationDebtEntryType");
            FinancialRegistrationDebtEntryType.financialRegistrationDebtEntryType = new Dictionary<int, string>();
            while (dr.Read())
            {
                FinancialRegistrationDebtEntryType.financialRegistrationDebtEntryType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref FinancialRegistrationDebtEntryType.financialRegistrationDebtEntryType);
        }

        private void rt_FinancialRegistrationTransactionType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_FinancialRegistrationTransactionType");
            FinancialRegistrationTransactionType.financialRegistrationTransactionType = new Dictionary<int, string>();
            while (dr.Read())
            {
                FinancialRegistrationTransactionType.financialRegistrationTransactionType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref FinancialRegistrationTransactionType.financialRegistrationTransactionType);
        }

        private void rt_FinancialDebtComponentType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_FinancialDebtComponentType");
            FinancialDebtComponentType.financialDebtComponentType = new Dictionary<int, string>();
            while (dr.Read())
            {
                FinancialDebtComponentType.financialDebtComponentType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref FinancialDebtComponentType.financialDebtComponentType);
        }

        private void rt_FinancialDebtFundLastChangeResonType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_FinancialDebtFundLastChangeResonType");
            FinancialDebtFundLastChangeResonType.financialDebtFundLastChangeResonType = new Dictionary<int, string>();
            while (dr.Read())
            {
                FinancialDebtFundLastChangeResonType.financialDebtFundLastChangeResonType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref FinancialDebtFundLastChangeResonType.financialDebtFundLastChangeResonType);
        }

        private void rt_InfoOrderStatusType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_InfoOrderStatusType");
            InfoOrderStatusType.infoOrderStatusType = new Dictionary<int, string>();
            while (dr.Read())
            {
                InfoOrderStatusType.infoOrderStatusType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref InfoOrderStatusType.infoOrderStatusType);
        }

        private void rt_InfoEntityType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_InfoEntityType");
            InfoEntityType.infoEntityType = new Dictionary<int, string>();
            while (dr.Read())
            {
                InfoEntityType.infoEntityType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref InfoEntityType.infoEntityType);
        }

        private void rt_InformationSource()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_InformationSource");
            InformationSource.informationSource = new Dictionary<int, string>();
            while (dr.Read())
            {
                // This table uses InformationSourceID and InformationSourceName instead of RowKey
                // and VALUE.
                InformationSource.informationSource.Add(Helper.nzInt(dr["InformationSourceID"]), Helper.nzStr(dr["InformationSourceName"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref InformationSource.informationSource);
        }

        private void rt_AddressType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_AddressType");
            AddressType.addressType = new Dictionary<int, string>();
            while (dr.Read())
            {
                AddressType.addressType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref AddressType.addressType);
        }
        
        private void rt_DeliveryChangeStatus()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_DeliveryChangeStatus");
            DeliveryChangeStatus.deliveryChangeStatus = new Dictionary<int, string>();
            while (dr.Read())
            {
                DeliveryChangeStatus.deliveryChangeStatus.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref DeliveryChangeStatus.deliveryChangeStatus);
        }

        private void rt_ExecutionProceedingState()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_ExecutionProceedingState");
            ExecutionProceedingState.executionProceedingState = new Dictionary<int, string>();
            while (dr.Read())
            {
                ExecutionProceedingState.executionProceedingState.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref ExecutionProceedingState.executionProceedingState);
        }

        private void rt_SeizureHolders()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_SeizureHolders");
            SeizureHolders.seizureHolders = new Dictionary<int, string>();
            while (dr.Read())
            {
                // Keyed by HolderID with HolderDesc as its text, unlike the RowKey/VALUE tables.
                SeizureHolders.seizureHolders.Add(Helper.nzInt(dr["HolderID"]), Helper.nzStr(dr["HolderDesc"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref SeizureHolders.seizureHolders);
        }

        private void rt_FinancialDebtFundType()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_FinancialDebtFundType");
            FinancialDebtFundType.financialDebtFundType = new Dictionary<int, string>();
            while (dr.Read())
            {
                FinancialDebtFundType.financialDebtFundType.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref FinancialDebtFundType.financialDebtFundType);
        }

        private void rt_DebtFundChangeReason()
        {
            System.Data.SqlClient.SqlDataReader dr = db.ExecuteReader("SELECT * FROM rt_DebtFundChangeReason");
            DebtFundChangeReason.debtFundChangeReason = new Dictionary<int, string>();
            while (dr.Read())
            {
                DebtFundChangeReason.debtFundChangeReason.Add(Helper.nzInt(dr["RowKey"]), Helper.nzStr(dr["VALUE"]));
            }
            dr.Close();
            dr = null;
            AddKeyZeroIfNotExist(ref DebtFundChangeReason.debtFundChangeReason);
        }

        /// <summary>
        /// Makes a lookup of key 0 return an empty string instead of throwing. For example, a table
        /// with keys 1 and 2 ends with keys 0, 1 and 2, where 0 maps to "". A table that already
        /// holds key 0 is left unchanged.
        /// </summary>
        private void AddKeyZeroIfNotExist(ref Dictionary<int, string> obj)
        {
            if (!obj.ContainsKey(0))
                obj.Add(0, "");
        }

        /// <summary>
        /// Skips creation when a connection already exists, so each instance opens at most one
        /// DataAccess.
        /// </summary>
        private void InitDataAccess()
        {
            if (db != null) return;
            db = new DataAccess();
        }
        /// <summary>
        /// Releases the connection, and a repeated call returns at once because the field is then
        /// null.
        /// </summary>
        public void Dispose()
        {
            if (db == null) return;
            db.Dispose();
            db = null;
        }
    }


}

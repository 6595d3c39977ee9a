/*
 * Loads the close reasons allowed for one case type by joining the link table
 * rt_CaseCloseReasonByCaseType to rt_CaseCloseReason. The class is both the row object (RowKey,
 * VALUE) and the loader. Only an instance built with connectDB true holds a DataAccess.
 * GetCaseCloseReasonByCaseType reads rows through that DataAccess and hands each row to
 * ReaderToObject, which builds a new unconnected instance. Dispose releases the DataAccess and can
 * be called more than once.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NetHozlapCommon.Shared;

namespace NetHozlapCommon.Data.SysTable
{
    public class CaseCloseReasonByCaseType : IDisposable
    {
        /// <summary>
        /// Null unless the bool constructor ran with true; Dispose sets it back to null.
        /// </summary>
        DataAccess db;
        public int RowKey { get; set; }
        public String VALUE { get; set; }

        public CaseCloseReasonByCaseType()
        {
        }

        public CaseCloseReasonByCaseType(bool connectDB)
        {
            if (connectDB)
            {
                InitDataAccess();
            }
        }

        /// <summary>
        /// Any exception yields an empty list, so callers cannot tell a failure from a case type
        /// with no reasons. This includes the one raised when db is null after the parameterless
        /// constructor or Dispose.
        /// </summary>
        public List<CaseCloseReasonByCaseType> GetCaseCloseReasonByCaseType(int caseTypeID)
        {
            try
            {
                var lst = new List<CaseCloseReasonByCaseType>();

                // The query returns the columns of rt_CaseCloseReason, joined on RowKey. Only rows
                // whose link VALUE is caseTypeID are kept.
                var dr = db.ExecuteReader(@"SELECT rt_CaseCloseReason.*
                                          FROM rt_CaseCloseReasonByCaseType
                                          INNER JOIN rt_CaseCloseReason on rt_CaseCloseReason.RowKey = rt_CaseCloseReasonByCaseType.RowKey
                                          WHERE rt_CaseCloseReasonByCaseType.VALUE=@CaseTypeID", 30, new SqlParameter("@CaseTypeID", caseTypeID));
                try
                {
                    while (dr.Read())
                    {
                        lst.Add(ReaderToObject(dr));
                    }
                }
                finally
                {
                    // The reader is disposed even when a row fails to map. The outer catch then
                    // discards the rows already collected.
                    dr.Dispose();
                }
                dr = null;

                return lst;
            }
            catch (Exception)
            {
                return new List<CaseCloseReasonByCaseType>();
            }
        }

        /// <summary>
        /// RowKey and VALUE are read from rt_CaseCloseReason's columns, the only ones the query
        /// selects; the rows hold no DataAccess, so disposing them does nothing.
        /// </summary>
        private CaseCloseReasonByCaseType ReaderToObject(System.Data.IDataReader dr)
        {
            var m = new CaseCloseReasonByCaseType()
                {
                    RowKey = Helper.nzInt(dr["RowKey"]),
                    VALUE = Helper.nzStr(dr["VALUE"]),
                };
            return m;
        }

        void InitDataAccess()
        {
            if (db != null)
            {
                return;
            }

            db = new DataAccess();

        }

        public void Dispose()
        {
            if (db == null)
            {
                return;
            }

            db.Dispose();
            db = null;

        }
    }
}

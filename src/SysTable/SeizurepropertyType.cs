/*
 * Describes the kinds of property that can be seized in two ways: a fixed in-memory list of 29
 * kinds, each with an IsByNetwork flag, and a database read that returns only the rows flagged
 * IsByNetwork=1. Database access is opt-in. Only the constructor given true opens a DataAccess,
 * which GetList needs and Dispose releases. Each row read from the database becomes an object
 * through ReaderToObject, which builds it without opening a connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using NetHozlapCommon.Shared;

namespace NetHozlapCommon.Data.SysTable
{
    public class SeizurePropertyType : IDisposable
    {
        /// <summary>
        /// Fixed list that does not depend on the database, and GetList does not read it.
        /// IsByNetwork is 1 or 0 here, and descriptions are not unique (IDs 21 and 23 share one),
        /// so identify entries by PropertyTypeID.
        /// </summary>
        public static List<SeizurePropertyType> seizurePropertyType = new List<SeizurePropertyType>()
        {
           new SeizurePropertyType(){ PropertyTypeID = 1,  PropertyTypeDesc = "חשבון עו\"ש",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 2,  PropertyTypeDesc = "שיקים שטרות",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 3,  PropertyTypeDesc = "פיקדונות בשקלים",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 4,  PropertyTypeDesc = "פיקדונות במט\"ח",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 5,  PropertyTypeDesc = "כלל הנכסים	",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 6,  PropertyTypeDesc = "תכניות חסכון	",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 7,  PropertyTypeDesc = "אחר	",IsByNetwork=0 },
           new SeizurePropertyType(){ PropertyTypeID = 8,  PropertyTypeDesc = "כספת",IsByNetwork=0 },
           new SeizurePropertyType(){ PropertyTypeID = 9,  PropertyTypeDesc = "יהלומים",IsByNetwork=0 },
           new SeizurePropertyType(){ PropertyTypeID = 10, PropertyTypeDesc = "קופת גמל",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 11, PropertyTypeDesc = "חשבון הפקדות עובד	",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 12, PropertyTypeDesc = "משכורת",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 13, PropertyTypeDesc = "בטוח כללי (אלמנטרי)",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 14, PropertyTypeDesc = "בטוח חיים - ריסק",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 15, PropertyTypeDesc = "בטוח חיים - מנהלים",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 16, PropertyTypeDesc = "בטוח חיים - פרט",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 17, PropertyTypeDesc = "סוכן / ספק	",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 18, PropertyTypeDesc = "עובדים	",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 19, PropertyTypeDesc = "כספים וזכויות לקבלת כספים",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 20, PropertyTypeDesc = "שכר דירה",IsByNetwork=0 },
           new SeizurePropertyType(){ PropertyTypeID = 21, PropertyTypeDesc = "קצבה/גמלה",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 22, PropertyTypeDesc = "נדל\"ן",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 23, PropertyTypeDesc = "קצבה/גמלה",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 24, PropertyTypeDesc = "ביטוח לאומי",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 25, PropertyTypeDesc = "בטוח בריאות",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 26, PropertyTypeDesc = "בטוח אחר",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 27, PropertyTypeDesc = "תביעות בטוח חיים/קופ\"ג",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 28, PropertyTypeDesc = "תביעות פנסיה",IsByNetwork=1 },
           new SeizurePropertyType(){ PropertyTypeID = 29, PropertyTypeDesc = "ניירות ערך",IsByNetwork=1 },

        };

        /// <summary>
        /// Stays null unless the constructor was given true, and GetList needs it to be set.
        /// </summary>
        private DataAccess db;
        private string licenseNumber = string.Empty;

        public SeizurePropertyType() { }
        public int PropertyTypeID { get; set; }
        public string PropertyTypeDesc { get; set; }
        public int IsByNetwork { get; set; }

        /// <summary>
        /// Passing false gives an object with no connection, as ReaderToObject does for each row.
        /// Passing true opens one DataAccess, which the caller must release with Dispose.
        /// </summary>
        public SeizurePropertyType(Boolean connectDB)
        {
            if (connectDB) InitDataAccess();
        }

        /// <summary>
        /// Reads rt_SeizurePropertyType and keeps only the IsByNetwork=1 rows, sorted by
        /// description, so unlike the static list it leaves out kinds flagged 0. An empty table
        /// gives an empty list. The instance must have been built with true.
        /// </summary>
        public List<SeizurePropertyType> GetList()
        {
            List<SeizurePropertyType> list = new List<SeizurePropertyType>();

            IDataReader dr = db.ExecuteReader(String.Format("SELECT * FROM rt_SeizurePropertyType WHERE IsByNetwork=1 ORDER BY PropertyTypeDesc"));

            while (dr.Read())
            {
                list.Add(ReaderToObject(dr));
            }

            dr.Dispose();
            dr = null;
            return list;
        }
        private static SeizurePropertyType ReaderToObject(IDataReader dr)
        {


            // Built with false so that mapping a row never opens a connection. The column values
            // pass through Helper.nzInt and Helper.nzStr.
            SeizurePropertyType obj = new SeizurePropertyType(false
                )
            {

                PropertyTypeID = Helper.nzInt(dr["PropertyTypeID"]),
                PropertyTypeDesc = Helper.nzStr(dr["PropertyTypeDesc"]),
                IsByNetwork = Helper.nzInt(dr["IsByNetwork"])
            };

            return obj;
        }
        /// <summary>
        /// Returns early when a connection already exists, so repeated calls keep a single
        /// DataAccess.
        /// </summary>
        private void InitDataAccess()
        {
            if (db != null) return;
            db = new DataAccess();
        }
        /// <summary>
        /// Releases the connection and clears the field, so a second call, or a call on an instance
        /// that never connected, does nothing.
        /// </summary>
        public void Dispose()
        {
            if (db == null) return;
            db.Dispose();
            db = null;
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace NetHozlapCommon.Data
{
    /// <summary>
    /// A field of a command and its value, written into the SQL text by its data type.
    /// </summary>
    public class BaseCommandItem
    {
        public enum enmDataTypes { dtNumeric, dtText }

        public string Field { get; set; }
        public string Value { get; set; }
        public enmDataTypes DataType { get; set; }

        /// <summary>
        /// A number as written, a text quoted with its quotes doubled, and null as NULL.
        /// </summary>
        public string SqlValue()
        {
            if (Value == null) return "NULL";
            return DataType == enmDataTypes.dtText ? "'" + Value.Replace("'", "''") + "'" : Value;
        }
    }

    public class InsertItem : BaseCommandItem
    {
    }

    /// <summary>
    /// The text of an INSERT of one row, for DataAccess.BulkExecute.
    /// </summary>
    public class InsertCommand
    {
        public string TableName { get; set; }
        public List<InsertItem> Items { get; private set; }

        public InsertCommand(string tableName)
        {
            TableName = tableName;
            Items = new List<InsertItem>();
        }

        public override string ToString()
        {
            return string.Format("INSERT INTO {0} ({1}) VALUES ({2})", TableName,
                string.Join(",", Items.Select(m => m.Field)), string.Join(",", Items.Select(m => m.SqlValue())));
        }
    }
}

namespace NetHozlapCommon.Data.SysTableSchema
{
    /// <summary>
    /// The reference tables that arrive as XML documents and are stored under their own names.
    /// </summary>
    public enum RdTables
    {
        rt_CaseType,
        rt_CaseDocType,
        rt_DebtorRestorationType
    }

    /// <summary>
    /// A reference table read from its XML document, which Persist stores in the database.
    /// </summary>
    public abstract class BaseSysTable
    {
        public abstract void Persist(RdTables tableName);
    }
}

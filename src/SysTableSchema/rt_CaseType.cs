namespace NetHozlapCommon.Data.SysTableSchema
{
	using System.Xml.Serialization;
	using System.Collections.Generic;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false, ElementName="Message")]
public class rt_CaseType : BaseSysTable
{
    [System.Xml.Serialization.XmlElementAttribute("Table")]
    public List<MessageTable> Rows { get; set; }

    public rt_CaseType()
    {
        Rows=new List<MessageTable>();
    }
     public override void Persist(RdTables tableName)
    {
               
    using (DataAccess db= new DataAccess())
        {
            int index = 0;
            LocalRepository.CreateTable(tableName.ToString(), "CaseTypeID INT NOT NULL PRIMARY KEY, CaseTypeName varchar(100),IsLoanPermitted INT", normalise_tablename: true);
            foreach (MessageTable row in this.Rows)
            {
               index++;
                
               string q = new InsertCommand(tableName.ToString())
                 {
                     Items = {
                         new InsertItem
                         {
                             Field = "CaseTypeID",
                             Value = row.CaseTypeID.ToString(),
                             DataType = BaseCommandItem.enmDataTypes.dtNumeric
                         } , 
                         new InsertItem
                         {
                             Field = "CaseTypeName",
                             Value = row.CaseTypeName,
                             DataType = BaseCommandItem.enmDataTypes.dtText
                         } , 
                         new InsertItem
                         {
                             Field = "IsLoanPermitted",
                             Value = row.IsLoanPermitted.ToString(),
                             DataType = BaseCommandItem.enmDataTypes.dtNumeric
                         } 
                     }
                 }.ToString();
                 System.Console.Write("\r{0}/{1}\t{2}", index.ToString(), this.Rows.Count.ToString(), tableName.ToString());
                 db.BulkExecute(q);
            }

        db.BulkCommit();
        }
    }
         
    public  class MessageTable 
    {
        public int CaseTypeID { get; set; }
        public string CaseTypeName { get; set; }
        public int IsLoanPermitted { get; set; }
    }
}
}

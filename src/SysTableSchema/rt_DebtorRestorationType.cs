namespace NetHozlapCommon.Data.SysTableSchema
{
	using System.Xml.Serialization;
	using System.Collections.Generic;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false, ElementName="Message")]
public class rt_DebtorRestorationType : BaseSysTable
{
    [System.Xml.Serialization.XmlElementAttribute("Table")]
    public List<MessageTable> Rows { get; set; }

    public rt_DebtorRestorationType()
    {
        Rows=new List<MessageTable>();
    }
     public override void Persist(RdTables tableName)
    {
               
    using (DataAccess db= new DataAccess())
        {
            int index = 0;
            LocalRepository.CreateTable(tableName.ToString(), "DebtorRestorationTypeID INT NOT NULL PRIMARY KEY,DebtorRestorationTypeDesc varchar(1000) ", normalise_tablename: true);
            foreach (MessageTable row in this.Rows)
            {
               index++;
                
               string q = new InsertCommand(tableName.ToString())
                 {
                     Items = {
                         new InsertItem
                         {
                             Field = "DebtorRestorationTypeID",
                             Value = row.DebtorRestorationTypeID.ToString(),
                             DataType = BaseCommandItem.enmDataTypes.dtNumeric
                         } , 
                         new InsertItem
                         {
                             Field = "DebtorRestorationTypeDesc",
                             Value = row.DebtorRestorationTypeDesc,
                             DataType = BaseCommandItem.enmDataTypes.dtText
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
        public int DebtorRestorationTypeID { get; set; }
        public string DebtorRestorationTypeDesc { get; set; }
    }
}
}

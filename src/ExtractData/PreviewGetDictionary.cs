/*
 * Builds an HTML preview of a stored event. Entity rows holding JSON and a type name are read from
 * EntityDB and deserialized into their model types. Their public fields become label/value pairs
 * through DisplayAttribute reflection, and those pairs are rendered as right-to-left HTML tables,
 * with child rows from EntityItems drawn as a table under each entity. The public entry points
 * reset per-call instance fields, run AppendEventHtml, and copy HtmlText, DocumentContent and
 * DocumentName into a WebApiEventPreview. Because GetPropertyBag and GetFieldValueFromDb pass
 * state to each other through fields set earlier in the same pass, calls on one instance must run
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using NetHozlapCommon.Model.Events.Entity;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Net;
using NetHozlapCommon.Shared;
using NetHozlapCommon.Model.WebApi;

namespace NetHozlapCommon.Data.ExtractData
{
    /// <summary>
    /// Keeps per-call results and flags in instance fields, which the public entry points reset
    /// before each run, and keeps one DataAccess open until Dispose.
    /// </summary>
    public class PreviewGetDictionary : IDisposable
    {
        /// <summary>
        /// Appended to stored type names so Type.GetType can resolve them from the model assembly,
        /// e.g. "NetHozlapCommon.Model.Events.Entity.Motion" becomes
        /// "NetHozlapCommon.Model.Events.Entity.Motion, NetHozlapCommon.Model".
        /// </summary>
        const string MODEL_ASSEMBLY = ", NetHozlapCommon.Model";
        /// <summary>
        /// When true, GetFieldValueFromDb returns an empty string without querying. Every
        /// GetPropertyBag call overwrites it, and the recursive calls pass false, so nested objects
        /// turn lookups back on for the rest of the pass.
        /// </summary>
        bool DisableDbRequest = false;
        /// <summary>
        /// dbID of the entity being rendered, set by ConvertEntity2Html before its fields are read,
        /// so that DocumentsList entries look up their URLs under the right entity.
        /// </summary>
        int EntitydbID = 0;
        string HtmlText = string.Empty;
        /// <summary>
        /// Filled either from a Document field or, when WithoutDocumentContent is false, from an
        /// entity's DocUrl; the entry points return it as DocumentBase64. A later value overwrites
        /// an earlier one.
        /// </summary>
        string DocumentContent = string.Empty;
        string DocumentName = string.Empty;
        /// <summary>
        /// True shows an entity's DocUrl in an iframe; false moves the DocUrl into DocumentContent
        /// instead.
        /// </summary>
        bool WithoutDocumentContent = true;
        /// <summary>
        /// Counts attached documents found in DocumentsList fields across the whole pass; once it
        /// is above zero, CreateHtmlString ignores DocUrl for every later entity.
        /// </summary>
        int DocCount = 0;
        /// <summary>
        /// Captured from a field of that name while a property bag is built, and read by the
        /// rt_MasavReturnReason lookup, so only fields reached after it in GetFields order see the
        /// new value.
        /// </summary>
        int SAPPaymentReceiptStatusID = 0;

        /// <summary>
        /// Shared connection for every query here except GetAzureStoregePath, which opens its own.
        /// </summary>
        DataAccess db;

        public PreviewGetDictionary()
        {
            db = new DataAccess();
        }

        /// <summary>
        /// Treats rowId as an Events.RowID and renders every entity of that event, always in iframe
        /// mode for document URLs.
        /// </summary>
        public WebApiEventPreview GetHtmlStringByEventID(int rowId)
        {
        
            // These fields survive from any earlier call on the same instance, so they are cleared
            // before the pass starts.
            WithoutDocumentContent = true;
            DocCount = 0;
            DocumentContent = string.Empty;
            DocumentName = string.Empty;
           
            var toRet = new WebApiEventPreview();


            HtmlText = string.Empty;
            AppendEventHtml(rowId);
            toRet.DocumentBase64 = DocumentContent;
            toRet.DocumentName = DocumentName;
            toRet.Html = HtmlText;
            toRet.EventId = rowId;
            TestWriteDocumentPDF(toRet);
            return toRet;

         
        }


        /// <summary>
        /// Treats dbID as a single EntityDB.dbID rather than an event id; EventId in the result
        /// therefore carries that dbID. Passing false moves the entity's DocUrl into DocumentBase64
        /// instead of an iframe.
        /// </summary>
        public WebApiEventPreview GetEventPreviewByDBId(int dbID, bool withoutDocumentContent = true)
        {
            WithoutDocumentContent = withoutDocumentContent;
            DocCount = 0;
            DocumentContent = string.Empty;
            DocumentName = string.Empty;
         
            var toRet = new WebApiEventPreview();


            HtmlText = string.Empty;
            AppendEventHtml(dbID, true);

            toRet.DocumentBase64 = DocumentContent;
            toRet.DocumentName = DocumentName;
            toRet.Html = HtmlText;
            toRet.EventId = dbID;
            TestWriteDocumentPDF(toRet);
            return toRet;
        }

        private void TestWriteDocumentPDF(WebApiEventPreview previewModel)
        {
        }

        /// <summary>
        /// Walks the public fields of obj in GetFields order and returns (label, value) pairs,
        /// recursing into lists, nested holders and attached documents. With isTable true, any
        /// ordinary field whose value is null, empty, "0" or "0.00" discards the whole bag, so a
        /// table item missing a value disappears entirely. For example, an item whose amount
        /// formats as "0" yields an empty list, and ConvertEntityItems2Html then renders nothing
        /// for it.
        /// </summary>
        public List<KeyValuePair<string, string>> GetPropertyBag(object obj, bool isTable, bool disableDbRequest = false, bool islist = false, bool fromDocList = false)
        {
            DisableDbRequest = disableDbRequest;
            var propertyBag = new List<KeyValuePair<string, string>>();

            // Three blank pairs act as spacer rows before a nested object's own fields.
            if (islist)
            {
                propertyBag.Add(new KeyValuePair<string, string>("", ""));
                propertyBag.Add(new KeyValuePair<string, string>("", ""));
                propertyBag.Add(new KeyValuePair<string, string>("", ""));
            }

            // Every field outside the special names below must carry a DisplayAttribute, because
            // the attribute array is indexed at [0].
            FieldInfo[] arrayField = obj.GetType().GetFields();

            var returnEmptyPropertyBag = false;

            foreach (var field in arrayField)
            {

                // The Document value always becomes DocumentContent; it is shown as a link only
                // when rendering a document list entry, and is never added as a plain row.
                if (field.Name == "Document")
                {

                    var attrDocument = (DisplayAttribute)field.GetCustomAttributes(typeof(DisplayAttribute), true)[0];
                    var keyValue = GetPropertyKeyValue(attrDocument, field, obj);

                    if (fromDocList)
                    {
                        // The URL is HTML-encoded inside the href, and the link text is a fixed
                        // Hebrew label.
                        propertyBag.Add(new KeyValuePair<string, string>(keyValue.Key, "<a href=\"" + WebUtility.HtmlEncode(keyValue.Value) + "\" target=\"_blank\">הצג מסמך</a>"));
                    }
                    DocumentContent = keyValue.Value;
                }
                else if (field.Name == "DocumentFileName")
                {
                    // The file name is never shown as a row; the last one seen in the pass becomes
                    // DocumentName.
                    DocumentName = Helper.nzStr(field.GetValue(obj));
                    continue;
                }
                else if (field.Name == "DocumentsList")
                {
                    var val = field.GetValue(obj);

                    // Emits a header block framed by spacer rows, then renders each document in
                    // turn. Each document's Document is first replaced by the URL stored in
                    // EntityDocs for the current EntitydbID, so fromDocList turns it into a link.
                    if (typeof(IList).IsAssignableFrom(field.FieldType))
                    {

                        propertyBag.Add(new KeyValuePair<string, string>("", ""));
                        propertyBag.Add(new KeyValuePair<string, string>("", ""));
                        propertyBag.Add(new KeyValuePair<string, string>("", ""));
                        propertyBag.Add(new KeyValuePair<string, string>("<div style=\"background-color:white;font-size:20px\">מסמכים מצורפים לפעילות</div>", ""));
                        propertyBag.Add(new KeyValuePair<string, string>("", ""));
                        propertyBag.Add(new KeyValuePair<string, string>("", ""));
                        propertyBag.Add(new KeyValuePair<string, string>("", ""));



                        foreach (var docListitem in (val as IList))
                        {
                            var pItem = docListitem as DocumentDetails;
                            pItem.Document = GetAzureStoregePath(pItem.DocumentId, EntitydbID);
                            propertyBag.AddRange(GetPropertyBag(docListitem, isTable, false, true, true));
                            DocCount += 1;
                        }
                    }
                }
                else if (field.FieldType.Name == typeof(List<>).Name)
                {
                    var val = field.GetValue(obj);

                    if (typeof(IList).IsAssignableFrom(field.FieldType))
                    {
                        foreach (var listitem in (val as IList))
                        {
                            propertyBag.AddRange(GetPropertyBag(listitem, isTable, false, true, false));
                        }
                    }
                }
                else if (field.FieldType.Name == "HolderDetail")
                {
                    var val = field.GetValue(obj);
                    propertyBag.AddRange(GetPropertyBag(val as ExecutionProceeding.HolderDetail, isTable, false, true, false));
                }
                else if (field.FieldType.Name == "CaseLinkTypeId")
                {
                    var attr = (DisplayAttribute)field.GetCustomAttributes(typeof(DisplayAttribute), true)[0];
                    var keyValue = GetPropertyKeyValue(attr, field, obj);
                    propertyBag.Add(keyValue);
                }
                else if (field.FieldType.Name == "ReasonID")
                {
                    var reasonObj = field.GetValue(obj);
                    if ((reasonObj as NetHozlapCommon.Model.Events.Entity.RejectApproveCase.ReasonID)?.CaseRejectionReasonID != null)
                    {
                        var attr = (DisplayAttribute)field.GetCustomAttributes(typeof(DisplayAttribute), true)[0];
                        propertyBag.Add(new KeyValuePair<string, string>("", ""));
                        propertyBag.Add(new KeyValuePair<string, string>("", ""));
                        propertyBag.Add(new KeyValuePair<string, string>("", ""));

                        foreach (var rowKey in (reasonObj as NetHozlapCommon.Model.Events.Entity.RejectApproveCase.ReasonID)?.CaseRejectionReasonID)
                        {
                            propertyBag.Add(new KeyValuePair<string, string>("", GetFieldValueFromDb(attr, field, obj, rowKey)));
                        }
                    }
                }
                else
                {
                    var attr = (DisplayAttribute)field.GetCustomAttributes(typeof(DisplayAttribute), true)[0];
                    var keyValue = GetPropertyKeyValue(attr, field, obj);
                    // Captured before the empty-value filter, so a zero status is still stored for
                    // later lookups.
                    if (field.Name == "SAPPaymentReceiptStatusID")
                    {
                        SAPPaymentReceiptStatusID = (int)field.GetValue(obj);
                    }

                    // Zero amounts are dropped here: GetPropertyKeyValue formats a zero float or
                    // double as "0", while 12.5 becomes "12.50" and is kept.
                    if ((!string.IsNullOrEmpty(keyValue.Value) && keyValue.Value != "0" && keyValue.Value != "0.00"))
                    {
                        // Values that came through a GroupName lookup are added as the query
                        // returned them; all other values are HTML-encoded here.
                        propertyBag.Add(string.IsNullOrEmpty(attr.GroupName) ? new KeyValuePair<string, string>(keyValue.Key, WebUtility.HtmlEncode(keyValue.Value)) : keyValue);
                    }
                    else
                    {
                        if (isTable)
                        {
                            // Stops the field walk at the first empty value; the pairs gathered so
                            // far are discarded below.
                            returnEmptyPropertyBag = true;
                            break;
                        }
                    }
                }
            }

            if (returnEmptyPropertyBag)
            {
                return new List<KeyValuePair<string, string>>();
            }

            return propertyBag;
        }

        /// <summary>
        /// Chooses a query by mode: one entity by dbID, the three party/case types for event type
        /// "9999", or all entities of the event, ordered by dbID. All rows are read and the reader
        /// disposed before rendering, which runs its own queries on the same DataAccess.
        /// </summary>
        private void AppendEventHtml(int eventRowID, bool isDbID = false)
        {
            var entities = new List<EntityDB>();

            // In dbID mode the id is looked up here as an Events row id too, but the result is
            // used only when isDbID is false.
            var eventType = db.ExecuteScalar("SELECT EventType FROM Events WHERE RowID=" + eventRowID.ToString(), 0);

            // Turns a null result into an empty string so the comparison below behaves the same
            // for a missing event.
            if (string.IsNullOrEmpty(eventType)) eventType = string.Empty;

            IDataReader dr = null;

            if (!isDbID && eventType == "9999")
            {
                dr = db.ExecuteReader(string.Format("SELECT dbID,EntityType,Entity,EventRowID,ProcessID,DocUrl FROM EntityDB WHERE EventRowID = '{0}' AND EntityType IN('NetHozlapCommon.Model.Events.Entity.CasePartyDebtor','NetHozlapCommon.Model.Events.Entity.CasePartyCreditor','NetHozlapCommon.Model.Events.Entity.Case') ORDER BY dbID", eventRowID.ToString()), 0);
            }
            else if (isDbID)
            {
                dr = db.ExecuteReader(string.Format("SELECT dbID,EntityType,Entity,EventRowID,ProcessID,DocUrl FROM EntityDB WHERE dbID = {0}", eventRowID), 0);
            }
            else
            {
                dr = (db.ExecuteReader(string.Format("SELECT dbID,EntityType,Entity,EventRowID,ProcessID,DocUrl FROM EntityDB WHERE EventRowID = '{0}' ORDER BY dbID", eventRowID.ToString()), 0));
            }
            try
            {
                while (dr.Read())
                {
                    entities.Add(ReaderToEntityObject(dr));
                }
            }
            finally
            {
                dr.Dispose();
            }
            dr = null;
            
            HtmlText = CreateHtmlString(entities);
        }

        /// <summary>
        /// Builds, for each entity in list order, an optional iframe, then an RTL wrapper holding
        /// an optional bold title, the field table and the item table. Any exception during the
        /// loop makes the whole result an empty string, so one entity that fails to resolve or
        /// deserialize blanks the entire preview.
        /// </summary>
        public string CreateHtmlString(List<EntityDB> entities, bool isWithoutTopName = false)
        {
            var htmlStr = new StringBuilder();
            try
            {


                foreach (var entity in entities)
                {
                    // Must run before the DocCount check below, because rendering the fields is
                    // what counts this entity's attached documents.
                    var entityHtml = ConvertEntity2Html(entity);
                    var entityItemsHtml = GetEntityItemsHtml(entity.dbID);
                    if (DocCount < 1)
                    {
                        // The iframe is emitted before the entity's wrapper div, so the document
                        // shows above that entity's fields.
                        if (entity.DocUrl != string.Empty && WithoutDocumentContent)
                        {
                            htmlStr.Append("<div style=\"width:98%; height:95%\">");
                            htmlStr.Append("<iframe src=\"");
                            htmlStr.Append(WebUtility.HtmlEncode(entity.DocUrl));
                            htmlStr.Append("\"style=\"width:100%; height:100%\"></iframe></div>");
                        }
                        else if (entity.DocUrl != string.Empty && !WithoutDocumentContent)
                        {
                            DocumentContent = entity.DocUrl;
                        }
                    }
                    htmlStr.Append("<div dir=\"rtl\" style=\"width:98%;  font-family:Arial;font-size:1em\">");
                    if (!isWithoutTopName)
                    {
                        htmlStr.Append("<div style=\"width:100%; font-size:1.4em\"><b>");
                        // Uses the display name registered for the model type, or "___" when none
                        // is registered.
                        htmlStr.Append(GetEntityFriendlyName(entity));
                        htmlStr.Append("</b></div>");
                    }
                    htmlStr.Append(entityHtml);
                    htmlStr.Append(entityItemsHtml);
                    htmlStr.Append("</div>");
                }
                return htmlStr.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Loads the entity's child items by EntityDbID in dbID order and renders them as rows of
        /// one bordered table. The first item that produces output also emits the header row of
        /// labels.
        /// </summary>
        string GetEntityItemsHtml(int entityDbID)
        {

            var entityItems = new List<EntityItems>();
            var dr = db.ExecuteReader(string.Format("SELECT ItemType,Item FROM EntityItems WHERE EntityDbID = '{0}' ORDER BY dbID", entityDbID), 0);
            while (dr.Read())
            {
                entityItems.Add(ReaderToEntityItemObject(dr));
            }

            dr.Dispose();
            dr = null;
           
            var rowsSb = new StringBuilder();

            rowsSb.Append("<div style=\"margin-top:10px;width:100%\">");
            rowsSb.Append("<table style=\"border-collapse:collapse;border:1px solid black;width:100%\">");

            // The counter passes true only on its first use. If that first item rendered empty
            // (the counter is now 2), it resets to 1 so the next item gets the header. For
            // example, with items A (empty) and B, A is called with true and returns "", the
            // counter resets, and B is called with true and emits the header; items after a
            // non-empty first get value rows only.
            int isFirstItem = 1;
            foreach (var item in entityItems)
            {
                string itemstr = ConvertEntityItems2Html(item, isFirstItem++ == 1);
                if (itemstr == string.Empty && isFirstItem == 2)
                {
                    isFirstItem = 1;
                }
                rowsSb.Append(itemstr);
            }
            rowsSb.Append("</table>");
            rowsSb.Append("</div>");
            return rowsSb.ToString();
        }

        private Events ReaderToEventsObject(IDataReader dr)
        {
            var obj = new Events()
            {
                RowID = Helper.nzInt(dr["RowID"]),
                Description = Helper.nzStr(dr["Description"]),
                DateDownloaded = Helper.nzDateTime(dr["DateDownloaded"]),
                EntityCount = Helper.nzInt(dr["EntityCount"]),
            };
            return obj;
        }

        /// <summary>
        /// Maps one EntityDB row; withCaseNumber requires the reader to include a CaseNumber
        /// column, which the queries in AppendEventHtml do not select. For the listed model types,
        /// it then deserializes the JSON to fill DateChange or SortIndexInt from one model field;
        /// other types leave both at their defaults.
        /// </summary>
        public EntityDB ReaderToEntityObject(IDataReader dr, bool withCaseNumber = false)
        {
            EntityDB obj;
            if(withCaseNumber)
            {
                obj = new EntityDB()
                {
                    dbID = Helper.nzInt(dr["dbID"]),
                    EntityType = Helper.nzStr(dr["EntityType"]) + MODEL_ASSEMBLY,
                    Entity = Helper.nzStr(dr["Entity"]),
                    EventRowID = Helper.nzInt(dr["EventRowID"]),
                    ProcessID = Helper.nzInt(dr["ProcessID"]),
                    DocUrl = Helper.nzStr(dr["DocUrl"]),
                    CaseNumber = Helper.nzStr(dr["CaseNumber"])
                };
            }
            else
            {
                obj = new EntityDB()
                {
                    dbID = Helper.nzInt(dr["dbID"]),
                    EntityType = Helper.nzStr(dr["EntityType"]) + MODEL_ASSEMBLY,
                    Entity = Helper.nzStr(dr["Entity"]),
                    EventRowID = Helper.nzInt(dr["EventRowID"]),
                    ProcessID = Helper.nzInt(dr["ProcessID"]),
                    DocUrl = Helper.nzStr(dr["DocUrl"])
                };
            }

            // Switches on the raw column value rather than obj.EntityType, which already carries
            // the assembly suffix and would match no case.
            var entityType = dr["EntityType"].ToString();
            switch (entityType)
            {
                case "NetHozlapCommon.Model.Events.Entity.Decision":
                    var decisionEntityObj = (Decision)Helper.DesrializeJson(obj.Entity, typeof(Decision));
                    obj.DateChange = decisionEntityObj.DecisionStatusChangeDate;
                    decisionEntityObj = null;
                    break;
                case "NetHozlapCommon.Model.Events.Entity.Motion":
                    var motionEntityObj = (Motion)Helper.DesrializeJson(obj.Entity, typeof(Motion));
                    obj.DateChange = motionEntityObj.PerceptionDate;
                    motionEntityObj = null;
                    break;
                case "NetHozlapCommon.Model.Events.Entity.CasePartyDebtor" :
                    var debterObj = (NetHozlapCommon.Model.Events.Entity.CasePartyDebtor)Helper.DesrializeJson(obj.Entity, typeof(NetHozlapCommon.Model.Events.Entity.CasePartyDebtor));
                    obj.SortIndexInt = debterObj.OrdinalNumber;
                    debterObj = null;
                    break;
                case "NetHozlapCommon.Model.Events.Entity.CasePartyCreditor":
                    var creditorObj = (NetHozlapCommon.Model.Events.Entity.CasePartyCreditor)Helper.DesrializeJson(obj.Entity, typeof(NetHozlapCommon.Model.Events.Entity.CasePartyCreditor));
                    obj.SortIndexInt = creditorObj.OrdinalNumber;
                    creditorObj = null;
                    break;
                    case "NetHozlapCommon.Model.Events.Entity.SittingProtocol":
                    var spObj = (NetHozlapCommon.Model.Events.Entity.SittingProtocol)Helper.DesrializeJson(obj.Entity, typeof(NetHozlapCommon.Model.Events.Entity.SittingProtocol));
                    obj.DateChange = spObj.MeetingDate;
                    spObj = null;
                    break;
                case "NetHozlapCommon.Model.Events.Entity.SittingProtocolOld":
                    var spObjOld = (NetHozlapCommon.Model.Events.Entity.SittingProtocolOld)Helper.DesrializeJson(obj.Entity, typeof(NetHozlapCommon.Model.Events.Entity.SittingProtocolOld));
                    obj.DateChange = spObjOld.SittingDate;
                    spObjOld = null;
                    break;
                case "NetHozlapCommon.Model.Events.Entity.AddedOrReplacedAssistantData":
                    var addOrRepObj = (NetHozlapCommon.Model.Events.Entity.AddedOrReplacedAssistantData)Helper.DesrializeJson(obj.Entity, typeof(NetHozlapCommon.Model.Events.Entity.AddedOrReplacedAssistantData));
                    obj.SortIndexInt = addOrRepObj.OrdinalNumber;
                    creditorObj = null;
                    break;                          
            }
            return obj;

        }

       
        /// <summary>
        /// Appends the assembly suffix to the stored item type so Type.GetType can resolve it, as
        /// for entities.
        /// </summary>
        private EntityItems ReaderToEntityItemObject(IDataReader dr)
        {
            var obj = new EntityItems()
            {
                ItemType = Helper.nzStr(Convert.ToString(dr["ItemType"]) + MODEL_ASSEMBLY),
                Item = Helper.nzStr(dr["Item"])
            };
            return obj;
        }

        /// <summary>
        /// Sets EntitydbID before the bag is built, because DocumentsList lookups inside
        /// GetPropertyBag read it. Type.GetType is called with throwOnError true, so an unknown
        /// type throws here and CreateHtmlString returns an empty string. isTable is false, so
        /// empty fields are just skipped.
        /// </summary>
        private string ConvertEntity2Html(EntityDB entityItem)
        {
            EntitydbID = entityItem.dbID;
            object obj = Helper.DesrializeJson(entityItem.Entity, Type.GetType(entityItem.EntityType,true));
            var propertyBag = GetPropertyBag(obj, false);
            var htmlStr = GetEntityHtmlFromPropertyBag(propertyBag);

            return htmlStr;
        }

        private string ConvertEntityItems2Html(EntityItems entityItemsItem, bool isFirstRowItem)
        {

            // Unlike entities, the item type is resolved without throwOnError.
            object obj = Helper.DesrializeJson(entityItemsItem.Item, Type.GetType(entityItemsItem.ItemType));

            var propertyBag = GetPropertyBag(obj, true);

            // The debtor-name column is added only to non-empty Masav payment bags, so discarded
            // items stay empty; the nested type name uses '+' as reflection prints it.
            if (propertyBag.Count != 0 && entityItemsItem.ItemType == "NetHozlapCommon.Model.Events.Entity.PaymentsFromMasav+MasavPaymentInfo, NetHozlapCommon.Model")
            {
                var debtorName = LocalRepository.GetDebtorName(((NetHozlapCommon.Model.Events.Entity.PaymentsFromMasav.MasavPaymentInfo)obj).CaseDisplayIdentifier, ((NetHozlapCommon.Model.Events.Entity.PaymentsFromMasav.MasavPaymentInfo)obj).OrdinalNumber);
                propertyBag.Add(new KeyValuePair<string, string>("שם החייב", WebUtility.HtmlEncode(debtorName)));
            }

            // An empty string here is what GetEntityItemsHtml checks to keep the header row for
            // the next item.
            if (propertyBag.Count == 0)
                return string.Empty;


            string htmlStr = GetEntityItemsItemHtmlFromPropertyBag(propertyBag, isFirstRowItem);

            return htmlStr;
        }

        /// <summary>
        /// Formats one field as (label, text), with ShortName preferred over Name as the label.
        /// Type checks run before name checks, so a bool field named ExistingData still gets the
        /// bool mapping. AutoGenerateField true yields a pair with null key and value, which the
        /// empty filter drops, or which empties the whole bag when isTable is set.
        /// </summary>
        private KeyValuePair<string, string> GetPropertyKeyValue(DisplayAttribute attr, FieldInfo field, object obj)
        {
            if (attr.GetAutoGenerateField() == true)
                return new KeyValuePair<string, string>();
            if (field.FieldType == typeof(bool))
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((bool)field.GetValue(obj)) ? "כן" : "לא");
            if (field.FieldType == typeof(DateTime))
            {
                var theDate = (DateTime)field.GetValue(obj);
                // DateTime.MinValue becomes null so the empty filter removes unset dates; other
                // dates render day first, e.g. 5 March 2020 as 05/03/2020.
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, theDate.ToString("dd/MM/yyyy") == "01/01/0001" ? null : theDate.ToString("dd/MM/yyyy"));
            }            
            // Zero is returned as "0" so the caller's filter drops it; other values get grouping
            // and two decimals, e.g. 1234.5 becomes "1,234.50".
            if (field.FieldType == typeof(float))
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((float)field.GetValue(obj))==0.0 ? "0" : ((float)field.GetValue(obj)).ToString("#,0.00"));
            if (field.FieldType == typeof(double))
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((double)field.GetValue(obj)) == 0.0 ? "0" : ((double)field.GetValue(obj)).ToString("#,0.00"));
            // The fields below map numeric or string codes to fixed Hebrew labels; these are ints
            // except IsLimitedDebtor, compared through ToString, and IsHandDelivery, compared as a
            // string.
            if (field.Name == "IsPromissoryNoteCheck")
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((int)field.GetValue(obj)) == 1 ? "שיק" : "שטר");
            if (field.Name == "IsIncreaseOrDecrease")
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((int)field.GetValue(obj)) == 0 ? "הקטנת חוב" : "הגדלת חוב");
            if (field.Name == "IsLimitedDebtor")
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, (field.GetValue(obj)).ToString() == "1" ? "מוגבל" : "לא מוגבל"); 
            if (field.Name == "ExistingData")
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((int)field.GetValue(obj)) == 1 ? "כן" : "לא");
            // A zero link type maps to an empty string, so the row shows no text.
            if (field.Name == "CaseLinkTypeId")
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((int)field.GetValue(obj)) == 0 ? "" : "יש תיק איחוד");
            if (field.Name == "IsHandDelivery")
                return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((string)field.GetValue(obj)) == "1" ? "כן" : "לא");

            // A null value or the string "0001-01-01T00:00:00" becomes null, so it is filtered out
            // as empty. Other values go through GetFieldValue, which may replace them with a
            // reference-table lookup.
            return new KeyValuePair<string, string>(!string.IsNullOrEmpty(attr.ShortName) ? attr.ShortName : attr.Name, ((field.GetValue(obj) == null) || (field.GetValue(obj) is string && (string)field.GetValue(obj) == "0001-01-01T00:00:00")) ? null : GetFieldValue(attr, field, obj).ToString());
        }


        /// <summary>
        /// Renders one two-column row per pair with the label in bold; spacer pairs become blank
        /// rows. Keys and values are inserted as given, since encoding or markup is decided in
        /// GetPropertyBag.
        /// </summary>
        string GetEntityHtmlFromPropertyBag(List<KeyValuePair<string, string>> propertyBag)
        {
            var sbuilder = new StringBuilder();
            sbuilder.Append("<div style=\"width:100%\">");
            sbuilder.Append("<table style=\"width:100%\">");
            IEnumerable<string> rows = propertyBag.Select(m => String.Format("<tr style=\"background-color:#FBF9EC;vertical-align:top\"><td style=\"width:27%;\"><b>{0}</b></td><td style=\"padding-right:15px\">{1}</td></tr>", m.Key, m.Value));
            sbuilder.Append(string.Join("", rows));
            sbuilder.Append("</table>");
            sbuilder.Append("</div>");
            return sbuilder.ToString();
        }


        /// <summary>
        /// For the first rendered item, emits a header row of labels followed by its value row;
        /// later items get only a value row, so their cells line up under the first item's labels.
        /// </summary>
        string GetEntityItemsItemHtmlFromPropertyBag(List<KeyValuePair<string, string>> propertyBag, bool isFirstRowItem)
        {
            var values = string.Empty;
            var stringToRet = string.Empty;

            if (isFirstRowItem)
            {

                values = string.Join("", propertyBag.Select(a => String.Format("<th style=\"text-align:right;padding-bottom:5px\">{0}</th>", a.Key)));

                var itemValue = "<tr style=\"border:1px solid;padding-bottom:5px;vertical-align:top\">" + values + "</tr>";

                values = string.Join("", propertyBag.Select(a => String.Format("<td style=\"padding-left:50px\">{0}</td>", a.Value)));

                stringToRet = itemValue + "<tr style=\"border:1px solid;padding-bottom:5px;vertical-align:top\">" + values + "</tr>" ;
            }
            else
            {

                values = string.Join("", propertyBag.Select(a => String.Format("<td style=\"padding-left:50px;padding-bottom:5px\">{0}</td>", a.Value)));

                stringToRet = "<tr style=\"border:1px solid;padding-bottom:5px;vertical-align:top\">" + values + "</tr>" ;
            }
           

            return stringToRet;
        }

        /// <summary>
        /// Looks up the display name by the model type's short name, e.g. "Motion", in EventsName,
        /// falling back to "___".
        /// </summary>
        public string GetEntityFriendlyName(EntityDB entity)
        {
            var type = Type.GetType(entity.EntityType);
            if (!NetHozlapCommon.Data.Event.EventListName.EventsName.ContainsKey(type.Name))
                return "___";
            return Event.EventListName.EventsName[type.Name];
        }

        /// <summary>
        /// A non-empty GroupName means the raw field value is a key into a reference table, and the
        /// looked-up text replaces it.
        /// </summary>
        object GetFieldValue(DisplayAttribute attr, FieldInfo field, object entity)
        {
            var value = field.GetValue(entity);

            if (!string.IsNullOrEmpty(attr.GroupName))
            {
                value = GetFieldValueFromDb(attr, field, entity);
            }
            return value;
        }

        /// <summary>
        /// Reads one display value from a reference table named by attr.GroupName, with
        /// attr.Description as the selected column. "Table.Column" with no Prompt matches Column to
        /// the field value: GroupName "rt_X.XID", Description "Name" and value 5 give SELECT Name
        /// FROM rt_X WHERE XID = 5. A Prompt of "A:B" names two columns, used as a range for the
        /// debt fund type and as a status/code pair for Masav return reasons. A plain table name
        /// matches RowKey. Any exception returns an empty string.
        /// </summary>
        string GetFieldValueFromDb(DisplayAttribute attr, FieldInfo field, object entity, int rowKey = 0)
        {
            if (DisableDbRequest)
                return string.Empty;
            try
            {
                var ret = string.Empty;
                var tableTagArray = attr.GroupName.Split('.');
                if (tableTagArray.Count() != 1 && attr.Prompt == null)
                {
                    // A value that Helper.nzInt turns into 0 skips the query and shows nothing.
                    if (Helper.nzInt(field.GetValue(entity)) == 0)
                        return string.Empty;
                    ret = db.ExecuteScalar(string.Format("SELECT {0} FROM {1} WHERE {2} = {3}", attr.Description, tableTagArray[0], tableTagArray[1], ToSqlValue(field.GetValue(entity))), 0);
                }
                else if (tableTagArray.Count() != 1 && !string.IsNullOrEmpty(attr.Prompt))
                {
                    if (attr.GroupName == "rt_FinancialDebtFundType.DebtFundTypeID")
                    {
                        var promtArr = attr.Prompt.Split(':');
                        // Selects the row whose range column A is at most the value and whose
                        // column B is at least it.
                        ret = db.ExecuteScalar(string.Format("SELECT {0} FROM {1} WHERE {3} <= {2} AND {4} >= {2}", attr.Description, tableTagArray[0], ToSqlValue(field.GetValue(entity)), promtArr[0], promtArr[1]), 0);
                    }
                    else if (attr.GroupName == "rt_MasavReturnReason.SAPPaymentReceiptStatusID")
                    {                                      
                        var promtArr = attr.Prompt.Split(':');
                        // Matches column A to the status captured earlier in this pass and column
                        // B to the field value as quoted text.
                        ret = db.ExecuteScalar(string.Format("SELECT {0} FROM {1} WHERE {3} = {5} AND {4} = '{2}'", attr.Description, tableTagArray[0], EscapeSqlLiteral(field.GetValue(entity)), promtArr[0], promtArr[1], this.SAPPaymentReceiptStatusID), 0);
                    }
                }
                else
                {
                    // These two tables compare RowKey as quoted text, and rt_CaseRejectionReason
                    // uses the rowKey argument instead of the field value; all other tables take
                    // the value through ToSqlValue.
                    if (attr.GroupName == "rt_SAPPaymentMethodType" || attr.GroupName == "rt_RelevantThirdPartyFinancialAssetType")
                        ret = db.ExecuteScalar(string.Format("SELECT {0} FROM {1} WHERE RowKey = '{2}'", attr.Description, attr.GroupName, EscapeSqlLiteral(field.GetValue(entity))), 0);
                    else if (attr.GroupName == "rt_CaseRejectionReason")
                        ret = db.ExecuteScalar(string.Format("SELECT {0} FROM {1} WHERE RowKey = '{2}'", attr.Description, attr.GroupName, rowKey), 0);
                    else
                        ret = db.ExecuteScalar(string.Format("SELECT {0} FROM {1} WHERE RowKey = {2}", attr.Description, attr.GroupName, ToSqlValue(field.GetValue(entity))), 0);
                }
                return ret;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, e.g. O'Neil becomes O''Neil;
        /// Convert.ToString turns null into an empty string.
        /// </summary>
        static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Numbers are written unquoted with the invariant culture, so 1.5 stays "1.5" in any
        /// locale. Anything else, including bool and DateTime, is quoted and escaped, and null
        /// becomes the keyword NULL.
        /// </summary>
        static string ToSqlValue(object value)
        {
            if (value == null)
                return "NULL";
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                default:
                    return "'" + EscapeSqlLiteral(value) + "'";
            }
        }

        string TryGetValueFromStaticList(string tableName, string value)
        {
            return string.Empty;
        }

        /// <summary>
        /// Uses its own DataAccess, disposed when the lookup ends, and returns the stored DocUrl
        /// for one document of one entity.
        /// </summary>
        public string GetAzureStoregePath(string documentID, int entitydbID)
        {
            using (DataAccess db = new DataAccess())
            {
                return Helper.nzStr(db.ExecuteScalar(string.Format("SELECT DocUrl FROM EntityDocs WHERE EntityDbID ={0} AND DocumentID='{1}'", entitydbID, EscapeSqlLiteral(documentID)), 0));
            }
        }


        /// <summary>
        /// Can be called more than once: db is set to null after the first dispose.
        /// </summary>
        public void Dispose()
        {
            if (db != null)
            {
                db.Dispose();
                db = null;
            }
        }


        public class Events
        {
            public int RowID { get; set; }
            public string Description { get; set; }
            public int EntityCount { get; set; }
            public DateTime DateDownloaded { get; set; }
        }

        /// <summary>
        /// One EntityDB row. EntityType carries the assembly suffix, and DateChange and
        /// SortIndexInt are filled only for the model types handled in ReaderToEntityObject.
        /// </summary>
        public class EntityDB
        {
            public int dbID { get; set; }
            public string EntityType { get; set; }
            public string Entity { get; set; }
            public int EventRowID { get; set; }
            public int ProcessID { get; set; }
            public string DocUrl { get; set; }
            public DateTime DateChange { get; set; }
            public int SortIndexInt { get; set; }
            public string CaseNumber { get; set; }
        }
        /// <summary>
        /// One EntityItems row: ItemType holds the suffixed type name and Item its JSON.
        /// </summary>
        public class EntityItems
        {
            public string ItemType { get; set; }
            public string Item { get; set; }
        }
    }

}

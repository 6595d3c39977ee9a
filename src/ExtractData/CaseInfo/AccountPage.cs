/*
 * Builds account statements for a debt case from JSON entities stored in the EntityDB table. It
 * loads rows by case and license, deserializes them into new-system or old-system activity
 * records, and flattens them into AccountPageLawyer rows in the accounts list. Those rows are
 * rendered as right-to-left HTML tables or returned as models; old-system records are read only
 * when no new-system record exists. The instance keeps state between calls (accounts, the running
 * id, the debt-fund HTML fragments and the legal-office model), so appending must come before
 * CalculationBalance and GetHtmlStringByObject, and that state must be cleared before a second
 * case. A separate group reads payment-order updates joined from the Events table and renders or
 * returns them per payment order.
 */
using NetHozlapCommon.Model.Events.Entity;
using NetHozlapCommon.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace NetHozlapCommon.Data.ExtractData.CaseInfo
{
    /// <summary>
    /// Holds mutable per-instance state, so a single instance accumulates rows across calls; only
    /// CreateHtmlUnitedCase clears it, and separate requests are kept apart only when each uses a
    /// fresh instance.
    /// </summary>
    public class AccountPage
    {
        #region Class Member (AccountPageLawyer) 
        /// <summary>
        /// One flattened statement row. It is filled either from a new-system activity record
        /// (IsNew true) or from an old-system record (IsNew false), and the renderer picks its
        /// table by that flag.
        /// </summary>
        public class AccountPageLawyer
        {
            /// <summary>
            /// Taken from the shared id counter in insertion order; because records are appended
            /// newest date first, a higher ID means an older row, which CalculationBalance relies
            /// on.
            /// </summary>
            public int ID { get; set; }
            public string ActivityDate { get; set; }
            public string ValueDate { get; set; }
            /// <summary>
            /// Signed amount: the record's credit negated when the credit is nonzero, otherwise its
            /// debt; for old-system rows it is the Sum when positive and otherwise 0.
            /// </summary>
            public float DebtFundDebt { get; set; }
            public float DebtFundCredit { get; set; }
            /// <summary>
            /// For receipt rows this is the receipt number as text; for other new rows it is the
            /// record's own sequence number; for old rows it is the Referance value. The renderer
            /// builds a link from it when non-empty.
            /// </summary>
            public string SourceCaseSequenceNum { get; set; }
            public int OrdinalNumber { get; set; }
            public string Reason { get; set; }
            /// <summary>
            /// Set only for old-system rows, from the record's DebtBalance; new rows use
            /// CalculationBalance instead.
            /// </summary>
            public float Balance { get; set; }
            public int BankPageID { get; set; }
            public bool IsNew { get; set; }
            /// <summary>
            /// Running total written by CalculationBalance; it stays 0 until that method runs over
            /// the current accounts list.
            /// </summary>
            public float CalculationBalance { get; set; }
            public string DebtEntryType { get; set; }
            public string ReceiptType { get; set; }
            /// <summary>
            /// False for rows grouped under a receipt number and for old rows, true for new rows
            /// without a receipt number.
            /// </summary>
            public bool IsLink { get; set; }
            public string CaseNumber { get; set; }
            public string PayeeName { get; set; }
            public int PaymentOrderId { get; set; }
        }
        /// <summary>
        /// Result shape for the legal-office API: the statement rows plus the non-zero debt funds
        /// as name and formatted amount pairs.
        /// </summary>
        public class AccountPageLawyerLegalOffice
        {
            /// <summary>
            /// Both lists are null on a new instance; GetAccountsModelListInLegalOffice assigns
            /// them before any code adds to them.
            /// </summary>
            public List<AccountPageLawyer> AccountList { get; set; }
            /// <summary>
            /// Filled by InsertDebtFundHeaderTable only when it runs in legal-office mode; amounts
            /// are strings formatted as "#,0.00".
            /// </summary>
            public List<KeyValuePair<string,string>> DebtFundsList { get; set; }
        }
        #endregion

        /// <summary>
        /// Rows accumulated by the append methods; every append adds to the end and nothing removes
        /// rows except the reset in CreateHtmlUnitedCase.
        /// </summary>
        private List<AccountPageLawyer> accounts = new List<AccountPageLawyer>();
        private AccountPageLawyerLegalOffice accountsLegalOffice = new AccountPageLawyerLegalOffice();
        /// <summary>
        /// HTML for the case heading and latest debt balance; it stays empty when the debt-fund
        /// header is not built, and the renderer then skips the whole summary block.
        /// </summary>
        private string debtCaseBalanceHtml=string.Empty;
        /// <summary>
        /// Table of non-zero fund balances from the latest record; shown only together with
        /// debtCaseBalanceHtml.
        /// </summary>
        private string debtFundsTableHtml=string.Empty;
        /// <summary>
        /// Next row ID; it keeps counting across appends on one instance until CreateHtmlUnitedCase
        /// resets it to 0.
        /// </summary>
        private int id = 0;

        #region Interfaces (2 )

    #region ByApi Methods
        /// <summary>
        /// Returns the main case statement followed by the united-case section. The order matters:
        /// the first call builds from the current state, and the second clears that state before
        /// loading the united case, so swapping them would mix rows. If there is no united case,
        /// only the first part is returned.
        /// </summary>
        public string GetAccountPage(string hozlapCaseNum,string licId)
        {
            return string.Empty+this.CreateHtmlByCaseNumber(hozlapCaseNum,licId) + this.CreateHtmlUnitedCase(hozlapCaseNum, licId);
        }
    
    #region Legel Function GetAccounlistModel [ GetAccountPageLawyer(), GetAccountsModelList() ]      
    #region Private Function (CreateHtmlByCaseNumber,CreateHtmlUnitedCase)
        /// <summary>
        /// Fills accounts for the case, computes running balances, then renders; the render depends
        /// on both earlier steps having run on the same state.
        /// </summary>
        private string CreateHtmlByCaseNumber(string hozlapCaseNum, string licId)
        {
            AppendAccountActivityPageForLawyer(hozlapCaseNum, licId);
            this.CalculationBalance();
            return this.GetHtmlStringByObject(hozlapCaseNum);
        }

        /// <summary>
        /// Clears every state field so the united case starts with no rows, IDs from 0 and no
        /// leftover fund HTML; without the reset, the main case's rows would be appended and
        /// rendered again.
        /// </summary>
        private string CreateHtmlUnitedCase(string hozlapCaseNum, string licId)
        {
            string htmlUnitedCase = string.Empty;
            this.accounts = new List<AccountPageLawyer>();
            this.accountsLegalOffice = new AccountPageLawyerLegalOffice();
            this.id = 0;
            this.debtCaseBalanceHtml = string.Empty;
            this.debtFundsTableHtml = string.Empty;
            // Looks up the united case number for this case; an empty or null result means there
            // is none, and the method returns an empty string.
            var _unitedCaseNam = new UnitedCase().GetUnitedCase(hozlapCaseNum, licId);
             if (!string.IsNullOrEmpty(_unitedCaseNam))
            {
                // The heading shows the original case number, HTML-encoded; the rows below come
                // from the united case number.
                htmlUnitedCase = string.Format("<div style=\"width: 98%;float:right;margin-right:2%;font-family: Arial;margin-top:3%\"><h2 style=\"text-align:right;color: cornflowerblue;\">תיק איחוד {0}</h2></div>", WebUtility.HtmlEncode(hozlapCaseNum));
                // Appends the full statement of the united case, including its own debt-fund
                // header, under the heading.
                htmlUnitedCase += this.CreateHtmlByCaseNumber(_unitedCaseNam, licId);
            }
            
            return htmlUnitedCase;
        }

        /// <summary>
        /// Get the list of account rows of the case
        /// </summary>
        /// <param name="hozlapCaseNum"></param>
        /// <param name="licId"></param>
        /// <returns></returns>
        public List<AccountPageLawyer> GetAccountsModelList(string hozlapCaseNum, string licId)
        {
            // Returns the shared list without running CalculationBalance, so CalculationBalance
            // stays 0 on every row; repeated calls on one instance append duplicate rows.
            AppendAccountActivityPageForLawyer(hozlapCaseNum, licId);
            return accounts;
        }

        /// <summary>
        /// Create object for office legal
        /// </summary>
        /// <param name="hozlapCaseNum"></param>
        /// <param name="licId"></param>
        /// <returns></returns>
        public AccountPageLawyerLegalOffice GetAccountsModelListInLegalOffice(string hozlapCaseNum, string licId)
        {
            // Both lists must exist before appending, because legal-office mode adds fund pairs
            // into DebtFundsList while building the header, and the lists start out null.
            accountsLegalOffice.AccountList = new List<AccountPageLawyer>();
            accountsLegalOffice.DebtFundsList = new List<KeyValuePair<string, string>>();
            // isAll false and isInLegalOfficeApi true: loads only this case, builds the fund
            // header and also collects the fund pairs into accountsLegalOffice.
            AppendAccountActivityPageForLawyer(hozlapCaseNum, licId,false,true);
            this.CalculationBalance();
            // Replaces the empty list set above with the shared accounts list itself, now carrying
            // running balances.
            accountsLegalOffice.AccountList = accounts;
            return accountsLegalOffice;
        }    
         #endregion
    #endregion
        
        /// <summary>
        /// Gets all account pages of the license in the last month
        /// </summary>
        /// <returns></returns>
        public string GetAllAccoutPageByLicenseInLastMonth(string licId)
        {
            // isAll mode reads every activity entity of the license created from 45 days before
            // today up to now, and skips the debt-fund header, so the summary block is not
            // rendered.
            AppendAccountActivityPageForLawyer(string.Empty, licId,true);
            // The rendered table gets the license heading and a case-number column;
            // Helper.WrapHtmlDoctype then wraps the fragment as a full document.
            return Helper.WrapHtmlDoctype(this.GetHtmlStringByObject(string.Empty,true, licId));
        }

    #endregion

        #endregion Interfaces

        #region Implementaion ( PrivateMethods)

        /// <summary>
        /// Create header for table of debtFund 
        /// </summary>
        private void InsertDebtFundHeaderTable(AccountActivityPageForLawyer lastAccountActivityItem, string hozlapCaseNum,bool isInLegalOfficeApi)
        {
            
            // The argument is the Value of the pair chosen by the caller; it is null only when
            // that entity deserialized to null. In that case a short notice replaces the balance
            // block, and debtFundsTableHtml keeps its previous content.
            if (lastAccountActivityItem == null)
            {
                debtCaseBalanceHtml += "<div>";
                debtCaseBalanceHtml += "<span>לא נמצא פירוט קרנות בתיק</span>";
                debtCaseBalanceHtml += "</div>";
                return;
            }
            debtCaseBalanceHtml+="<div>";
            // The case number is HTML-encoded, and a null case number is shown as empty.
            debtCaseBalanceHtml += string.Format("<span style=\"margin-right:20%\">דף חשבון לתיק מספר: {0}</span>",WebUtility.HtmlEncode(hozlapCaseNum??string.Empty));
            debtCaseBalanceHtml += "<br/>";
            debtCaseBalanceHtml += "<br/>";
            // Shows the date and DebtCaseBalance of the latest record, formatted with thousands
            // separators and two decimals, for example 12345.5 becomes "12,345.50".
            debtCaseBalanceHtml += "<span>" + "חוב לתאריך " + lastAccountActivityItem.ActivityDate.ToString("dd/MM/yyyy") + "  " + lastAccountActivityItem.DebtCaseBalance.ToString("#,0.00") + "</span>"; 
            debtCaseBalanceHtml+="</div>";

            #region Append debtFunds
            StringBuilder htmlDebtFund = new StringBuilder();
            htmlDebtFund.Append("<table style=\"border-collapse: collapse; border: 1px solid gray;font-size:15px\">");
            htmlDebtFund.Append("<tr style=\"border:1px solid;padding-bottom:5px;vertical-align: top\">"+
                                "<th style=\"text-align:right;padding-bottom:5px;width:120px;background-color:#07c;color:white\">שם קרן</th>"+
                                "<th style=\"text-align:right;padding-bottom:5px;width:120px;border: 1px solid gray;background-color:#07c;color:white\">סכום</th>"+
                              "</tr>");
                
            // Its property bag supplies the fund's display name; it is disposed after the loop.
            PreviewGetDictionary getDictionry = new PreviewGetDictionary();
            foreach (var item in lastAccountActivityItem.DebtFundsList)
            {
                // Funds with a zero balance are left out of both the HTML table and the
                // legal-office list.
                if(item.DebtFundBalance!=0)
                { 
                // Reads the entry whose key matches the first column's header label. If no entry
                // matches, FirstOrDefault yields a default pair with a null Value, and the cell is
                // empty.
                string nameDebt = getDictionry.GetPropertyBag(item,false,false,false,false).FirstOrDefault(m => m.Key == "שם קרן").Value;
                float sum = item.DebtFundBalance;
                htmlDebtFund.Append("<tr style=\"border:1px solid gray;padding-bottom:5px;vertical-align: top\">");
                htmlDebtFund.Append(string.Format("<td style=\"border: 1px solid gray\">{0}</td>", nameDebt));
                htmlDebtFund.Append(string.Format("<td style=\"border: 1px solid gray\">{0}</td>", sum.ToString("#,0.00")));
                htmlDebtFund.Append("</tr>");

                if(isInLegalOfficeApi)
                {
                    
                    // Same name and same formatted amount as the HTML row, so the API list and the
                    // table match.
                    accountsLegalOffice.DebtFundsList.Add(new KeyValuePair<string, string>(nameDebt.ToString(), sum.ToString("#,0.00")));
                }
                }
            }

            htmlDebtFund.Append("</table>");
            // Overwrites any earlier table rather than appending; only the most recent header call
            // is kept.
            this.debtFundsTableHtml = htmlDebtFund.ToString();
            getDictionry.Dispose();            
            #endregion

        }

        /// <summary>
        /// Appending  AccountActivityPageForLawyer+AccountActivityPageForLawyer to accounts[]
        /// </summary>
        private void AppendAccountActivityPageForLawyer(string hozlapCaseNum, string licId,bool isAll=false,bool isInLegalOfficeApi=false)
        {
            // The type name is the filter the stored rows carry; entities come back ordered by
            // dbID descending, that is, newest stored first.
            var entities = GetAllEntityByCaseID(hozlapCaseNum, "NetHozlapCommon.Model.Events.Entity.AccountActivityPageForLawyer",licId, isAll);
            List<KeyValuePair<string, AccountActivityPageForLawyer>> listAcc = new List<KeyValuePair<string, AccountActivityPageForLawyer>>();
            foreach (var item in entities)
            {
                // Deserializes into the type named by the row itself; Type.GetType with true
                // throws if that name cannot be resolved.
                object obj = Helper.DesrializeJson(item.Entity, Type.GetType(item.EntityType, true));
                // In isAll mode each row keeps its own case number; otherwise every row is tagged
                // with the requested case.
                hozlapCaseNum = isAll ? item.CaseNumber : hozlapCaseNum;
                listAcc.Add(new KeyValuePair<string, AccountActivityPageForLawyer>(hozlapCaseNum, (AccountActivityPageForLawyer)obj));
            }
            // With no new-system records, the old-system records are loaded instead; the two
            // sources never mix in one call.
            if (listAcc.Count == 0)
            {
                AppendAccountActivityPageOLDForLawyer(hozlapCaseNum, licId);
                return;
            }
            
            #region New AccountActivity
            // Distinct calendar days of ActivityDate, newest first; the time of day is dropped, so
            // all records from one day fall into one group.
            List<DateTime> sortDateCreated = listAcc.OrderByDescending(item => item.Value.ActivityDate.Date).Select(item => item.Value.ActivityDate.Date).Distinct().ToList();
            if(!isAll)
            {
                //Create header for debtFund table
                InsertDebtFundHeaderTable(listAcc.FirstOrDefault(m => m.Value.ActivityDate.Date == sortDateCreated.First().Date).Value,hozlapCaseNum,isInLegalOfficeApi);
            }
            // Days are processed newest first, so rows of later days get lower IDs.
            foreach (DateTime dateCreated in sortDateCreated)
            {
                var list = new List<KeyValuePair<string, AccountActivityPageForLawyer>>();
                // Records of this day, sorted by DebtEntryId descending. The sort is stable, so
                // records sharing an id keep their dbID-descending order.
                var _currentList = listAcc.Where(item => item.Value.ActivityDate.Date == dateCreated.Date).ToList().OrderByDescending(item => item.Value.DebtEntryId).ToList();
                foreach (var item in _currentList)
                {
                    // Keeps only the first record for each DebtEntryId, which is the newest stored
                    // one. A missing match returns a default pair whose Value is null, and that
                    // null marks the id as not seen yet.
                    if (list.FirstOrDefault(m => m.Value.DebtEntryId == item.Value.DebtEntryId).Value == null)
                    {
                        list.Add(item);
                    }
                }
                // Distinct non-zero receipt numbers in order of first appearance; all records
                // sharing a receipt are emitted together under it.
                foreach (long rec in list.Select(m => m.Value.ReceiptNumber).ToList().Where(m => m != 0).Distinct().ToList())
                {
                    foreach (var accountRec in list.Where(m => m.Value.ReceiptNumber == rec))
                    {
                        StringBuilder reason = new StringBuilder();
                        // Reason lines are joined with AppendLine; a lookup that finds no key adds
                        // an empty line, because FirstOrDefault on the pairs yields a null Value.
                        reason.AppendLine(SysTable.FinancialRegistrationDebtEntryType.financialRegistrationDebtEntryType.FirstOrDefault(m => m.Key == accountRec.Value.DebtEntryTypeId).Value);
                        reason.AppendLine(SysTable.FinancialDebtComponentType.financialDebtComponentType.FirstOrDefault(m => m.Key == accountRec.Value.DebtComponentTypeId).Value);

                        // Only one change reason is shown: ReasonId takes precedence, and
                        // LastChangeReasonID is used only when ReasonId is 0.
                        if (accountRec.Value.ReasonId!=0)
                            reason.AppendLine( "<br/>"+SysTable.DebtFundChangeReason.debtFundChangeReason.FirstOrDefault(m => m.Key == accountRec.Value.ReasonId).Value);
                        else if (accountRec.Value.LastChangeReasonID !=0)
                            reason.AppendLine("<br/>"+SysTable.FinancialDebtFundLastChangeResonType.financialDebtFundLastChangeResonType.FirstOrDefault(m => m.Key == accountRec.Value.LastChangeReasonID).Value);

                        // A nonzero credit is shown as a negative amount, otherwise the debt is
                        // used: credit 100 gives -100, while debt 250 with credit 0 gives 250.
                        float debtF = (accountRec.Value.DebtFundCredit != 0 ? -accountRec.Value.DebtFundCredit : accountRec.Value.DebtFundDebt);
                        // Receipt rows are added even when the amount is 0; SourceCaseSequenceNum
                        // holds the receipt number, which later decides the link form.
                        accounts.Add(new AccountPageLawyer()
                        {
                            ID = id++,
                            ActivityDate = accountRec.Value.ActivityDate.ToString("dd/MM/yyyy"),
                            ValueDate = accountRec.Value.ValueDate.ToString("dd/MM/yyyy"),
                            DebtFundDebt = debtF,
                            SourceCaseSequenceNum = rec.ToString(),
                            OrdinalNumber = accountRec.Value.OrdinalNumber,
                            Reason = reason.ToString(),
                            DebtEntryType = SysTable.FinancialDebtFundType.financialDebtFundType.FirstOrDefault(m => m.Key == accountRec.Value.DebtFundTypeId).Value,
                            ReceiptType = SysTable.FinancialReceiptType.financialReceiptType.FirstOrDefault(m => m.Key == accountRec.Value.ReceiptTypeId).Value,
                            IsNew = true,
                            IsLink = false,
                            CaseNumber=accountRec.Key,
                            PayeeName=accountRec.Value.PayeeName,
                            PaymentOrderId=accountRec.Value.PaymentOrderId
                        });                        
                    }
                }
                // Records without a receipt come after all receipt rows of the same day.
                foreach (var item in list.Where(m => m.Value.ReceiptNumber == 0))
                {
                    StringBuilder reason = new StringBuilder();
                    reason.AppendLine(SysTable.FinancialRegistrationDebtEntryType.financialRegistrationDebtEntryType.FirstOrDefault(m => m.Key == item.Value.DebtEntryTypeId).Value);
                    // Same precedence as above: ReasonId first, then LastChangeReasonID. Unlike
                    // receipt rows, no component-type line is added to the reason here.
                    if (item.Value.ReasonId != 0)
                        reason.AppendLine("<br/>"+SysTable.DebtFundChangeReason.debtFundChangeReason.FirstOrDefault(m => m.Key == item.Value.ReasonId).Value);
                    else if (item.Value.LastChangeReasonID != 0)
                        reason.AppendLine("<br/>"+SysTable.FinancialDebtFundLastChangeResonType.financialDebtFundLastChangeResonType.FirstOrDefault(m => m.Key == item.Value.LastChangeReasonID).Value);

                    float debtF = (item.Value.DebtFundCredit != 0 ? -item.Value.DebtFundCredit : item.Value.DebtFundDebt);
                    // Rows without a receipt are dropped when their signed amount is 0.
                    if (debtF != 0)
                    {
                        string receiptType=string.Empty;
                        // With DebtEntryTypeId 0 the description comes from the entry-type table;
                        // otherwise it comes from the component-type table keyed by
                        // DebtComponentTypeId.
                        if (item.Value.DebtEntryTypeId == 0)
                            receiptType = SysTable.FinancialRegistrationDebtEntryType.financialRegistrationDebtEntryType.FirstOrDefault(m => m.Key == item.Value.DebtEntryTypeId).Value;
                        else
                            receiptType = SysTable.FinancialDebtComponentType.financialDebtComponentType.FirstOrDefault(m => m.Key == item.Value.DebtComponentTypeId).Value;


                        // These rows keep the record's own sequence number and are flagged IsLink
                        // true.
                        accounts.Add(new AccountPageLawyer()
                        {
                            ID = id++,
                            ActivityDate = item.Value.ActivityDate.ToString("dd/MM/yyyy"),
                            ValueDate = item.Value.ValueDate.ToString("dd/MM/yyyy"),
                            DebtFundDebt = debtF,
                            SourceCaseSequenceNum = item.Value.SourceCaseSequenceNum,
                            OrdinalNumber = item.Value.OrdinalNumber,
                            Reason = reason.ToString(),
                            DebtEntryType = SysTable.FinancialDebtFundType.financialDebtFundType.FirstOrDefault(m => m.Key == item.Value.DebtFundTypeId).Value,
                            ReceiptType = receiptType,
                            IsNew = true,
                            IsLink = true,
                            CaseNumber = item.Key,
                            PayeeName = item.Value.PayeeName,
                            PaymentOrderId=item.Value.PaymentOrderId
                        });                       
                    }
                }

            }
            #endregion
            return;
        }
        
        /// <summary>
        /// Appending AccountActivityPageOLDForLawyer to accounts[]
        /// </summary>
        public void AppendAccountActivityPageOLDForLawyer(string hozlapCaseNum, string licId)
        {
            // Always loads by case number (isAll false), so in license-wide mode the fallback
            // queries with the case number held at that point.
            var entities = GetAllEntityByCaseID(hozlapCaseNum, "NetHozlapCommon.Model.Events.Entity.AccountActivityOldPageForLawyer",  licId,false);

            List<AccountActivityOldPageForLawyer> listAcc = new List<AccountActivityOldPageForLawyer>();
            foreach (var item in entities)
            {
                object obj = Helper.DesrializeJson(item.Entity, Type.GetType(item.EntityType, true));
                listAcc.Add((AccountActivityOldPageForLawyer)obj);
            }

            #region OLD AccountActivity
            // Groups by the full RegistryDate value, newest first; unlike the new-system path, the
            // time part is not stripped.
            foreach (DateTime dateCreated in listAcc.OrderByDescending(item => item.RegistryDate).ToList().Select(item => item.RegistryDate).ToList().Distinct().ToList())
            {
                var list = new List<AccountActivityOldPageForLawyer>();
                // Records of this registry date, sorted by BankPageID descending, which puts
                // duplicate ids next to each other.
                var _currentList = listAcc.Where(item => item.RegistryDate == dateCreated).ToList().OrderByDescending(item => item.BankPageID).ToList();
                foreach (var item in _currentList)
                {
                    // Keeps the first record for each BankPageID, which is the newest stored one
                    // because the sort is stable over dbID-descending input.
                    if (list.FirstOrDefault(m => m.BankPageID == item.BankPageID) == null)
                    {
                        list.Add(item);
                    }
                }
                foreach (var item in list)
                {

                    accounts.Add(new AccountPageLawyer()
                    {
                        ID = id++,
                        ActivityDate = item.RegistryDate == DateTime.MinValue ? "" : item.RegistryDate.ToString("dd/MM/yyyy"),
                        ValueDate = item.PaymentDate == DateTime.MinValue ? "" : item.PaymentDate.ToString("dd/MM/yyyy"),
                        ReceiptType = item.ReasonDesc,
                        DebtFundDebt = item.Sum > 0 ? float.Parse(item.Sum.ToString()) : 0,
                        SourceCaseSequenceNum = item.Referance,
                        OrdinalNumber = item.DebtorID,
                        Reason = item.ReasonDesc,
                        Balance = float.Parse(item.DebtBalance.ToString()),
                        BankPageID = item.BankPageID,
                        IsNew = false,
                        IsLink = false,
                        PaymentOrderId = 0
                        
                    });
                }
            }
            #endregion
            return;
        }

        #region Get All Entity from Entities Database DataBase (GetAllEntityByCaseID)
        /// <summary>
        /// Get all entities differences case by entityName (string)
        /// </summary>
        /// <param name="entityName"></param>
        /// <returns></returns>
        private List<PreviewGetDictionary.EntityDB> GetAllEntityByCaseID(string hozlapCaseNum, string entityName,string licId,bool isAll = false)
        {
            #region SQL select query and return entryList-->List<EntityDB>

            // The connection and reader live only inside this block; every entity is read into
            // memory before returning.
            using (var _dataAccess = new DataAccess())
            {
                PreviewGetDictionary getDictionry = new PreviewGetDictionary();
                List<PreviewGetDictionary.EntityDB> entryList = new List<PreviewGetDictionary.EntityDB>();
                System.Data.IDataReader reader = null;
                if (isAll)
                {
                    // The window starts at midnight 45 days before today and ends at the current
                    // moment.
                    DateTime today = DateTime.Now.Date;
                    DateTime monthAgo = today.AddDays(-45);
                    // EscapeSql doubles single quotes so each value stays inside its quoted
                    // literal; in this mode CaseNumber is also selected so every row can carry its
                    // own case.
                    reader = _dataAccess.ExecuteReader(@"SELECT dbID,EntityType,Entity,EventRowID,ProcessID,DocUrl,CaseNumber 
                                             FROM EntityDB WHERE EntityType ='" + EscapeSql(entityName) + @"' 
                                             AND LicenseNumber ='" + EscapeSql(licId) + @"' AND DateCreated BETWEEN '" + Helper.ToMsSqlDate(monthAgo) + @"' 
                                             AND '" + Helper.ToMsSqlDate(DateTime.Now) + @"' ORDER BY dbId DESC");
                }
                else
                {
                    // Filters by case, entity type and license; the dbId-descending order is what
                    // the deduplication steps rely on to keep the newest stored record.
                    reader = _dataAccess.ExecuteReader(@"SELECT dbID,EntityType,Entity,EventRowID,ProcessID,DocUrl 
                                             FROM EntityDB 
                                             WHERE CaseNumber = '" + EscapeSql(hozlapCaseNum) + @"'
                                             AND EntityType ='" + EscapeSql(entityName) + @"' AND LicenseNumber ='" + EscapeSql(licId) + @"' 
                                             ORDER BY dbId DESC");
                }
                while (reader.Read())
                {
                    // isAll is passed along with the reader, matching the extra CaseNumber column
                    // selected in that mode.
                    entryList.Add(getDictionry.ReaderToEntityObject(reader, isAll));
                }
                // Records the number of rows read in a static counter, overwriting the previous
                // value on each query.
                CaseInfoIndex.counterStatus = entryList.Count();
                reader.Dispose();
                reader = null;
                getDictionry.Dispose();
                return entryList;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Escape a value for use inside a sql string literal
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null passes through as null; every single quote becomes two, for example O'Neil
            // becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Calculation for the balance of the account 
        /// </summary>
        private void CalculationBalance()
        {
            #region Calculation balance
            // The running total starts at 0 each time, so the method can be rerun over the same
            // list without carrying over old totals.
            float calculationBalance = 0;
            // Walks new rows from highest ID to lowest, that is, oldest to newest, adding each
            // signed amount. With IDs 0, 1, 2 carrying 100, -30 and 50, ID 2 gets 50, ID 1 gets 20
            // and ID 0 gets 120.
            foreach (AccountPageLawyer acc in accounts.Where(m => m.IsNew).ToList().OrderByDescending(m => m.ID))
            {
                // The zero check adds nothing extra: a zero amount simply carries the previous
                // total forward.
                acc.CalculationBalance = calculationBalance + (acc.DebtFundDebt == 0 ? 0 : acc.DebtFundDebt);

                calculationBalance = acc.CalculationBalance;
            }
            #endregion
        }

        /// <summary>
        /// Genretaion htlm by object-->accounts
        /// </summary>
        private string GetHtmlStringByObject(string hozlapCase,bool isAllCases = false,string licId="")
        {
            
            StringBuilder htmlTable = new StringBuilder();
            // The new-system table is chosen only when the first row is new; otherwise the old
            // table is drawn from any old rows, and with no rows an empty string is returned.
            if(accounts.Count > 0 && accounts.First().IsNew)
            { 
                if (!string.IsNullOrEmpty(debtCaseBalanceHtml))
                {
                    htmlTable.Append("<div dir=\"rtl\" style=\"width:98%;  font-family:Arial;font-size:1em;margin-bottom:10px\">");
                    // The summary is placed inside an h3, and the fund table follows it in the
                    // same block.
                    htmlTable.Append(string.Format("<h3>{0}</h3>",debtCaseBalanceHtml));
                    htmlTable.Append(debtFundsTableHtml);
                    htmlTable.Append("</div>");
                }
                // License-wide mode adds a license heading, because that mode never builds the
                // case summary.
                if (isAllCases)
                {
                    htmlTable.Append("<div dir=\"rtl\" style=\"width:98%;  font-family:Arial;font-size:1em;margin-bottom:10px\">");
                    htmlTable.Append(string.Format("<h3>רשיון {0}</h3>", WebUtility.HtmlEncode(licId)));
                    htmlTable.Append("</div>");
                }

                #region Append htmlTable
                string tempHTML = "<div dir=\"rtl\" style=\"width:98%;  font-family:Arial;font-size:1em\">";

                // The header gets the balance, fund and payee columns for new rows, and a
                // case-number column in license-wide mode; each row below must add matching cells
                // in the same order.
                tempHTML += "<table style=\"border-collapse:collapse;border:1px solid gray;margin-bottom:10px;font-size:15px\">" + GetStringHeaderForTable(true,isAllCases);

                foreach (AccountPageLawyer acc in accounts.Where(m => m.IsNew).ToList())
                {
                    // Dates are already formatted strings, so they are written without encoding.
                    tempHTML += "<tr style=\"border:1px solid gray;padding-bottom:5px;vertical-align: top\"><td style=\"border: 1px solid gray\">" + acc.ActivityDate + "</td>";
                    tempHTML += "<td style=\"border: 1px solid gray\">" + acc.ValueDate + "</td>";
                    if (isAllCases)
                    {
                        tempHTML += "<td style=\"border: 1px solid gray\">" + WebUtility.HtmlEncode(acc.CaseNumber) + "</td>";
                    }
                    tempHTML += "<td style=\"border: 1px solid gray\">" + acc.ReceiptType + "</td>";

                    // A zero amount is shown as "0.00"; other amounts are written left-to-right so
                    // the minus sign of credits stays in front.
                    tempHTML += acc.DebtFundDebt == 0 ? "<td style=\"border: 1px solid gray\">0.00</td>" : "<td dir=\"ltr\" style=\"text-align:right;border: 1px solid gray\">" + acc.DebtFundDebt.ToString("#,0.00") + "</td>";

                    tempHTML += "<td style=\"border: 1px solid gray\">" + acc.CalculationBalance.ToString("#,0.00") + "</td>";
                    // Only non-empty references become links; otherwise an empty cell is written.
                    if (!string.IsNullOrEmpty(acc.SourceCaseSequenceNum))
                    {
                        string sourceC = "";
                        // The link form depends on the first character: when it is not '0' and
                        // Helper.nzInt returns 0 for it, the link uses the kl: form with the case
                        // and the reference; otherwise it uses kl_preview_account_row with the
                        // case and PaymentOrderId.
                        if (acc.SourceCaseSequenceNum[0] != '0' && Helper.nzInt(acc.SourceCaseSequenceNum[0])==0)
                        {
                           sourceC = "kl:" + hozlapCase + "&" + "&" + acc.SourceCaseSequenceNum;
                        }
                        else
                        {
                           sourceC="kl_preview_account_row:" + hozlapCase + "&" + acc.PaymentOrderId;
                        }  
                        // Both the link target and its text are HTML-encoded.
                        tempHTML += "<td style=\"border: 1px solid gray\">" + "<a href=\"" + WebUtility.HtmlEncode(sourceC) + "\">" +
                                    WebUtility.HtmlEncode(acc.SourceCaseSequenceNum) + "</a>" + "</td>";

                    }
                    else
                    {
                        tempHTML += "<td style=\"border: 1px solid gray\">" + WebUtility.HtmlEncode(acc.SourceCaseSequenceNum) + "</td>";
                    }
                    // An OrdinalNumber of 0 leaves the cell empty.
                    tempHTML += acc.OrdinalNumber == 0 ? "<td style=\"border: 1px solid gray\"></td>" : "<td style=\"border: 1px solid gray\">" + acc.OrdinalNumber + "</td>";
                    // Reason is written unencoded because it contains the <br/> tags added while
                    // building rows.
                    tempHTML += "<td style=\"padding-left:20px;border: 1px solid gray\">" + acc.Reason + "</td>";
                    tempHTML += "<td style=\"padding-left:20px;border: 1px solid gray\">" + acc.DebtEntryType + "</td>";
                    tempHTML += "<td style=\"padding-left:20px;border: 1px solid gray\">" + WebUtility.HtmlEncode(acc.PayeeName) + "</td></tr>";
                }
                tempHTML += "</table>";

                htmlTable.Append(tempHTML);
                htmlTable.Append("</div>");
                #endregion
            }
            #region OLD AccontPage
            else if (accounts.FirstOrDefault(m => !m.IsNew)!=null)
            {
                string tempHTML = string.Empty;
                tempHTML += string.Format("<div style=\"width:98%;  font-family:Arial;font-size:1em;text-align:center\"><h3>דף חשבון לתיק מספר: {0}</h3></div>", WebUtility.HtmlEncode(hozlapCase));
                tempHTML += "<div dir=\"rtl\" style=\"width:98%;  font-family:Arial;font-size:1em\"><h3>דף חשבון מערכת ישנה</h3></div>";
                tempHTML += "<div dir=\"rtl\" style=\"width:98%;  font-family:Arial;font-size:1em\"><table style=\"border-collapse:collapse;border:1px solid gray;font-size:15px\">" + GetStringHeaderForTable(false);
                foreach (AccountPageLawyer acc in accounts.Where(m => !m.IsNew).ToList())
                {
                    tempHTML += "<tr style=\"border:1px solid;padding-bottom:5px;vertical-align: top\">" +
                                "<td style=\"border: 1px solid gray\">" + acc.ActivityDate + "</td>";
                    tempHTML += "<td style=\"border: 1px solid gray\">" + acc.ValueDate + "</td>";
                    tempHTML += "<td style=\"border: 1px solid gray\">" + WebUtility.HtmlEncode(acc.ReceiptType) + "</td>";
                    // Unlike the new table, a zero amount leaves this cell empty.
                    tempHTML += acc.DebtFundDebt == 0 ? "<td style=\"border: 1px solid gray\"></td>" : "<td dir=\"ltr\" style=\"text-align:right;border: 1px solid gray\">" + acc.DebtFundDebt.ToString("#,0.00") + "</td>";
                    tempHTML += "<td>" + WebUtility.HtmlEncode(acc.SourceCaseSequenceNum) + "</td>";
                    tempHTML += acc.OrdinalNumber == 0 ? "<td style=\"border: 1px solid gray\"></td>" : "<td style=\"border: 1px solid gray\">" + acc.OrdinalNumber + "</td>";
                    tempHTML += "<td style=\"border: 1px solid gray\">" + WebUtility.HtmlEncode(acc.Reason) + "</td>";
                    // A zero stored balance leaves the cell empty; other values are formatted with
                    // two decimals.
                    tempHTML += acc.Balance == 0 ? "<td style=\"border: 1px solid gray\"></td>" : "<td dir=\"ltr\" style=\"text-align:right;border: 1px solid gray\">" + acc.Balance.ToString("#,0.00") + "</td>";
                    tempHTML += "<td style=\"border: 1px solid gray\">" + acc.BankPageID + "</td></tr>";
                }
                tempHTML += "</table>";

                htmlTable.Append(tempHTML);
                htmlTable.Append("</div>");
            }
            #endregion
            return htmlTable.ToString();
        }

        /// <summary>
        /// Get title for the table for two options first is option OldPage seconde for new Page
        /// <param name="isNew"></param>
        /// </summary>
        private string GetStringHeaderForTable(bool isNew,bool isAllCase=false)
        {
            StringBuilder titleTable = new StringBuilder();
            titleTable.Append("<tr style=\"border:1px solid;padding-bottom:5px;background-color:#07c;color:white;vertical-align: top\">");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:100px;border: 1px solid gray;padding-left:10px\">ת. אסמכתא</th>");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:100px;border: 1px solid gray;padding-left:10px\">תאריך ערך</th>");
            if (isAllCase)
            {
                titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:110px;border: 1px solid gray;padding-left:10px\">מספר תיק</th>");
            }
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:110px;border: 1px solid gray;padding-left:10px\">תיאור הפעולה</th>");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:100px;border: 1px solid gray;padding-left:10px\">סכום</th>");
            if (isNew)
            {
                titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:70px;border: 1px solid gray;padding-left:10px\">יתרה</th>");
            }
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:50px;border: 1px solid gray;padding-left:10px\"> אסמכתא</th>");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:50px;border: 1px solid gray;padding-left:10px\"> חייב</th>");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:200px;border: 1px solid gray;padding-left:10px\">הערות</th>");
            if (isNew)
            {
                titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:200px;border: 1px solid gray;padding-left:10px\">קרן</th>");
                titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:200px;border: 1px solid gray;padding-left:10px\">שם משלם</th>");
            }
            else
            {
                titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:100px;border: 1px solid gray;padding-left:10px\">חוב עדכני</th>");
                titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:100px;border: 1px solid gray;padding-left:10px\">מזהה תנועה תיק</th>");
            }
            titleTable.Append("</tr>");
            return titleTable.ToString();
        }


        /// <summary>
        /// Get the payments from masav of the case
        /// </summary>
        /// <param name="hozlapCaseNum"></param>
        /// <param name="licId"></param>
        /// <returns></returns>
        private List<PreviewGetDictionary.EntityDB> GetPaymentsFromMasav(string hozlapCaseNum, string licId)
        {
            // Same read pattern as GetAllEntityByCaseID, fixed to one entity type and filtered by
            // license and case, with no ordering clause.
            using (var _dataAccess = new DataAccess())
            {
                PreviewGetDictionary getDictionry = new PreviewGetDictionary();
                List<PreviewGetDictionary.EntityDB> entryList = new List<PreviewGetDictionary.EntityDB>();
                System.Data.SqlClient.SqlDataReader reader = _dataAccess.ExecuteReader(
                        @"SELECT dbID,EntityType,Entity,EventRowID,ProcessID,DocUrl 
                        FROM EntityDB 
                        WHERE EntityType ='NetHozlapCommon.Model.Events.Entity.PaymentsFromMasav' AND 
                        LicenseNumber='" + EscapeSql(licId) + @"' AND CaseNumber = '" + EscapeSql(hozlapCaseNum) + "'");

                while (reader.Read())
                {
                    entryList.Add(getDictionry.ReaderToEntityObject(reader));
                }
                // Overwrites the same static counter as the other entity query.
                CaseInfoIndex.counterStatus = entryList.Count();
                reader.Dispose();
                reader = null;
                getDictionry.Dispose();
                return entryList;
            }
        }
        #endregion

        # region UpdatePaymentOrderData

        /// <summary>
        /// Get updatePaymentOrderData  in legal office
        /// </summary>
        /// <param name="licId"></param>
        /// <param name="caseNumber"></param>
        /// <param name="paymentOrderId"></param>
        /// <returns></returns>
        public List<List<KeyValuePair<string, string>>> GetUpdatePaymentOrderDataInLegalOffice(string licId, string caseNumber, int paymentOrderId)
        {
            try
            {
                // Any failure in reading, deserializing or filtering is caught and turns into an
                // empty list.
                var entities = GetEntity_2510(licId, caseNumber);
                // Keeps only updates belonging to the requested payment order; the SQL itself
                // filters only by case and license.
                return CreateUpdatePaymentOrderDataToLegalOffice(entities.Where(m => m.UpdatePayment.PaymentOrderId == paymentOrderId).ToList());
            }
            catch (Exception)
            {
                return new List<List<KeyValuePair<string,string>>>();
            }
        }

        /// <summary>
        /// Create updatePaymentOrderData to legal offcie
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        private List<List<KeyValuePair<string,string>>> CreateUpdatePaymentOrderDataToLegalOffice(List<KeyValueModel> models)
        {
            // Each update becomes one list of five label and value pairs, in the same order as the
            // HTML table columns.
            List<List<KeyValuePair<string, string>>> AllUpdatePaymentOrderData = new List<List<KeyValuePair<string, string>>>();
            var getDictionry=new PreviewGetDictionary();
            // Newest stored update first, by dbID descending.
            foreach (var item in models.OrderByDescending(m=>m.ID))
            {
                List<KeyValuePair<string, string>> up = new List<KeyValuePair<string, string>>();
                var currentUpdatePayment = item.UpdatePayment;
                var currentUpdatePaymentDic = getDictionry.GetPropertyBag(currentUpdatePayment, false);
                // A MinValue order date is returned as an empty string.
                up.Add(new KeyValuePair<string, string>("ת. עדכון",currentUpdatePayment.OrderDate==DateTime.MinValue?"":currentUpdatePayment.OrderDate.ToString("dd/MM/yyyy")));
                // Status and payment method come from the property bag's display values; a missing
                // key yields null.
                up.Add(new KeyValuePair<string, string>("סטאטוס עדכני",currentUpdatePaymentDic.FirstOrDefault(m => m.Key == "סטאטוס עדכני של הוראת התשלום").Value));
                up.Add(new KeyValuePair<string, string>("שיטת תשלום עדכנית",currentUpdatePaymentDic.FirstOrDefault(m => m.Key == "שיטת תשלום עדכנית- מרכז סליקה בנקאי/שיק").Value));
                up.Add(new KeyValuePair<string, string>("מספר שיק/מס''ב עדכני", currentUpdatePayment.PaymentIdentifier));
                // The refund amount is formatted with thousands separators and two decimals.
                up.Add(new KeyValuePair<string, string>("סכום ההחזר לתשלום", currentUpdatePayment.RefundSum.ToString("#,0.00")));

                AllUpdatePaymentOrderData.Add(up);
            }
            getDictionry.Dispose();
            return AllUpdatePaymentOrderData;
        }

        /// <summary>
        /// Get html for updatePaymentOrderData 
        /// </summary>
        /// <param name="licId"></param>
        /// <param name="caseNumber"></param>
        /// <param name="paymentOrderId"></param>
        /// <returns></returns>
        public string GetUpdatePaymentOrderData(string licId,string caseNumber,int paymentOrderId)
        {
            try
            {
                // Any exception yields an empty string, which is the same result as "no updates".
                var entities = GetEntity_2510(licId, caseNumber);
                return CreateHtmlStringByEntity_2510(entities.Where(m => m.UpdatePayment.PaymentOrderId == paymentOrderId).ToList());
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Get entity EventType 2510 
        /// </summary>
        /// <param name="licId"></param>
        /// <param name="caseNumber"></param>
        /// <returns></returns>
        private List<KeyValueModel> GetEntity_2510(string licId, string caseNumber)
        {
            using (var dataAccess=new DataAccess())
            {
                List<KeyValueModel> entities=new List<KeyValueModel>();
                // Joins each stored entity to its event row and keeps only event type 2510 for the
                // given case and license.
                var reader= dataAccess.ExecuteReader(@"SELECT e.dbID,e.Entity
                                                        FROM EntityDB e
                                                        INNER JOIN  Events ev ON e.EventRowID=ev.RowID
                                                        WHERE ev.EventType=2510 and ev.CaseNumber='" + EscapeSql(caseNumber) + @"' and ev.LicenseNumber='" + EscapeSql(licId) + "'");
                while (reader.Read())
                {
                    // A null Entity column goes through Helper.nzStr before deserialization into
                    // UpdatePaymentOrderData.
                    object obj = Helper.DesrializeJson(Helper.nzStr(reader["Entity"]), typeof(UpdatePaymentOrderData));
                    // dbID is kept with each payload so callers can order updates newest first.
                    entities.Add(new KeyValueModel() { ID=Helper.nzInt(reader["dbID"]),UpdatePayment=(UpdatePaymentOrderData)obj });                            
                }

                return entities;
            }
        }

        /// <summary>
        /// Create htmlString 
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        private string CreateHtmlStringByEntity_2510(List<KeyValueModel> models)
        {
            StringBuilder html = new StringBuilder();
            // With no updates, an empty string is returned instead of an empty table.
            if (models.Count == 0)
            {
                return html.ToString();

            }
            
            html.Append("<div dir=\"rtl\" style=\"width:98%;  font-family:Arial;font-size:1em\">");
            html.Append("<table style=\"border-collapse:collapse;border:1px solid gray;font-size:15px\">");
            html.Append(GetStringHeaderForUpdatePaymentOrderData());
            var getDictionry=new PreviewGetDictionary();

            // Rows are listed newest stored update first, matching the column order of
            // GetStringHeaderForUpdatePaymentOrderData.
            foreach (var item in models.OrderByDescending(m=>m.ID))
            {
                html.Append("<tr style=\"border:1px solid;padding-bottom:5px;vertical-align: top;\">");
                var currentUpdatePayment = item.UpdatePayment;
                var currentUpdatePaymentDic = getDictionry.GetPropertyBag(currentUpdatePayment,false);
                html.Append(string.Format("<td style=\"border: 1px solid gray\">{0}</td>",currentUpdatePayment.OrderDate==DateTime.MinValue?"":currentUpdatePayment.OrderDate.ToString("dd/MM/yyyy")));
                html.Append(string.Format("<td style=\"border: 1px solid gray\">{0}</td>",currentUpdatePaymentDic.FirstOrDefault(m => m.Key == "סטאטוס עדכני של הוראת התשלום").Value));
                html.Append(string.Format("<td style=\"border: 1px solid gray\">{0}</td>",currentUpdatePaymentDic.FirstOrDefault(m => m.Key == "שיטת תשלום עדכנית- מרכז סליקה בנקאי/שיק").Value));
                // Only the payment identifier is HTML-encoded; the other cells are written as they
                // are.
                html.Append(string.Format("<td style=\"border: 1px solid gray\">{0}</td>", WebUtility.HtmlEncode(currentUpdatePayment.PaymentIdentifier)));
                // The refund sum is written with its default ToString formatting, not the "#,0.00"
                // form used in the legal-office list.
                html.Append(string.Format("<td style=\"border: 1px solid gray\">{0}</td>", currentUpdatePayment.RefundSum));
                html.Append("</tr>");
            }
            getDictionry.Dispose();
            html.Append("</table>");
            html.Append("</div>");
            return html.ToString();
        }

        /// <summary>
        /// Get stringHeader 
        /// </summary>
        /// <returns></returns>
        private string GetStringHeaderForUpdatePaymentOrderData()
        {
            // Five columns whose order matches both CreateHtmlStringByEntity_2510 and the pair
            // order in CreateUpdatePaymentOrderDataToLegalOffice.
            StringBuilder titleTable = new StringBuilder();
            titleTable.Append("<tr style=\"border:1px solid;padding-bottom:5px;background-color:#07c;color:white;vertical-align: top\">");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:100px;border: 1px solid gray;padding-left:10px\">ת. עדכון</th>");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:100px;border: 1px solid gray;padding-left:20px\">סטאטוס עדכני</th>");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:200px;border: 1px solid gray;padding-left:20px\">שיטת תשלום עדכנית</th>");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:200px;border: 1px solid gray;padding-left:20px\">מספר שיק/מס''ב עדכני</th>");
            titleTable.Append("<th style=\"text-align:right;padding-bottom:5px;width:100px;border: 1px solid gray;padding-left:20px\">סכום ההחזר לתשלום</th>");
            titleTable.Append("</tr>");
            return titleTable.ToString();
        }
        #endregion

        #region UpdatePaymentOrderData Class

        /// <summary>
        /// Pairs a deserialized payment-order update with its EntityDB row id, used to filter by
        /// PaymentOrderId and to order newest first.
        /// </summary>
        private class KeyValueModel
        {
            public int ID { get; set; }
            public UpdatePaymentOrderData UpdatePayment { get; set; }
        }


        #endregion
    }
}

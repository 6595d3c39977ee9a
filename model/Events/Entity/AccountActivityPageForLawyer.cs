/*
 * Holds one row of the account page as public fields with Hebrew labels. The nested DebtFund pairs
 * a fund type with that fund's balance, and DebtFundsList holds these pairs for the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// A row of the case account page. Rows of one receipt share ReceiptNumber.
    /// </summary>
    public class AccountActivityPageForLawyer
    {
        [Display(Name = "תאריך אסמכתא")]
        public DateTime ActivityDate;

        [Display(Name = "תאריך ערך")]
        public DateTime ValueDate;

        /// <summary>
        /// A float keeps about seven significant digits, so an amount such as 12345678.91 is stored
        /// only approximately.
        /// </summary>
        [Display(Name = "יתרת חוב בתיק")]
        public float DebtCaseBalance;

        [Display(Name = "חובה")]
        public float DebtFundDebt;

        [Display(Name = "זכות")]
        public float DebtFundCredit;

        [Display(Name = "מספר קבלה")]
        public long ReceiptNumber;

        [Display(Name = "מזהה רישום")]
        public int DebtEntryId;

        [Display(Name = "סוג רישום")]
        public int DebtEntryTypeId;

        [Display(Name = "רכיב חוב")]
        public int DebtComponentTypeId;

        [Display(Name = "סיבת שינוי")]
        public int ReasonId;

        [Display(Name = "סיבת שינוי אחרונה")]
        public int LastChangeReasonID;

        /// <summary>
        /// OrdinalNumber carries the debtor-number label, the same label
        /// CasePartyDebtor.OrdinalNumber has.
        /// </summary>
        [Display(Name = "מספר חייב")]
        public int OrdinalNumber;

        [Display(Name = "סוג קרן")]
        public int DebtFundTypeId;

        [Display(Name = "סוג קבלה")]
        public int ReceiptTypeId;

        [Display(Name = "מזהה הוראת תשלום")]
        public int PaymentOrderId;

        [Display(Name = "אסמכתא")]
        public string SourceCaseSequenceNum;

        [Display(Name = "שם משלם")]
        public string PayeeName;

        [Display(Name = "קרנות")]
        public List<DebtFund> DebtFundsList;

        public class DebtFund
        {
            /// <summary>
            /// The label names the fund while the field holds a type id; GroupName and Description
            /// point at rt_FinancialDebtFundType and its VALUE column, the same pairing used in
            /// RejectApproveCase and UpdatePaymentOrderData.
            /// </summary>
            [Display(Name = "שם קרן", GroupName = "rt_FinancialDebtFundType", Description = "VALUE")]
            public int DebtFundTypeId;

            [Display(Name = "יתרת קרן")]
            public float DebtFundBalance;
        }
    }
}

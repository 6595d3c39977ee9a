/*
 * Holds one row of the old system's account page as public fields, each labelled in Hebrew by its
 * Display attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// A row of the case account page of the old system.
    /// </summary>
    public class AccountActivityOldPageForLawyer
    {
        [Display(Name = "תאריך רישום")]
        public DateTime RegistryDate;

        [Display(Name = "תאריך תשלום")]
        public DateTime PaymentDate;

        [Display(Name = "מזהה תנועה תיק")]
        public int BankPageID;

        [Display(Name = "מספר חייב")]
        public int DebtorID;

        [Display(Name = "תיאור הפעולה")]
        public string ReasonDesc;

        [Display(Name = "אסמכתא")]
        public string Referance;

        /// <summary>
        /// Sum and DebtBalance are double here, while AccountActivityPageForLawyer keeps its
        /// amounts as float.
        /// </summary>
        [Display(Name = "סכום")]
        public double Sum;

        [Display(Name = "חוב עדכני")]
        public double DebtBalance;
    }
}

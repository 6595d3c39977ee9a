using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// A debtor of the case, numbered by OrdinalNumber within the case.
    /// </summary>
    public class CasePartyDebtor
    {
        [Display(Name = "מספר חייב")]
        public int OrdinalNumber;

        [Display(Name = "שם החייב")]
        public string DebtorName;

        [Display(Name = "חייב מוגבל")]
        public int IsLimitedDebtor;
    }
}

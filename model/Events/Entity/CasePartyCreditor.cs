using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// A creditor of the case, numbered by OrdinalNumber within the case.
    /// </summary>
    public class CasePartyCreditor
    {
        [Display(Name = "מספר זוכה")]
        public int OrdinalNumber;
    }
}

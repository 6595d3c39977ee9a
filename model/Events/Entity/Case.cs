using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// The case itself. CaseLinkTypeId other than 0 marks a case that belongs to a united case.
    /// </summary>
    public class Case
    {
        [Display(Name = "מספר תיק")]
        public string CaseNumber;

        [Display(Name = "תיק איחוד")]
        public int CaseLinkTypeId;
    }
}

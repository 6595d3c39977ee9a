using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// Payments that came through Masav. Each payment is an EntityItems row of MasavPaymentInfo.
    /// </summary>
    public class PaymentsFromMasav
    {
        public class MasavPaymentInfo
        {
            [Display(Name = "מספר תיק")]
            public string CaseDisplayIdentifier;

            [Display(Name = "מספר חייב")]
            public int OrdinalNumber;
        }
    }
}

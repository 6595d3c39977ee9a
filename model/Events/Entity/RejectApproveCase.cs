using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// A case that was rejected or approved, with the reasons for a rejection.
    /// </summary>
    public class RejectApproveCase
    {
        [Display(Name = "סיבות דחייה", GroupName = "rt_CaseRejectionReason", Description = "VALUE")]
        public ReasonID Reasons;

        public class ReasonID
        {
            [Display(Name = "סיבת דחייה")]
            public List<int> CaseRejectionReasonID;
        }
    }
}

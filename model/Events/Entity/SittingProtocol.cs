using System;
using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// The protocol of a sitting.
    /// </summary>
    public class SittingProtocol
    {
        [Display(Name = "תאריך דיון")]
        public DateTime MeetingDate;
    }
}

using System;
using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// The protocol of a sitting, from the old system.
    /// </summary>
    public class SittingProtocolOld
    {
        [Display(Name = "תאריך דיון")]
        public DateTime SittingDate;
    }
}

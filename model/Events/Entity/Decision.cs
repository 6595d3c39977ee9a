using System;
using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// A decision on the case.
    /// </summary>
    public class Decision
    {
        [Display(Name = "תאריך שינוי סטטוס החלטה")]
        public DateTime DecisionStatusChangeDate;
    }
}

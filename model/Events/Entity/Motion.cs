using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// A motion, with the documents attached to it.
    /// </summary>
    public class Motion
    {
        [Display(Name = "תאריך קליטה")]
        public DateTime PerceptionDate;

        [Display(Name = "מסמכים מצורפים")]
        public List<DocumentDetails> DocumentsList;
    }
}

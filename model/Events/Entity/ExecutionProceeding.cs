using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// An execution proceeding against the holder of a seized asset.
    /// </summary>
    public class ExecutionProceeding
    {
        [Display(Name = "מחזיק")]
        public HolderDetail Holder;

        public class HolderDetail
        {
            [Display(Name = "מחזיק", GroupName = "rt_SeizureHolders.HolderID", Description = "HolderDesc")]
            public int HolderID;
        }
    }
}

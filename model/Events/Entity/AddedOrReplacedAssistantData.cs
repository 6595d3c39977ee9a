using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// An assistant added to the case or replaced in it.
    /// </summary>
    public class AddedOrReplacedAssistantData
    {
        [Display(Name = "מספר מסייע")]
        public int OrdinalNumber;
    }
}

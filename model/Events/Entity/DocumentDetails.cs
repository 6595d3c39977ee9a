using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// A document attached to a motion. Document holds its address, which EntityDocs gives.
    /// </summary>
    public class DocumentDetails
    {
        [Display(Name = "מזהה מסמך")]
        public string DocumentId;

        [Display(Name = "מסמך")]
        public string Document;
    }
}

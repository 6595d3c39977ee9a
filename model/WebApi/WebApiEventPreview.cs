namespace NetHozlapCommon.Model.WebApi
{
    /// <summary>
    /// The preview of an event or an entity: its HTML, and the document it shows, if any.
    /// </summary>
    public class WebApiEventPreview
    {
        public string DocumentBase64 { get; set; }
        public string DocumentName { get; set; }
        public string Html { get; set; }
        public int EventId { get; set; }
    }
}

/*
 * Maps short class names of the entity model to Hebrew titles in one static dictionary shared by
 * all callers.
 */
using System.Collections.Generic;

namespace NetHozlapCommon.Data.Event
{
    /// <summary>
    /// The Hebrew title of each entity class of the model, by the class name.
    /// </summary>
    public class EventListName
    {
        /// <summary>
        /// Keys are bare class names without a namespace, so a full type name such as an EntityType
        /// value must have its namespace removed first; the indexer throws KeyNotFoundException for
        /// a class that is not listed, such as DocumentDetails.
        /// </summary>
        public static Dictionary<string, string> EventsName = new Dictionary<string, string> {
            {"Case", "תיק"},
            {"CasePartyDebtor", "חייב"},
            {"CasePartyCreditor", "זוכה"},
            {"AddedOrReplacedAssistantData", "הוספת או החלפת מסייע"},
            {"Decision", "החלטה"},
            {"SittingProtocol", "פרוטוקול דיון"},
            {"SittingProtocolOld", "פרוטוקול דיון - מערכת ישנה"},
            {"Motion", "בקשה"},
            {"ExecutionProceeding", "הליך ביצוע"},
            {"RejectApproveCase", "אישור או דחיית תיק"},
            {"PaymentsFromMasav", "תשלומים ממס\"ב"},
            {"AccountActivityPageForLawyer", "דף חשבון"},
            {"AccountActivityOldPageForLawyer", "דף חשבון - מערכת ישנה"},
            {"UpdatePaymentOrderData", "עדכון הוראת תשלום"}
        };
    }
}

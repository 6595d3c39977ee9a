namespace NetHozlapCommon.Data.ExtractData.CaseInfo
{
    public class CaseInfoIndex
    {
        /// <summary>
        /// How many entities the last read of a case's account rows found.
        /// </summary>
        public static int counterStatus = 0;
    }
}

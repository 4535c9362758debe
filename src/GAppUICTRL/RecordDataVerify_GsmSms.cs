namespace GAppUICTRL
{
    /// <summary>
    /// GSM SMS cells: the number follows the ADN digit rules; the text may hold MaxCharCount
    /// characters. Return codes as RecordDataVerify_GsmAdn: 0 valid, 1 too long.
    /// </summary>
    class RecordDataVerify_GsmSms : RecordDataVerify_GsmAdn
    {
        public static int VerifyContextColumnData(string ContextStr, int MaxCharCount)
        {
            int stageIndex = 0;
            if ((ContextStr != null) && (ContextStr.Length > MaxCharCount))
            {
                stageIndex = 1;
                strLen = MaxCharCount;
            }
            return stageIndex;
        }
    }
}

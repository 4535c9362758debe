namespace GAppDataCTRL.PhoneCardFileManage
{
    /// <summary>
    /// Record stream over an opened EF; callers only construct it.
    /// </summary>
    internal class GsmEFRecordStream
    {
        private GsmEFInfo gEFInfo;

        public GsmEFRecordStream(GsmEFInfo efInfo)
        {
            gEFInfo = efInfo;
        }
    }
}

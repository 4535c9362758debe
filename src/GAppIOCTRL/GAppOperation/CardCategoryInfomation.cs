
namespace GAppIOCTRL.GAppOperation
{
    /// <summary>
    /// Tells GSM cards from CDMA cards and picks the ADN and SMS paths to match. Category 1 is GSM
    /// and 2 is CDMA.
    /// </summary>
    internal class CardCategoryInfomation
    {
        public static string GsmADN_FileIDPath = "3F-00-7F-10-6F-3A";
        //7F10
        public static string CdmaADN_FileIDPath = "7F-10-6F-3A";
        public static string GsmSMS_FileIDPath = "3F-00-7F-10-6F-3C";
        public static string CdmaSMS_FileIDPath = "7F-25-6F-3C";
        private static int card_category = 1; // GSM

        public static string CardADN_FileIDPath
        {
            get
            {
                if (card_category == 2)
                    return CdmaADN_FileIDPath;
                return GsmADN_FileIDPath;
            }
        }

        public static string CardSMS_FileIDPath
        {
            get
            {
                if (card_category == 2)
                    return CdmaSMS_FileIDPath;
                return GsmSMS_FileIDPath;
            }
        }

        /// <summary>
        /// Returns 3 when selecting 7F25 gives 94 04 (GSM), and 4 when it gives 0x9F (CDMA).
        /// Returns 5 when the CDMA path also selects and reads EF 6F3C, and 0 when neither status
        /// comes back. On 0 the stored category is unchanged, and SpeedSelect treats 0 as a failed
        /// speed.
        /// </summary>
        public static int GetCardCategory()
        {
            var retValue = 0;
            var fileSize = 0;
            var FileSelected = false;
            byte[] bFileInfo = null;

            FileSelected = true;

            //1) determine the card type by selecting directory 7F25
            if (FileSelected)
            {
                FileSelected = ApduCMD.Select(0x7F25, ref fileSize);
                // Read directly from ApduCmdStatus because Select returns false for this status
                // but keeps it.
                if ((ApduCMD.ApduCmdStatus[0] == 0x94) && (ApduCMD.ApduCmdStatus[1] == 0x04))
                {
                    retValue = retValue + 2;
                    retValue = retValue + 1;
                    FileSelected = true;

                    card_category = 1;// GSM
                }
                if (ApduCMD.ApduCmdStatus[0] == 0x9F)
                {
                    retValue = retValue + 4;
                    FileSelected = true;

                    card_category = 2;// type CDMA  
                }

                if (retValue == 0x0004)
                {
                    //get response from card
                    if (FileSelected)
                    {
                        FileSelected = ApduCMD.GetResponse(fileSize, ref bFileInfo);
                    }
                    //Select EF 6F3C
                    if (FileSelected)
                    {
                        // Selected while 7F25 is current, giving the same path as
                        // CdmaSMS_FileIDPath.
                        FileSelected = ApduCMD.Select(0x6F3C, ref fileSize);
                    }
                    //get response from card
                    if (FileSelected)
                    {
                        FileSelected = ApduCMD.GetResponse(fileSize, ref bFileInfo);
                    }
                    if (FileSelected)
                    {
                        retValue = retValue + 1;
                    }
                }
            }

            return retValue;
        }

        public static int CardCategory
        {
            get { return card_category; }
        }
    }
}

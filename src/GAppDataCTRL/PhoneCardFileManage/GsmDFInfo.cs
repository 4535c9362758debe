using System;

namespace GAppDataCTRL.PhoneCardFileManage
{
    /// <summary>
    /// One MF or DF of the card: GsmDFOpen selects it and keeps the GSM 11.11 response; the
    /// properties read from that response.
    /// </summary>
    internal class GsmDFInfo
    {
        private ushort gFileID;

        private byte[] gFileInfo;

        public GsmDFInfo(ushort fileID)
        {
            gFileID = fileID;
            gFileInfo = null;
        }

        /// <summary>
        /// Returns 0 on success, the error of SelectFile, or GAppFileOpenError when the answer is
        /// not an MF or DF.
        /// </summary>
        public int GsmDFOpen()
        {
            byte[] fileInfo = null;
            gFileInfo = null;

            int e = SelectFile(gFileID, ref fileInfo);
            // Byte 7 is the type of file: 01 MF, 02 DF; byte 19 is the last one read here.
            if (e == 0 && (fileInfo.Length < 19 || (fileInfo[6] != 0x01 && fileInfo[6] != 0x02)))
            {
                e = GAppSys.GAppReturnStatusNum.GAppFileOpenError;
            }
            if (e == 0)
            {
                gFileInfo = fileInfo;
            }
            return e;
        }

        /// <summary>
        /// SELECT, then GET RESPONSE for the file's GSM 11.11 answer: 0, GsmCardNotReady or
        /// GsmFileOpenError.
        /// </summary>
        internal static int SelectFile(ushort fileID, ref byte[] fileInfo)
        {
            int fileInfoLength = 0;

            if (!GAppIOCTRL.GAppOperation.ApduCMD.GsmCardReady)
            {
                return GAppSys.GAppReturnStatusNum.GsmCardNotReady;
            }
            if (!GAppIOCTRL.GAppOperation.ApduCMD.Select(fileID, ref fileInfoLength) ||
                !GAppIOCTRL.GAppOperation.ApduCMD.GetResponse(fileInfoLength, ref fileInfo))
            {
                return GAppSys.GAppReturnStatusNum.GsmFileOpenError;
            }
            return 0;
        }

        #region    属性
        /// <summary>
        /// Byte 14 of the response; bit 0x80 set means CHV1 is disabled.
        /// </summary>
        public int FileCharacteristics
        {
            get { return gFileInfo == null ? 0 : gFileInfo[13]; }
        }

        /// <summary>
        /// Byte 19 of the response; the low nibble is the number of CHV1 attempts left.
        /// </summary>
        public int CHV1Status
        {
            get { return gFileInfo == null ? 0 : gFileInfo[18]; }
        }
        #endregion
    }
}

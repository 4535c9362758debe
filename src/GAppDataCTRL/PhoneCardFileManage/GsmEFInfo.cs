using System;

namespace GAppDataCTRL.PhoneCardFileManage
{
    /// <summary>
    /// One EF of the current DF: GsmEFOpen selects it and keeps the GSM 11.11 response; size,
    /// record layout and access conditions are read from that response.
    /// </summary>
    internal class GsmEFInfo
    {
        private ushort gFileID;

        private byte[] gFileInfo;

        public GsmEFInfo(ushort fileID)
        {
            gFileID = fileID;
            gFileInfo = null;
        }

        /// <summary>
        /// Returns 0 on success, the error of GsmDFInfo.SelectFile, or GAppFileOpenError when the
        /// answer is not an EF.
        /// </summary>
        public int GsmEFOpen()
        {
            byte[] fileInfo = null;
            gFileInfo = null;

            int e = GsmDFInfo.SelectFile(gFileID, ref fileInfo);
            // Byte 7 is the type of file: 04 EF; byte 15 is the record length.
            if (e == 0 && (fileInfo.Length < 15 || fileInfo[6] != 0x04))
            {
                e = GAppSys.GAppReturnStatusNum.GAppFileOpenError;
            }
            if (e == 0)
            {
                gFileInfo = fileInfo;
            }
            return e;
        }

        #region    属性
        /// <summary>
        /// Bytes 3-4 of the response, high byte first.
        /// </summary>
        public int FileSize
        {
            get { return gFileInfo == null ? 0 : gFileInfo[2] * 0x100 + gFileInfo[3]; }
        }

        /// <summary>
        /// Byte 15 of the response; 0 for a transparent EF.
        /// </summary>
        public int FileRecordLength
        {
            get { return (gFileInfo == null || gFileInfo[13] == 0x00) ? 0 : gFileInfo[14]; }
        }

        public int FileRecordNumber
        {
            get { return FileRecordLength == 0 ? 0 : FileSize / FileRecordLength; }
        }

        /// <summary>
        /// Bytes 9-11 of the response: read/update, increase, invalidate/rehabilitate.
        /// </summary>
        public byte[] AccessCondition
        {
            get
            {
                byte[] r = new byte[3];
                if (gFileInfo != null)
                {
                    Array.Copy(gFileInfo, 8, r, 0, 3);
                }
                return r;
            }
        }
        #endregion
    }
}

/*
 * Gives record-level access to one elementary file on the card. FileOpen turns a
 * backslash-separated path of file IDs into ushort values, opens every ID but the last as a
 * directory in order and the last as the elementary file, and stores that file's record count,
 * size and access condition. Reads and writes then go through GAppIOCTRL.GAppOperation.ApduCMD by
 * 1-based record number. While the stream is closed, RecordCount, FileSize and RecordLength report
 * 0, so every read and write is refused until an open succeeds.
 */
using System;

namespace GAppDataCTRL.PhoneCardFileManage
{
    internal class FileRecordStream
    {
        private string gFilePath;

        private FileStreamState gFileStreamState;

        private int gRecordCount;

        private int gFileSize;

        /// <summary>
        /// AccessCondition returns this whatever the stream state, so after a failed open it can
        /// still hold the value from an earlier open.
        /// </summary>
        private byte[] gEfAccessCondition;

        /// 初始化链接和流打开状态
        public FileRecordStream()
        {
            gFilePath = "";
            gFileStreamState = FileStreamState.StateClose;
            gRecordCount = 0;
            gFileSize = 0;
            gEfAccessCondition = new byte[0];
        }

        public bool FileOpen(string filePath)
        {
            bool IsOk = true;
            ushort[] cDFindex = ParseFilePath(filePath);
            int cDFNumber = cDFindex.Length;
            gFilePath = filePath;

            // If the card is not ready, nothing is opened and the stream closes.
            if (GAppIOCTRL.GAppOperation.ApduCMD.GsmCardReady)
            {
                // A path of n IDs opens n-1 directories; the first failure stops the chain, and
                // the elementary file is then not opened.
                for (int c = 0; c < cDFNumber - 1; c++)
                {
                    if (IsOk)
                    {
                        GsmDFInfo cDF = new GsmDFInfo(cDFindex[c]);
                        if (cDF.GsmDFOpen() != 0)
                        {
                            IsOk = false;
                            break;
                        }
                    }
                }

                if (IsOk)
                {
                    GsmEFInfo eF = new GsmEFInfo(cDFindex[cDFNumber - 1]);
                    if (IsOk && eF.GsmEFOpen() == 0)
                    {
                        gRecordCount = eF.FileRecordNumber;

                        gFileSize = eF.FileSize;
                        gEfAccessCondition = eF.AccessCondition;
                    }
                    else
                    {
                        IsOk = false;
                    }
                }
            }
            else
            {
                IsOk = false;
            }

            // A failed open closes the stream even after an earlier success; the stored counts
            // remain, but the properties hide them.
            if (IsOk)
            { gFileStreamState = FileStreamState.StateOpen; }
            else
            {
                gFileStreamState = FileStreamState.StateClose;
            }
            return IsOk;
        }




        public bool StreamReadAt(int rIndex, ref byte[] recordData)
        {
            bool IsOk = false;
            
            // Valid numbers are 1..RecordCount; 0, negatives and any number on a closed stream are
            // refused without card access.
            if (rIndex > 0 && rIndex <= RecordCount)
            {
                IsOk = true;
            }

            if (IsOk)
            {
                IsOk = GAppIOCTRL.GAppOperation.ApduCMD.RecordRead(rIndex, RecordLength, ref recordData);
            }
            return IsOk;
        }


        public bool StreamWriteAt(int rIndex, byte[] recordData)
        {
            bool IsOk = false;
            if (recordData == null)
            { recordData = new byte[0];}
            // The data must be exactly one record long; null is treated as empty and is therefore
            // refused.
            if (rIndex > 0 && rIndex <= RecordCount && recordData.Length == RecordLength)
            { IsOk = true; }
            

            if(IsOk)
            {
                IsOk = GAppIOCTRL.GAppOperation.ApduCMD.RecordWrite(rIndex, RecordLength, recordData);
            }
            return IsOk;
        }





        #region    属性

        public int RecordCount 
        {
            get
            {
                if(gFileStreamState == FileStreamState.StateOpen)
                {
                    return gRecordCount;
                }
                return 0;
            }
        }

        public int FileSize
        {
            get
            {
                if(gFileStreamState==FileStreamState.StateOpen)
                {
                    return gFileSize;
                }
                return 0;
            }
        }

        public int RecordLength
        {
            get
            {
                int r = 0;
                try
                {
                    // Integer division: a 280-byte file of 10 records gives 28. A record count of
                    // 0 makes the division throw, which is caught and leaves 0.
                    r = FileSize / RecordCount;
                }
                catch
                { }
                if (gFileStreamState == FileStreamState.StateOpen)
                {
                    return r;
                }
                return 0;
            }
        }

        public byte[] AccessCondition
        {
            get
            {
                return gEfAccessCondition;
            }
        }
        #endregion



        private ushort[] ParseFilePath(string filePath)
        {
            gFilePath = filePath;

            string[] filePathCut = new string[0];
            ushort[] gList = new ushort[0];
            if (filePath == null)
            { filePath = ""; }
            
            filePathCut = filePath.Split('\\');

            gList = new ushort[filePathCut.Length];
            for (int c = 0; c < filePathCut.Length; c++)
            {
                string s = filePathCut[c];
                byte[] b = GAppSys.ByteArrayTool.ToByteArray(s);
                // The first two bytes that ByteArrayTool.ToByteArray returns for each segment form
                // a big-endian ID; for example, 0x7F and 0x10 give 0x7F10.
                gList[c] = (ushort)(b[1] + (b[0] * 0x100));
            }
            return gList;
        }
    }
}

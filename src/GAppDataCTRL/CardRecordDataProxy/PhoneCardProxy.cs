/*
 * Connects a card's record file to editable record fields. It reads every record of the file at
 * gPhoneCardFilePath through a FileRecordStream into a cache of PhoneCardRecordBinaryData, and
 * turns each one into PhoneCardRecordInfoData with the ICardRecordEncoding held in RecordEncoding.
 * On write it re-encodes only the records whose fields differ and writes back the ones marked
 * Modifed. CardReadInfo rebuilds the cache, and CardWriteInfo matches the caller's list against it
 * by position. RecordEncoding must be set before reading, writing or asking for
 * DataComponentCount. Per-record progress goes out through gPhoneCardProxyIoActiveProgessEvent.
 */
using System;
using System.Collections.Generic;

using GAppSys;
using GAppDataCTRL.CardRecordEncoding;
using GAppDataCTRL.PhoneCardFileManage;

namespace GAppDataCTRL.CardRecordDataProxy
{
    internal class PhoneCardProxy
    {
        /// <summary>
        /// Backslash-separated file path given to FileRecordStream.FileOpen on every read and
        /// write; it changes only through ChangeFilePath.
        /// </summary>
        private string gPhoneCardFilePath;
        private FileRecordStream gFileStream;
        /// <summary>
        /// Bytes per record of the last file opened by a read, or -1 when that open failed; it is
        /// also -1 before any read.
        /// </summary>
        int gPhoneCardBinaryDataRecordLength;

        /// <summary>
        /// Holds the record count, not a byte total, from the last successful open in CardRead or
        /// gICCID; a failed open leaves the previous value.
        /// </summary>
        int gTotalPhoneCardBinaryDataRecordLength;
                               
        ICardRecordEncoding gCardRecordEncodingMethod;
        
        /// <summary>
        /// Raw records in file order; after CardRead, element c holds record number c+1 in its
        /// Index.
        /// </summary>
        List<PhoneCardRecordBinaryData> gBinaryDataList;


        
        public PhoneCardProxy()
        {
            gBinaryDataList = new List<PhoneCardRecordBinaryData>();
            gPhoneCardFilePath = "";
            gFileStream = new FileRecordStream();
            gPhoneCardProxyIoActiveProgessEvent = null;
            gPhoneCardBinaryDataRecordLength = -1;
        }
        #region    属性
        public ICardRecordEncoding RecordEncoding
        {
            set
            {
                gCardRecordEncodingMethod = value;
            }
            get
            {
                return gCardRecordEncodingMethod;
            }
        }

        public int DataComponentCount
        {
            get
            {
                return gCardRecordEncodingMethod.DataComponentCount;
            }
        }

        public int TotalPhoneCardRecordLength()
        {
            return gTotalPhoneCardBinaryDataRecordLength;
        }

        #endregion

        #region    事件定义
        public event PhoneCardProxyIoActiveProgess gPhoneCardProxyIoActiveProgessEvent;
        #endregion

        public void ClearBinaryData()
        {
            gBinaryDataList.Clear();
        }

        /// <summary>
        /// Clearing the cache keeps CardWriteInfo from matching the new file's records against
        /// records read from the previous one.
        /// </summary>
        public void ChangeFilePath(string pathfile)
        {
            gPhoneCardFilePath = pathfile;
            gBinaryDataList.Clear();
        }


        /// <summary>
        /// 从卡中读取记录信息，包含更改信息数据置位
        /// </summary>
        /// <returns></returns>
        public List<PhoneCardRecordInfoData> CardReadInfo()
        {
            // CardRead empties and refills the cache; on failure it may leave some records cached,
            // but the returned list stays empty.
            bool r = CardRead();
            List<PhoneCardRecordInfoData> _InfoDataSets = new List<PhoneCardRecordInfoData>();
            if(r)
            {
                for(int c=0;c<gBinaryDataList.Count;c++)
                {
                    _InfoDataSets.Add(gCardRecordEncodingMethod.ParseRecord(gBinaryDataList[c]));
                    // ParseRecord assigns every field, and any non-null value over the initial
                    // null counts as a change, so the flags are reset to make a freshly read
                    // record report unmodified.
                    _InfoDataSets[c].IsModifed = false;
                }
            }

            return _InfoDataSets;
        }



        /// <summary>
        /// The list is indexed in step with the cached records; records past the end of a shorter
        /// list are left as they are.
        /// </summary>
        public bool CardWriteInfo(List<PhoneCardRecordInfoData> CardInfoDataSets)
        {
            // Opening again refreshes the RecordCount and RecordLength used below and by
            // CardWrite; if it fails, nothing is compared or written and false is returned.
            bool r = gFileStream.FileOpen(gPhoneCardFilePath);
            // A null list is handled as empty: no record is compared, and CardWrite then writes
            // only records already marked Modifed.
            if(CardInfoDataSets == null)
            {CardInfoDataSets = new List<PhoneCardRecordInfoData>();}

            if(r)
            {
                int rc;
                
                rc = gFileStream.RecordCount;

                int rl = gFileStream.RecordLength;

                /// 判断是否需要数据更新

                if (gFileStream.RecordCount > CardInfoDataSets.Count)
                {
                    // Example: 10 records on the card and 4 in the list compare records 1 to 4
                    // only; the loop also stops at the cache size.
                    rc = CardInfoDataSets.Count;
                }

                for (int c = 0; c < rc && c < gBinaryDataList.Count; c++)
                {
                    // The comparison skips field 0, so only fields 1 and up decide whether the
                    // record is re-encoded.
                    if (IsNeedChangeBinaryData(CardInfoDataSets[c], gBinaryDataList[c]))
                    {
                        PhoneCardRecordBinaryData t = new PhoneCardRecordBinaryData();
                        // The record is encoded into a fresh object at the file's record length
                        // rl, and those bytes then replace the cached ones.
                        gCardRecordEncodingMethod.CombinationRecord(CardInfoDataSets[c], t, rl);
                        gBinaryDataList[c].BinaryData = t.BinaryData;
                        // Set explicitly because the setter marks Normal when the new bytes equal
                        // the old ones, and CardWrite(true) writes only Modifed records.
                        gBinaryDataList[c].State = PhoneCardRecordBinaryDataState.Modifed;
                    }
                    else
                    {
                        // Unchanged records are reset to Normal so that an earlier Modifed mark is
                        // not written again.
                        gBinaryDataList[c].State = PhoneCardRecordBinaryDataState.Normal;
                    }
                }
                
                // Uses the stream state left by the FileOpen above and writes only the records
                // marked Modifed.
                r = CardWrite(true);
            }
            return r;
        }


        /// <summary>
        /// Reads in the same way as CardRead but does not clear the cache first. Records are
        /// therefore appended after any already cached, and cache positions match record numbers
        /// only if the cache started empty.
        /// </summary>
        public bool gICCID()
        {
            /// 从卡打开文件
            bool r = true;
            r = gFileStream.FileOpen(gPhoneCardFilePath);
            if (r)
            {
                gPhoneCardBinaryDataRecordLength = gFileStream.RecordLength;
            }
            else
            {
                gPhoneCardBinaryDataRecordLength = -1;
            }
            
            /// 从卡获取数据更新
            if (r)
            {
                int tLen = gFileStream.RecordCount;
                gTotalPhoneCardBinaryDataRecordLength = tLen;
                // Record numbers are 1-based, matching the range 1..RecordCount that StreamReadAt
                // accepts.
                for (int i = 1; i <= tLen; i++)
                {
                    byte[] d = new byte[0];
                    if (gFileStream.StreamReadAt(i, ref d))
                    {
                        PhoneCardRecordBinaryData p = new PhoneCardRecordBinaryData();
                        if (d == null)
                        { p.BinaryData = new byte[0]; }
                        else
                        { p.BinaryData = d; }

                        p.Index = i;
                        p.State = PhoneCardRecordBinaryDataState.Normal;
                        gBinaryDataList.Add(p);

                        r = true;
                        if (gPhoneCardProxyIoActiveProgessEvent != null)
                        {
                            gPhoneCardProxyIoActiveProgessEvent(tLen, 1, i);
                        }
                    }
                    else
                    {
                        r = false;
                        break;
                    }
                }
            }
            return r;
        }

        public int PhoneCardBinaryDataRecordLength
        {
            get
            {
                return gPhoneCardBinaryDataRecordLength;
            }
        }

        /// <summary>
        /// Opens the file, then rebuilds the cache from record 1 to RecordCount; the first failed
        /// read stops the loop and returns false, leaving the records read so far in the cache.
        /// </summary>
        private bool CardRead()
        {
            bool r = true;
            /// 从卡打开文件
            r = gFileStream.FileOpen(gPhoneCardFilePath);
            if (r)
            {
                gPhoneCardBinaryDataRecordLength = gFileStream.RecordLength;
            }
            else
            {
                gPhoneCardBinaryDataRecordLength = -1;
            }
            // Cleared even when the open failed, so a read that cannot open the file leaves an
            // empty cache.
            ClearBinaryData();

            /// 从卡获取数据更新
            if (r)
            {
                int tLen = gFileStream.RecordCount;
                gTotalPhoneCardBinaryDataRecordLength = tLen;
                for (int i = 1; i <= tLen; i++)
                {
                    byte[] d = new byte[0];
                    if (gFileStream.StreamReadAt(i, ref d))
                    {
                        PhoneCardRecordBinaryData p = new PhoneCardRecordBinaryData();
                        if (d == null)
                        { p.BinaryData = new byte[0]; }
                        else
                        { p.BinaryData = d; }

                        p.Index = i;
                        // The BinaryData setter marks a first non-empty value as Modifed, so the
                        // state is reset to Normal for data just read from the card.
                        p.State = PhoneCardRecordBinaryDataState.Normal;
                        gBinaryDataList.Add(p);

                        r = true;
                        if (gPhoneCardProxyIoActiveProgessEvent != null)
                        {
                            // Read progress passes the total, 1 and the current record number;
                            // CardWrite passes 0 as the second argument instead.
                            gPhoneCardProxyIoActiveProgessEvent(tLen, 1, i);
                        }
                    }
                    else
                    {
                        r = false;
                        break;
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// Writes cached records to the file left open by the last FileOpen and does not open it
        /// itself. With isModifedWriteBack true only Modifed records are written, otherwise all of
        /// them. Every record visited must have exactly the file's record length, or false is
        /// returned.
        /// </summary>
        public bool CardWrite(bool isModifedWriteBack)
        {
            bool r = true;
            if (r)
            {
                int cdcount = gFileStream.RecordCount;
                int cdlength = gFileStream.RecordLength;
                // Only as many records as both the file and the cache hold are visited.
                if (gFileStream.RecordCount > gBinaryDataList.Count)
                { 
                    cdcount = gBinaryDataList.Count;
                }

                for (int c = 0; c < cdcount; c++)
                {
                    if (gBinaryDataList[c].Length == cdlength)
                    {
                        if (isModifedWriteBack)
                        {
                            if (gBinaryDataList[c].State == PhoneCardRecordBinaryDataState.Modifed)
                            {
                                r = gFileStream.StreamWriteAt(gBinaryDataList[c].Index, gBinaryDataList[c].BinaryData);
                            }
                        }
                        else
                        {
                            r = gFileStream.StreamWriteAt(gBinaryDataList[c].Index, gBinaryDataList[c].BinaryData);
                        }
                    }
                    else
                    {
                        r = false;
                    }


                    // The first failing record ends the loop: earlier records stay written and
                    // later ones are skipped.
                    if (r == false)
                    { break; }
                    /// 进度处理代码
                    if (gPhoneCardProxyIoActiveProgessEvent != null)
                    {
                        // The position runs from 0 to cdcount-1 against a total of cdcount-1; for
                        // example, 5 records report positions 0 to 4 against 4.
                        gPhoneCardProxyIoActiveProgessEvent(cdcount-1, 0, c);
                    }
                }
            }
            return r;
        }

        #region     内部方法

        /// 判断Binarydata是否需要进行更新信息数据
        private bool IsNeedChangeBinaryData(PhoneCardRecordInfoData RecordInfoData, PhoneCardRecordBinaryData RecordBinaryData)
        {
            bool r = false;
            PhoneCardRecordInfoData RecordInfoDataNow = null;
            // The cached bytes are decoded with the current encoding and compared field by field
            // with the caller's record; any difference, or a different field count, means the
            // record must be re-encoded.
            RecordInfoDataNow = gCardRecordEncodingMethod.ParseRecord(RecordBinaryData);


            r = !RecordInfoDataCompare(RecordInfoData, RecordInfoDataNow);
            return r;
        }
        private bool ByteArrayCompare(byte[] bytesA, byte[] bytesB)
        {
            bool r = true;
            byte[] ba = new byte[0];
            byte[] bb = new byte[0];
            if (bytesA != null)
            { ba = bytesA; }
            if (bytesB != null)
            { bb = bytesB; }

            if (ba.Length == bb.Length)
            {
                for (int c = 0; c < ba.Length; c++)
                {
                    if (ba[c] != bb[c])
                    {
                        r = false;
                        break;
                    }
                }
            }
            else
            { r = false; }

            return r;
        }
        private bool RecordInfoDataCompare(PhoneCardRecordInfoData RInfoDataA, PhoneCardRecordInfoData RInfoDataB)
        {
            bool r = true;
            if (RInfoDataA.DataComponentCount == RInfoDataB.DataComponentCount)
            {
                // Starts at 1, so field 0, which the ADN encoding fills with the record number,
                // never counts as a difference; &= keeps evaluating the remaining fields.
                for (int c = 1; c < RInfoDataB.DataComponentCount; c++)
                {
                    r &= RInfoDataA[c].IsEquals(RInfoDataB[c].InfoData);
                }
            }
            else
            { r = false; }
            return r;
        }
        #endregion
    }
}

/*
 * Converts between the raw bytes of a GSM ADN record and four fields: record number, name,
 * dialling number and an e-mail slot that stays empty. In a record of L bytes, at least 18, the
 * first L-14 bytes hold the name, the next 12 hold the dialling data, and the last two are Ext1
 * and Ext2. The encoders at positions 1 and 2 of gDataComponentsEncoding convert these byte ranges
 * to values and back. FormatCorrect, BytesName, BytesDialling, Ext1 and Ext2 are scratch fields
 * that each ParseRecord or CombinationRecord call overwrites.
 */
using System;
using System.Collections.Generic;

using GAppSys;
using GAppDataCTRL.CardRecordDataProxy;

using GAppEncoding.GsmDataComponentEncoding;

namespace GAppDataCTRL.CardRecordEncoding
{
    internal class CardRecordEncodingGsmADN:ICardRecordEncoding
    {
        /// <summary>
        /// Indexed by field number; entry 0 is never called here, because field 0 comes from the
        /// record number instead.
        /// </summary>
        List<ICardRecordDataComponentEncoding> gDataComponentsEncoding;

        int gDataComponentCount;
        bool[] gDataComponentIsReadOnlyProperty;
        private const int MinADNRecordLength = 18;
        /// <summary>
        /// Tail of the record taken by the 12 dialling bytes plus the two trailing bytes.
        /// </summary>
        private const int ADNRecordDialingLength = 14;

        bool FormatCorrect;
        byte[] BytesName;
        byte[] BytesDialling;
        byte Ext1;
        byte Ext2;



        public CardRecordEncodingGsmADN()
        {
            gDataComponentsEncoding = new List<ICardRecordDataComponentEncoding>();
            gDataComponentsEncoding.Add(new CardRecordIDDataComponent());
            gDataComponentsEncoding.Add(new GsmADNNameDataComponent());
            gDataComponentsEncoding.Add(new GsmADNDiallingDataComponent());

            // Four fields but only three encoders; field 3 is always given an empty string and is
            // never encoded, so it is read-only.
            gDataComponentCount = 4;
            gDataComponentIsReadOnlyProperty = new bool[] { true, false, false, true };
        }
        #region ICardRecordEncoding 成员

        public PhoneCardRecordInfoData ParseRecord(PhoneCardRecordBinaryData RecordBinaryData)
        {
            PhoneCardRecordInfoData RecordInfo = new PhoneCardRecordInfoData(gDataComponentCount);

            byte[] rb = RecordBinaryData.BinaryData;

            FormatCorrect = false;
            // Records shorter than 18 bytes are treated as malformed and give an empty name and
            // number.
            if (rb != null && rb.Length >= MinADNRecordLength)
            { FormatCorrect = true; }
            if (FormatCorrect)
            {
                // Example with L = 28: Ext1 and Ext2 are bytes 26 and 27, the name is bytes 0 to
                // 13 and the dialling data is bytes 14 to 25.
                Ext1 = rb[rb.Length - 2];
                Ext2 = rb[rb.Length - 1];
            }
            else
            {
                Ext1 = 0xFF;
                Ext2 = 0xFF;
                BytesName = null;
                BytesDialling = null;
            }

            #region Name
            if (FormatCorrect)
            {
                BytesName = new byte[rb.Length - ADNRecordDialingLength];
                Array.Copy(rb, 0, BytesName, 0, BytesName.Length);
            }
            #endregion
            #region Dialling
            if (FormatCorrect)
            {
                BytesDialling = new byte[12];
                Array.Copy(rb, rb.Length - ADNRecordDialingLength, BytesDialling, 0, BytesDialling.Length);
            }
            #endregion

            // Field 0 takes the binary record's 1-based number as an int, so IsEquals compares it
            // by value.
            RecordInfo[0].InfoData = RecordBinaryData.Index;

            RecordInfo[1].InfoData = gDataComponentsEncoding[1].DataComponentDecode(BytesName);
            RecordInfo[2].InfoData = gDataComponentsEncoding[2].DataComponentDecode(BytesDialling);
            RecordInfo[3].InfoData = "";
            return RecordInfo;
        }

        public void CombinationRecord(PhoneCardRecordInfoData CardRecord, PhoneCardRecordBinaryData RecordBinaryData, int RecordLength)
        {
            byte[] res = new byte[RecordLength];

            FormatCorrect = false;
            // The trailing bytes are always written as 0xFF, so values read into Ext1 and Ext2 by
            // ParseRecord do not carry into the rebuilt record.
            Ext1 = 0xFF; Ext2 = 0xFF;
            #region Name
            BytesName = gDataComponentsEncoding[1].DataComponentEncode(CardRecord[1].InfoData);
            #endregion
            #region Dialling
            BytesDialling = gDataComponentsEncoding[2].DataComponentEncode(CardRecord[2].InfoData);
            #endregion

            // Parsing takes the same minimum of 18 bytes.
            if (RecordLength >= MinADNRecordLength)
            { FormatCorrect = true; }
            // Everything starts as 0xFF, so any part not filled below stays 0xFF; this covers the
            // whole record when it is shorter than 18 bytes.
            for (int i = 0; i < RecordLength; i++)
            {
                res[i] = 0xFF;
            }
            if (FormatCorrect)
            {
                res[RecordLength - 2] = Ext1;
                res[RecordLength - 1] = Ext2;
            }



            // Dialling data of any length other than 12 bytes is dropped, and its area stays 0xFF.
            if (BytesDialling != null && FormatCorrect && BytesDialling.Length == 12)
            {
                Array.Copy(BytesDialling, 0, res, RecordLength - ADNRecordDialingLength, 12);
            }
            if (BytesName != null && FormatCorrect)
            {
                // A name longer than the L-14 name area is cut to fit, and a shorter one leaves
                // the rest as 0xFF; for example, L = 28 with a 20-byte name keeps its first 14
                // bytes.
                if (BytesName.Length > RecordLength - ADNRecordDialingLength)
                {
                    Array.Copy(BytesName, 0, res, 0, RecordLength - ADNRecordDialingLength);
                }
                else
                {
                    Array.Copy(BytesName, 0, res, 0, BytesName.Length);
                }
            }


            // Goes through the BinaryData setter, so the target's State follows the comparison
            // with its previous bytes.
            RecordBinaryData.BinaryData = res;
        }

        public bool CardRecordIsEmptyData(GAppDataCTRL.CardRecordDataProxy.PhoneCardRecordBinaryData RecordBinaryData)
        {
            // A record counts as empty when it is null, has no bytes, or every byte is 0xFF.
            bool IsEmpty = true;
            if (RecordBinaryData != null)
            {
                int dataLen = RecordBinaryData.ByteCount;
                byte[] rb = RecordBinaryData.BinaryData;
                if (dataLen > 0)
                {

                    for (int c = 0; c < dataLen; c++)
                    {
                        if (rb[c] != 0xFF)
                        {
                            IsEmpty = false;
                            break;
                        }
                    }
                }
            }
            return IsEmpty;
        }

        public int DataComponentCount
        {
            get { return gDataComponentCount; }
        }

        public string[] DataCompoentsName
        {
            // The names are in field order, and a new array is built on each call.
            get { return new string[]{"#","Name", "PhoneNumber", "E-Mail"};}
        }

        public bool[] DataComponentReadOnlyProperty
        {
            get { return gDataComponentIsReadOnlyProperty; }
        }
        #endregion
    }
}

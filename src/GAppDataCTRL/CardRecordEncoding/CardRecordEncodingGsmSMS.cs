/*
 * Converts 176-byte GSM SMS card records to and from six display fields: index, phone number,
 * text, time, service centre and a classification. ParseRecord checks the length and status byte,
 * then one of two layout parsers walks the record byte by byte into shared byte-array fields.
 * ParseRecord hands those arrays to the component decoders. Status 0x01 and 0x03 use the layout
 * with a 7-byte timestamp, and 0x05 and 0x07 use the one without. CombinationRecord builds a new
 * record from the fields and the service centre address held by CardInformationManage, and fills
 * unused bytes with 0xFF.
 */
using GAppDataCTRL.CardRecordDataProxy;
using GAppDataCTRL.CardRecordEncoding;
using GAppEncoding.GsmDataComponentEncoding;
using System;
using System.Collections.Generic;

namespace GAppDataCTRL.CardRecordEncoding
{
    class CardRecordEncodingGsmSMS:ICardRecordEncoding
    {
        /// <summary>
        /// Every record has exactly this length: ParseRecord rejects other lengths, and
        /// CombinationRecord builds this size.
        /// </summary>
        private const int GsmSMSByteLength = 176;
        private List<ICardRecordDataComponentEncoding> gDataComponentsEncoding;

        //解析参数
        private bool FormatCorrect = false;
        private int SMSType = 0;//短信类型
        /// <summary>
        /// The first octet after the service centre address. A value of 0x40 or 0x44 makes
        /// SMSForamtParse_Type1 drop a header from the front of the user data.
        /// </summary>
        private byte FirstOctet = 0;
        /// <summary>
        /// The data coding scheme byte. A value of 0x00 makes the parsers count the user data
        /// length in 7-bit characters, and the byte is stored as byte 0 of BytesContext.
        /// </summary>
        private byte Tp_DataCodingScheme = 0;
        /// <summary>
        /// Filled by the layout parsers and read by ParseRecord. Each array starts with its length
        /// byte, except BytesContext, which starts with the coding scheme byte.
        /// </summary>
        private byte[] BytesServeiceDiallingData;
        private byte[] BytesDiallingData;
        private byte[] BytesContext;
        private byte[] BytesTpSCTSData;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public CardRecordEncodingGsmSMS()
        {
            gDataComponentsEncoding = new List<ICardRecordDataComponentEncoding>();
            gDataComponentsEncoding.Add(new CardRecordIDDataComponent());
            gDataComponentsEncoding.Add(new GsmSMSPhoneNumberDataComponent());
            gDataComponentsEncoding.Add(new GsmSMSContextDataComponent());
            gDataComponentsEncoding.Add(new GsmSMSTimeDataComponent());
            gDataComponentsEncoding.Add(new GsmSMSServiceCenterDataComponent());

            // Field 5 (Classify) has no encoder; ParseRecord sets it from SMSType. Only the phone
            // number and text are editable.
            gDataComponentCount = 6;
            gDataComponentIsReadOnlyProperty = new bool[] { 
                true,false,false,
                true, true, true 
            };
        }

        /// <summary>
        /// A record that is not exactly 176 bytes long, or has no data, gives blank fields with its
        /// index.
        /// </summary>
        public PhoneCardRecordInfoData ParseRecord(PhoneCardRecordBinaryData RecordBinaryData)
        {
            PhoneCardRecordInfoData CardRecord = new PhoneCardRecordInfoData(gDataComponentCount);
            // Parse state is cleared first, so a layout that lacks a part leaves that part null
            // instead of holding the previous record's bytes.
            Tp_DataCodingScheme = 0;
            this.FormatCorrect = false;
            BytesContext = null;
            BytesDiallingData = null;
            BytesServeiceDiallingData = null;
            BytesTpSCTSData = null;
            if (RecordBinaryData != null
                && RecordBinaryData.BinaryData != null
                && RecordBinaryData.Length == GsmSMSByteLength )
            {
                FormatCorrect = true;
                SMSType = RecordBinaryData.BinaryData[0];
            }

            // Status 0x01/0x03 and 0x05/0x07 select different layouts. Any other status, including
            // 0x00 for an empty record, marks the record invalid.
            if (FormatCorrect)
            {
                if (SMSType == 0x01 || SMSType == 0x03)
                {
                    SMSForamtParse_Type1(RecordBinaryData.BinaryData);
                }
                else if (SMSType == 0x07 || SMSType == 0x05)
                {
                    SMSForamtParse_Type2(RecordBinaryData.BinaryData);
                }
                else
                {
                    SMSType = 0;
                    FormatCorrect = false;
                }
            }


            if (FormatCorrect)//文件格式为目前支持的三种类型中的一种
            {
                //--------获取记录索引--------
                CardRecord[0].InfoData = RecordBinaryData.Index;
                //--------获取电话号码数据--------
                CardRecord[1].InfoData = gDataComponentsEncoding[1].DataComponentDecode(BytesDiallingData);
                //--------获取信息内容数据--------
                CardRecord[2].InfoData = gDataComponentsEncoding[2].DataComponentDecode(BytesContext);
                //--------获取短信中心时间戳--------
                CardRecord[3].InfoData = gDataComponentsEncoding[3].DataComponentDecode(BytesTpSCTSData);
                //--------获取短信息中心号码--------
                CardRecord[4].InfoData = gDataComponentsEncoding[4].DataComponentDecode(BytesServeiceDiallingData);
                //--------获取短信类型--------
                if (SMSType == 0x01)
                {//发件箱已发送
                    // Here the Classify code equals the status value: 0x01, 0x03, 0x05 and 0x07
                    // give "1", "3", "5" and "7".
                    CardRecord[5].InfoData = "1";
                }
                else if (SMSType == 0x03)
                {//发件箱草稿
                    CardRecord[5].InfoData = "3";
                }
                else if (SMSType == 0x05)
                {//收件箱未读
                    CardRecord[5].InfoData = "5";
                }
                else if (SMSType == 0x07)
                {//收件箱已读
                    CardRecord[5].InfoData = "7";
                }
                else
                {
                    CardRecord[5].InfoData = "";
                }
            }
            else//无效记录，设置记录数据为空
            {
                // An invalid record keeps its index, and the other five fields are blank.
                CardRecord[0].InfoData = RecordBinaryData.Index;
                CardRecord[1].InfoData = "";
                CardRecord[2].InfoData = "";
                CardRecord[3].InfoData = "";
                CardRecord[4].InfoData = "";
                CardRecord[5].InfoData = "";
            }
            return CardRecord;
        }

        /// <summary>
        /// Builds a 176-byte record. If both the text and the phone number are empty, only byte 0
        /// becomes 0x00, which CardRecordIsEmptyData reads as empty. Otherwise it writes status
        /// 0x07, the service centre address, first octet 0x11, a zero byte, the destination number,
        /// a zero byte and the encoded text. Because of status 0x07, parsing the record later goes
        /// through SMSForamtParse_Type2.
        /// </summary>
        public void CombinationRecord(PhoneCardRecordInfoData CardRecord,
            PhoneCardRecordBinaryData RecordBinaryData, int RecordLength)
        {
            int TemporaryIndex = 0;
            int TemporaryLength = GsmSMSByteLength;
            byte[] TemporaryBytes = new byte[TemporaryLength];
            // The service centre comes from CardInformationManage, not from field 4 of CardRecord.
            string SMSServiceCentreAddress = GAppDataCTRL.IndentifyCardInformation.CardInformationManage.SMSServiceCentreAddress;

            // Bytes that are not written stay 0xFF. This includes the tail after the text and
            // every byte after the status of an empty record.
            for (int i = 0; i < TemporaryLength; i++)
            {
                TemporaryBytes[i] = 0xFF;
            }
            BytesServeiceDiallingData = new byte[6] { 0x05, 0x91, 0xFF, 0xFF, 0xFF, 0xFF };
            BytesServeiceDiallingData = gDataComponentsEncoding[4].DataComponentEncode(SMSServiceCentreAddress);
            // All three encoders run before the empty check; their output is used only when the
            // record is not empty.
            BytesContext = gDataComponentsEncoding[2].DataComponentEncode(CardRecord[2].InfoData);
            BytesDiallingData = gDataComponentsEncoding[1].DataComponentEncode(CardRecord[1].InfoData);

            //判断是否为空短信息
            if ((string)CardRecord[2].InfoData == ""
                && (string)CardRecord[1].InfoData == "")
            {
                //短信状态
                TemporaryBytes[TemporaryIndex] = 0x00;
            }
            else //重新填充短信息记录
            {
                //短信状态
                TemporaryBytes[TemporaryIndex] = 0x07;
                TemporaryIndex++;

                //短信服务中心长度
                if (BytesServeiceDiallingData.Length > (TemporaryBytes.Length - TemporaryIndex))
                {
                    Array.Copy(BytesServeiceDiallingData
                        , 0, TemporaryBytes, TemporaryIndex, TemporaryBytes.Length - TemporaryIndex);
                }
                else
                {
                    Array.Copy(BytesServeiceDiallingData
                        , 0, TemporaryBytes, TemporaryIndex, BytesServeiceDiallingData.Length);
                }
                TemporaryIndex += BytesServeiceDiallingData.Length;
                //FirstOctetBlock
                TemporaryBytes[TemporaryIndex++] = 0x11;
                //Messager Refrence Number
                TemporaryBytes[TemporaryIndex++] = 0x00;
                //Diallint Number
                if (BytesDiallingData.Length > (TemporaryBytes.Length - TemporaryIndex))
                {
                    Array.Copy(BytesDiallingData
                        , 0, TemporaryBytes, TemporaryIndex, TemporaryBytes.Length - TemporaryIndex);
                }
                else
                {
                    Array.Copy(BytesDiallingData
                        , 0, TemporaryBytes, TemporaryIndex, BytesDiallingData.Length);
                }
                TemporaryIndex += BytesDiallingData.Length;
                TemporaryBytes[TemporaryIndex++] = 0x00;//RTP Protocol ID
                if (BytesContext.Length > (TemporaryBytes.Length - TemporaryIndex))
                {
                    Array.Copy(BytesContext
                        , 0, TemporaryBytes, TemporaryIndex, TemporaryBytes.Length - TemporaryIndex);
                }
                else
                {
                    Array.Copy(BytesContext
                        , 0, TemporaryBytes, TemporaryIndex, BytesContext.Length);
                }
                TemporaryIndex += BytesContext.Length;
            }

            RecordBinaryData.BinaryData = TemporaryBytes;
        }

        private bool IsNullSMS()
        {
            bool bIsNull = true;

            if (BytesContext != null && BytesDiallingData != null)
            {
                if (BytesContext[0] != 0xFF)
                {
                    if (bIsNull)
                    {
                        bIsNull = false;
                    }
                }
                if (BytesDiallingData[0] != 0)
                {
                    if (bIsNull)
                    {
                        bIsNull = false;
                    }
                }
            }
            return bIsNull;
        }

        /// <summary>
        /// Reports the same 176 as CardRecordBinaryDataDefaultLength.
        /// </summary>
        public int RecordBytesDefaultLength
        {
            get
            {
                return GsmSMSByteLength;
            }
        }

        /// <summary>
        /// Parses the layout with a timestamp. The order is: status, service centre address with
        /// its length byte, first octet, destination address, one skipped byte, coding scheme,
        /// seven timestamp bytes, then the user data length and the data.
        /// </summary>
        private void SMSForamtParse_Type1(byte[] bSMSData)
        {
            int Index = 1;
            int FieldLength = 0;
            // Byte 1 counts the address bytes after it, so L + 1 bytes are copied, including the
            // length byte.
            FieldLength = bSMSData[Index]+1;
            BytesServeiceDiallingData = new byte[FieldLength];
            for (int i = 0; i < FieldLength; i++)
            {
                BytesServeiceDiallingData[i] = bSMSData[Index++];
            }

            FirstOctet = bSMSData[Index++];

            // The address length counts digits. Its size in bytes is the digits packed two per
            // byte, plus one type byte and one length byte. Example: 11 digits give 11/2 + 1 + 1 =
            // 7 bytes, or 8 with the length byte, while 10 digits give 7.
            FieldLength = bSMSData[Index];
            if (FieldLength % 2 == 0)
            {
                FieldLength = FieldLength / 2 + 1;
            }
            else
            {
                FieldLength = FieldLength / 2 + 1 + 1;
            }
            FieldLength += 1;
            BytesDiallingData = new byte[FieldLength];
            for (int i = 0; i < FieldLength; i++)
            {
                BytesDiallingData[i] = bSMSData[Index++];
            }

            //Message Ref
            Index++;
            //TP-DCS
            Tp_DataCodingScheme = bSMSData[Index++];

            // The seven timestamp bytes are copied raw for the Time decoder.
            BytesTpSCTSData = new byte[7];
            for (int i = 0; i < 7; i++)
            {
                BytesTpSCTSData[i] = bSMSData[Index++];
            }

            // User data length plus one for the length byte itself; 7-bit text counts characters,
            // which fill ceil(7n/8) bytes. A zero length leaves BytesContext null.
            FieldLength = (Tp_DataCodingScheme == 0x00 ? (bSMSData[Index] * 7 + 7) / 8 : bSMSData[Index]) + 1;
            if (FieldLength > 1)
            {
                // Index 0 is left free for the coding scheme, index 1 takes the length byte, and
                // the copy stops at the end of the record. Example: 10 7-bit characters give (70 +
                // 7) / 8 = 9 bytes, so 10 bytes are copied into an 11-byte array.
                byte[] TemporearyBytesContext = new byte[FieldLength + 1];
                for (int i = 0; i < FieldLength && Index < bSMSData.Length; i++)
                {
                    TemporearyBytesContext[i + 1] = bSMSData[Index++];
                }
                // For first octet 0x44 or 0x40, the first data byte is a header length h, and the
                // header's h + 1 bytes are dropped along with the free slot and the length byte.
                // Example: an 11-byte array with h = 5 keeps 11 - 2 - 6 = 3 bytes, starting at
                // index 8. Any other first octet drops only the slot and the length byte.
                switch (FirstOctet)
                {
                    case 0x44: {
                            int UserDataHeadLength = TemporearyBytesContext[2];
                            BytesContext = new byte[TemporearyBytesContext.Length - 2 - (UserDataHeadLength + 1) + 1];
                            Array.Copy(TemporearyBytesContext, 2 + (UserDataHeadLength + 1)
                                , BytesContext, 1, BytesContext.Length - 1);
                            break;
                        }
                    case 0x40: {
                            int UserDataHeadLength = TemporearyBytesContext[2];
                            BytesContext = new byte[TemporearyBytesContext.Length - 2 - UserDataHeadLength - 1 + 1];
                            Array.Copy(TemporearyBytesContext, 2 + UserDataHeadLength + 1
                                , BytesContext, 1, BytesContext.Length - 1);
                            break;
                        }
                    default: {
                            BytesContext = new byte[TemporearyBytesContext.Length - 2 + 1];
                            Array.Copy(TemporearyBytesContext, 2
                                , BytesContext, 1, BytesContext.Length - 1);
                            break;
                    }
                        
                }
                BytesContext[0] = Tp_DataCodingScheme;//此处加此字节数为了满足在加载模块中附加编码标签
            }
        }

        /// <summary>
        /// Parses the layout without a timestamp. The order is: status, service centre address,
        /// first octet, one skipped byte, destination address, one skipped byte, coding scheme, one
        /// more skipped byte, then the user data length and the data. BytesTpSCTSData ends as null,
        /// so the Time field is decoded from null.
        /// </summary>
        private void SMSForamtParse_Type2(byte[] bSMSData)
        {
            int Index = 1;
            int FieldLength = 0;
            FieldLength = bSMSData[Index] + 1;

            BytesServeiceDiallingData = new byte[FieldLength];

            for (int i = 0; i < FieldLength; i++)
            {
                BytesServeiceDiallingData[i] = bSMSData[Index++];
            }

            FirstOctet = bSMSData[Index++];

            Index++;

            FieldLength = bSMSData[Index]; 
            // A destination of zero digits skips its length and type bytes and leaves
            // BytesDiallingData null.
            if (FieldLength == 0)
            {
                Index+=2;
                BytesDiallingData = null;
            }
            else
            {
                if (FieldLength % 2 == 0)
                {
                    FieldLength = FieldLength / 2 + 1;
                }
                else
                {
                    FieldLength = FieldLength / 2 + 1 + 1;
                }
                FieldLength += 1;
                BytesDiallingData = new byte[FieldLength];
                for (int i = 0; i < FieldLength; i++)
                {
                    BytesDiallingData[i] = bSMSData[Index++];
                }
            }


            //TP-Protocal identifier
            Index++;
            //TP-DCS
            Tp_DataCodingScheme = bSMSData[Index++];

            BytesTpSCTSData = new byte[1];
            BytesTpSCTSData[0] = 0xFF;
            //TP_UserLength
            Index++;
            

            // 7-bit text counts characters, which fill ceil(7n/8) bytes.
            FieldLength = (Tp_DataCodingScheme == 0x00 ? (bSMSData[Index] * 7 + 7) / 8 : bSMSData[Index]) + 1;
            // Only 1 to 140 bytes of user data are kept; otherwise BytesContext is null. The
            // length byte is copied in with the data and dropped when the coding scheme is put in
            // front. Example: 4 data bytes give the 6-byte [scheme, length, 4 data], then the
            // 5-byte [scheme, 4 data].
            if (FieldLength > 1
                && FieldLength <= 141)
            {
                BytesContext = new byte[FieldLength + 1];
                for (int i = 0; i < FieldLength; i++)
                {
                    BytesContext[i + 1] = bSMSData[Index++];
                }
                BytesContext[0] = Tp_DataCodingScheme;
                byte[] TempBytes = new byte[BytesContext.Length-1];
                Array.Copy(BytesContext,2,TempBytes,1,TempBytes.Length-1);
                TempBytes[0] = BytesContext[0];//此处加此字节数为了满足在加载模块中附加编码标签
                BytesContext = TempBytes;
            }
            else
            {
                BytesContext = null;
            }


            BytesTpSCTSData = null;
        }

        /// <summary>
        /// Returns true when the data array is null or the status byte is 0x00. A non-null array
        /// whose Length is 0 counts as not empty.
        /// </summary>
        public bool CardRecordIsEmptyData(PhoneCardRecordBinaryData RecordBinaryData)
        {
            bool bIsNull = true;

            if (RecordBinaryData.BinaryData != null)
            {
                if (RecordBinaryData.Length > 0)
                {
                    if (RecordBinaryData.BinaryData[0] != 0)
                    {
                        bIsNull = false;
                    }
                }
                else
                {
                    bIsNull = false;
                }
            }
            return bIsNull;
        }

        public int CardRecordBinaryDataDefaultLength
        {
            get 
            {
                return GsmSMSByteLength; 
            }
        }

        public int DataComponentCount
        {
            get 
            {
                return gDataComponentCount;
            }
        }

        /// <summary>
        /// Column headers in field order. They differ from the CDMA names only at positions 2 and
        /// 4.
        /// </summary>
        public string[] DataCompoentsName
        {
            get 
            {
                string[] cardRecordDataComponentsName = new string[6];
                cardRecordDataComponentsName[0] = "#";
                cardRecordDataComponentsName[1] = "PhoneNumber";
                cardRecordDataComponentsName[2] = "SMSContext";
                cardRecordDataComponentsName[3] = "Time";
                cardRecordDataComponentsName[4] = "ServiceCenter";
                cardRecordDataComponentsName[5] = "Classify";
                return cardRecordDataComponentsName; 
            }
        }

        /// <summary>
        /// 组件构成数
        /// </summary>
        private int gDataComponentCount;
        /// <summary>
        /// 元素属性集合
        /// </summary>
        private bool[] gDataComponentIsReadOnlyProperty;

        /// <summary>
        /// Returns the flag array itself, so changes made by a caller affect this instance.
        /// </summary>
        public bool[] DataComponentReadOnlyProperty
        {
            get 
            {
                return gDataComponentIsReadOnlyProperty;
            }
        }
    }
}

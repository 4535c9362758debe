/*
 * Converts 255-byte CDMA SMS card records to and from six display fields: index, phone number,
 * text, time, callback number and a classification. ParseRecord checks the length and status byte.
 * SMSForamtParse_Type1 then has Subparameter split the record into tagged sub-parameters and
 * unpacks the bit-shifted number, text and callback fields into shared byte-array fields, which
 * ParseRecord passes to the matching component decoders. CombinationRecord goes the other way: it
 * runs the component encoders, lays their output into a fixed header and tagged blocks, and pads
 * with zeros. Each parse empties the shared arrays first, so arrays from one record do not carry
 * into the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GAppDataCTRL.CardRecordDataProxy;
using GAppEncoding.GsmDataComponentEncoding;
//使用Excel表
using Excel = Microsoft.Office.Interop.Excel;

namespace GAppDataCTRL.CardRecordEncoding
{
    class CardRecordEncodingCdmaSMS : ICardRecordEncoding
    {

        /// <summary>
        /// Every record has exactly this length: ParseRecord rejects other lengths,
        /// CombinationRecord builds a buffer of this size, and CardRecordBinaryDataDefaultLength
        /// reports it.
        /// </summary>
        private const int CdmaSMSByteLength = 255;
        private List<ICardRecordDataComponentEncoding> gDataComponentsEncoding;

        //解析参数
        private bool FormatCorrect = false;
        /// <summary>
        /// Status byte 0 of the last record that passed the length check. It is read only when
        /// FormatCorrect is true, to choose the Classify value.
        /// </summary>
        private int SMSType = 0;//短信类型
        /// <summary>
        /// Working buffers shared between methods. ParseRecord empties these four,
        /// SMSForamtParse_Type1 fills the ones whose sub-parameter is present, and ParseRecord then
        /// decodes them. CombinationRecord overwrites them with encoder output.
        /// </summary>
        byte[] BytesPhoneNumberData = new byte[0];
        byte[] BytesContextData = new byte[0];
        byte[] BytesTimeData = new byte[0];
        byte[] BytesCallBackNumberData = new byte[0];

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardRecordEncodingCdmaSMS()
        {
            // The encoders are indexed by field position, so gDataComponentsEncoding[i] decodes
            // and encodes display field i. Field 0 uses the record-ID component.
            gDataComponentsEncoding = new List<ICardRecordDataComponentEncoding>();
            gDataComponentsEncoding.Add(new CardRecordIDDataComponent());
            gDataComponentsEncoding.Add(new GAppEncoding.CdmaDataComponentEncoding.CdmaSMSPhoneNumberDataComponent());
            gDataComponentsEncoding.Add(new GAppEncoding.CdmaDataComponentEncoding.CdmaSMSContextDataComponent());
            gDataComponentsEncoding.Add(new GAppEncoding.CdmaDataComponentEncoding.CdmaSMSTimeDataComponent());
            gDataComponentsEncoding.Add(new GAppEncoding.CdmaDataComponentEncoding.CdmaSMSCallBackNumberComponent());

            // There are six fields but only five encoders: field 5 (Classify) is set directly from
            // SMSType in ParseRecord. In the flags only the phone number and text fields are
            // editable.
            gDataComponentCount = 6;
            gDataComponentIsReadOnlyProperty = new bool[] { 
                true,false,false,
                true, true, true 
            };
        }

        /// <summary>
        /// A record that is not 255 bytes long, or has no data, gives blank fields with its index.
        /// </summary>
        public PhoneCardRecordInfoData ParseRecord(PhoneCardRecordBinaryData RecordBinaryData)
        {
            PhoneCardRecordInfoData CardRecord = new PhoneCardRecordInfoData(gDataComponentCount);
            BytesPhoneNumberData = new byte[0];
            BytesContextData = new byte[0];
            BytesTimeData = new byte[0];
            BytesCallBackNumberData = new byte[0];
            this.FormatCorrect = false;
            // Only a non-null record of exactly 255 bytes goes on to parsing. Its first byte is
            // the status that later selects the Classify value.
            if (RecordBinaryData != null
                   && RecordBinaryData.BinaryData != null
                   && RecordBinaryData.Length == CdmaSMSByteLength)
            {
                FormatCorrect = true;
                SMSType = RecordBinaryData.BinaryData[0];
            }
            if (FormatCorrect)
            {
                // The sub-parameter parse can still reject the record, when the status byte is not
                // 0x01, 0x03, 0x05 or 0x07 or when byte 1 is zero.
                if (!SMSForamtParse_Type1(RecordBinaryData.BinaryData))
                {
                    FormatCorrect = false;
                }
            }
            if (FormatCorrect)//文件格式为目前支持的三种类型中的一种
            {
                //--------获取记录索引--------
                CardRecord[0].InfoData = RecordBinaryData.Index;
                //--------获取电话号码数据--------
                CardRecord[1].InfoData = gDataComponentsEncoding[1].DataComponentDecode(BytesPhoneNumberData);
                //--------获取信息内容数据--------
                CardRecord[2].InfoData = gDataComponentsEncoding[2].DataComponentDecode(BytesContextData);
                //--------获取短信中心时间戳--------
                CardRecord[3].InfoData = gDataComponentsEncoding[3].DataComponentDecode(BytesTimeData);
                //--------获取短信息中心号码--------
                CardRecord[4].InfoData = gDataComponentsEncoding[4].DataComponentDecode(BytesCallBackNumberData);
                //--------获取短信类型--------
                if (SMSType == 0x03)
                {//发件箱已发送
                    // Classify codes here are: status 0x03 gives "1", 0x01 gives "3" and 0x07
                    // gives "5". This mapping differs from the GSM encoder's.
                    CardRecord[5].InfoData = "1";
                }
                else if (SMSType == 0x01)
                {//发件箱草稿
                    CardRecord[5].InfoData = "3";
                }
                else if (SMSType == 0x07)
                {//收件箱未读
                    CardRecord[5].InfoData = "5";
                }
                else
                {
                    // Reached for status 0x05, which SMSForamtParse_Type1 accepts but which has no
                    // Classify code in this chain.
                    CardRecord[5].InfoData = "";
                }
            }
            else//无效记录，设置记录数据为空
            {
                // A rejected record keeps its index, and all five other fields are blank.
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
        /// Builds a 255-byte record from the display fields. A record with a phone number gets the
        /// header, the number block, an optional 0x08 text block, an optional time block and an
        /// optional callback number, followed by zeros. Without a phone number the buffer holds
        /// only zeros.
        /// </summary>
        public void CombinationRecord(PhoneCardRecordInfoData CardRecord,
            PhoneCardRecordBinaryData RecordBinaryData, int RecordLength)
        {
            int TemporaryIndex = 0;//记录暂存字节索引
            int paraMentLength = CdmaSMSByteLength;//子参数长度值
            // Position of the 0x08 block's length byte. It stays 0 when there is no text, which is
            // how the final length step knows whether a text block was written.
            int subParaMentLength = 0;//子参数长度字节索引
            byte[] TemporaryBytes = new byte[paraMentLength];

            if (CardRecord != null 
                && RecordBinaryData != null
                && (string)CardRecord[1].InfoData!="")
            {
                // Byte 1 is only a placeholder here. It is overwritten with the final length after
                // every block is written.
                TemporaryBytes[0] = 0x01;//短信状态
                TemporaryBytes[1] = 0x01;//Message ID
                TemporaryBytes[2] = 0x00;
                TemporaryBytes[3] = 0x00;
                TemporaryBytes[4] = 0x02;//目的地址，收件箱固定为本机电话号码
                TemporaryBytes[5] = 0x10;//子参数长度
                TemporaryBytes[6] = 0x02;
                TemporaryIndex = 7;
                if ((string)CardRecord[1].InfoData != "")
                {
                    BytesPhoneNumberData = gDataComponentsEncoding[1].DataComponentEncode(CardRecord[1].InfoData);
                    // The encoded number is copied whole when it fits in the space left. Otherwise
                    // only its first 16 bytes are copied.
                    if (BytesPhoneNumberData.Length > (TemporaryBytes.Length - TemporaryIndex))
                    {
                        Array.Copy(BytesPhoneNumberData
                            , 0, TemporaryBytes, TemporaryIndex, 16);//TemporaryBytes[4]=0x02时，将电话号码长度固定为16
                        TemporaryIndex += 16;
                    }
                    else
                    {
                        Array.Copy(BytesPhoneNumberData
                            , 0, TemporaryBytes, TemporaryIndex, BytesPhoneNumberData.Length);
                        TemporaryIndex += BytesPhoneNumberData.Length;
                    }

                    TemporaryBytes[TemporaryIndex++] = 0x06;//第二个子参数，优先级，固定为0x06
                    TemporaryBytes[TemporaryIndex++] = 0x01;
                    TemporaryBytes[TemporaryIndex++] = 0xFC;
                }

                if ((string)CardRecord[2].InfoData != "")
                {
                    // Opens the text block: tag 0x08, a length byte filled in at the end, then
                    // five fixed bytes before the encoded text.
                    TemporaryBytes[TemporaryIndex++] = 0x08;
                    subParaMentLength = TemporaryIndex++;//短信长度，编码方式为IA5，第二个参数字节索引
                    TemporaryBytes[TemporaryIndex++] = 0x00;//IA5编码方式
                    TemporaryBytes[TemporaryIndex++] = 0x03;
                    TemporaryBytes[TemporaryIndex++] = 0x14;
                    TemporaryBytes[TemporaryIndex++] = 0xEB;
                    TemporaryBytes[TemporaryIndex++] = 0xB0;

                    BytesContextData = gDataComponentsEncoding[2].DataComponentEncode(CardRecord[2].InfoData);
                    // Text longer than the space left is cut to 160 bytes. Shorter text is copied
                    // whole.
                    if (BytesContextData.Length > (TemporaryBytes.Length - TemporaryIndex))
                    {
                        Array.Copy(BytesContextData
                            , 0, TemporaryBytes, TemporaryIndex, 160);//TemporaryBytes[subParaMentLength]=0x00时，记录数据长度固定值为160个字节
                        TemporaryIndex += 160;
                    }
                    else
                    {
                        Array.Copy(BytesContextData
                            , 0, TemporaryBytes, TemporaryIndex, BytesContextData.Length);
                        TemporaryIndex += BytesContextData.Length;
                    }
                }
                

                // The time encoder runs even when the time field is empty. Its output is used only
                // inside the guarded block below.
                BytesTimeData = gDataComponentsEncoding[3].DataComponentEncode(CardRecord[3].InfoData);
                // The time and the 11 fixed bytes after it are written only when both fit after
                // the text.
                if ((string)CardRecord[3].InfoData != ""
                    && BytesTimeData.Length + 11 <= (TemporaryBytes.Length - TemporaryIndex))//第一个属性，消息中心时间戳
                {
                    if (BytesTimeData.Length > (TemporaryBytes.Length - TemporaryIndex))
                    {
                        Array.Copy(BytesTimeData
                            , 0, TemporaryBytes, TemporaryIndex, 6);//TemporaryBytes[4]=0x06时，将时间戳长度固定为6个字节
                        TemporaryIndex += 6;
                    }
                    else
                    {
                        Array.Copy(BytesTimeData
                            , 0, TemporaryBytes, TemporaryIndex, BytesTimeData.Length);
                        TemporaryIndex += BytesTimeData.Length;
                    }

                    // A fixed run of bytes written after the time field; it is only present when a
                    // time is written.
                    TemporaryBytes[TemporaryIndex++] = 0x04;//第二个属性，优先级，固定为0x06
                    TemporaryBytes[TemporaryIndex++] = 0x06;
                    TemporaryBytes[TemporaryIndex++] = 0x00;
                    TemporaryBytes[TemporaryIndex++] = 0x00;
                    TemporaryBytes[TemporaryIndex++] = 0x00;
                    TemporaryBytes[TemporaryIndex++] = 0x00;
                    TemporaryBytes[TemporaryIndex++] = 0x00;
                    TemporaryBytes[TemporaryIndex++] = 0x00;
                    TemporaryBytes[TemporaryIndex++] = 0x0D;
                    TemporaryBytes[TemporaryIndex++] = 0x01;
                    TemporaryBytes[TemporaryIndex++] = 0x06;
                }

                if ((string)CardRecord[4].InfoData != "")
                {                    
                    BytesCallBackNumberData = gDataComponentsEncoding[4].DataComponentEncode(CardRecord[4].InfoData);
                    // The callback number is clipped to the space left, and the index advances by
                    // what was written, so the length bytes below count only that.
                    if (BytesCallBackNumberData.Length > (TemporaryBytes.Length - TemporaryIndex))
                    {
                        Array.Copy(BytesCallBackNumberData
                            , 0, TemporaryBytes, TemporaryIndex, TemporaryBytes.Length - TemporaryIndex);
                    }
                    else
                    {
                        Array.Copy(BytesCallBackNumberData
                            , 0, TemporaryBytes, TemporaryIndex, BytesCallBackNumberData.Length);
                    }
                    TemporaryIndex += Math.Min(BytesCallBackNumberData.Length, TemporaryBytes.Length - TemporaryIndex);
                }

                //以此处记录整个参数的长度值
                if (subParaMentLength != 0)
                {
                    // The 0x08 block length counts every byte after its length slot, so the time
                    // and callback bytes written later fall inside it. Example: with the slot at
                    // 21 and a final index of 60, the length is 60 - 21 - 1 = 38.
                    TemporaryBytes[subParaMentLength] = (byte)(TemporaryIndex - subParaMentLength - 1);
                }
                // Byte 1 holds the count of bytes after it. Example: with a 10-byte number and
                // nothing else, the index ends at 7 + 10 + 3 = 20, so byte 1 becomes 18.
                TemporaryBytes[1] = (byte)(TemporaryIndex - 2);

                //以0补齐数据有效位长度
                while (TemporaryIndex < paraMentLength)
                {
                    TemporaryBytes[TemporaryIndex++] = 0x00;
                }
               
            }
            else
            {
                for(;TemporaryIndex<paraMentLength;)
                {
                    TemporaryBytes[TemporaryIndex++] = 0x00;
                    TemporaryIndex ++;
                }
            }

            // The new 255-byte buffer replaces the record's data array.
            RecordBinaryData.BinaryData = TemporaryBytes;

        }

        public int CardRecordBinaryDataDefaultLength
        {
            get 
            {
                return CdmaSMSByteLength; 
            }
        }

        /// <summary>
        /// A record counts as empty when its status byte is 0x00, which is what CombinationRecord
        /// leaves when the phone number is empty.
        /// </summary>
        public bool CardRecordIsEmptyData(PhoneCardRecordBinaryData RecordBinaryData)
        {
            byte[] CardSmsData = RecordBinaryData.BinaryData;

            if (CardSmsData[0] == 0x00)
            {
                return true;
            }
            return false;
        }

        public int DataComponentCount
        {
            get 
            {
                return gDataComponentCount;
            }
        }

        /// <summary>
        /// Accepts the record only for status 0x01, 0x03, 0x05 or 0x07 with a non-zero byte 1. It
        /// reads the number from top-level tag 2, or tag 4 if tag 2 is absent. It reads the text,
        /// time and callback number from tags 0x01, 0x03 and 0x0E inside the 0x08 block. A missing
        /// tag leaves its array empty, and the method returns true once the two checks pass.
        /// </summary>
        private bool SMSForamtParse_Type1(byte[] bSMSData)
        {
            Hashtable[] subParameterGroup = null;
            int Index = 1;
            int SubParameterLength = 0;
            byte[] Sub_parameterBytes = new byte[0];

            if (bSMSData[0] != 0x01 && bSMSData[0] != 0x03 && bSMSData[0] != 0x05 && bSMSData[0] != 0x07)
            {
                return false;
            }


            //------解析有效数据长度-------
            SubParameterLength = bSMSData[Index];
            if (SubParameterLength == 0) //参数存在异常，只有一个状态有效位存在
            {
                return false;
            }
            // From here on, each of the number, text, time and callback arrays is filled only if
            // its tag is present.
            subParameterGroup = Subparameter(bSMSData);

            if (subParameterGroup[0][(byte)2] != null)
            {
                Sub_parameterBytes = (byte[])subParameterGroup[0][(byte)2];
            }

            // Tag 4 is the fallback source for the number, used only when tag 2 is absent.
            if (Sub_parameterBytes.Length == 0 && subParameterGroup[0][(byte)4] != null)
            {
                Sub_parameterBytes = (byte[])subParameterGroup[0][(byte)4];
            }



            if (Sub_parameterBytes.Length != 0)
            {
                // The digit count is eight bits spread over two bytes: the low six bits of byte 1
                // and the top two bits of byte 2. Byte 0 is the captured length. Example: 0x02 and
                // 0x80 give 0x08 + 2 = 10 digits.
                SubParameterLength = (byte)(Sub_parameterBytes[1] << 2) + (Sub_parameterBytes[2] >> 6);

                // The output is a count byte followed by the digits packed two per byte. Example:
                // 10 digits need 5 + 0 + 1 = 6 bytes, and 11 digits need 7.
                BytesPhoneNumberData = new byte[SubParameterLength / 2 + SubParameterLength % 2 + 1];
                BytesPhoneNumberData[0] = (byte)SubParameterLength;

                Index = 2;
                // The digits begin two bits into byte 2, so each output byte joins the low six
                // bits of one source byte with the top two bits of the next. The source index
                // advances only on odd i, once per output byte.
                for (int i = 0; i < SubParameterLength; i++)
                {
                    if (i % 2 == 0)
                    {
                        BytesPhoneNumberData[i / 2 + 1] = (byte)((Sub_parameterBytes[Index] << 2));
                    }
                    else if (i % 2 == 1)
                    {
                        BytesPhoneNumberData[i / 2 + 1] += (byte)((Sub_parameterBytes[Index + 1] >> 6));
                        Index++;
                    }
                }
            }
            // Debug output only; it decodes the number a second time and changes no state.
            if (TorriTor.DebugModel.debug && TorriTor.DebugModel.Phone_Number)
            {
                string PhoneNumber =(string) gDataComponentsEncoding[1].DataComponentDecode(BytesPhoneNumberData);
                Console.WriteLine("Phone = {0}", PhoneNumber);
            }




            Sub_parameterBytes = new byte[0];
            // The text, time and callback number come from table 1, which holds the entries nested
            // inside the 0x08 block.
            if (subParameterGroup[1][(byte)0x01] != null)
            {
                Sub_parameterBytes = (byte[])subParameterGroup[1][(byte)0x01];
            }


            //短信内容数据为Message ID的用户数据子参数
            if (Sub_parameterBytes.Length != 0)
            {
                // The top five bits of byte 1 give the encoding. The low three bits of byte 1 plus
                // the top five bits of byte 2 give the 8-bit character count. Byte 1 is kept whole
                // as the first output byte, and the array is first sized at two bytes per
                // character.
                SubParameterLength = (byte)(Sub_parameterBytes[1] << 5) + (byte)(Sub_parameterBytes[2] >> 3);
                BytesContextData = new byte[SubParameterLength * 2 + 1];//TP-DCS编码方式表示
                BytesContextData[0] = Sub_parameterBytes[1];


                // In the branch marked 7-bit, n characters fill ceil(7n/8) bytes. Example: 5
                // characters are 35 bits, so 5 bytes plus the leading encoding byte.
                if ((BytesContextData[0] & 0xF8) == 0x10)
                {
                    if ((SubParameterLength * 7) % 8 > 0)
                    {
                        SubParameterLength = (SubParameterLength * 7) / 8 + 1;
                    }
                    else
                    {
                        SubParameterLength = (SubParameterLength * 7) / 8;
                    }
                    BytesContextData = new byte[SubParameterLength + 1];
                    BytesContextData[0] = Sub_parameterBytes[1];
                    //7位的ASCII编码
                    Index = 2;
                    // The data begins three bits into byte 2. Each output byte is therefore the
                    // low three bits of one byte shifted up five, plus the top five bits of the
                    // next. The guard stops reads past the captured array.
                    for (int i = 0; i < SubParameterLength * 2; i++)
                    {
                        if (i % 2 == 0)
                        {
                            BytesContextData[i / 2 + 1] = (byte)((Sub_parameterBytes[Index] & 0x07) << 5);
                        }
                        else if (i % 2 == 1)
                        {
                            if (Index != Sub_parameterBytes.Length - 1)
                            {
                                BytesContextData[i / 2 + 1] += (byte)(Sub_parameterBytes[Index + 1] >> 3);
                            }
                            Index++;
                        }
                    }
                }
                else if ((BytesContextData[0] & 0xF8) == 0x20)
                {
                    // This branch keeps the two-bytes-per-character array and fills its 2n bytes
                    // with the same three-bit realignment. Any other encoding leaves the array
                    // with only its first byte set.
                    Index = 2;
                    //8位的ASCII编码
                    for (int i = 0; i < SubParameterLength * 4; i++)
                    {
                        if (i % 2 == 0)
                        {
                            BytesContextData[i / 2 + 1] = (byte)((Sub_parameterBytes[Index] & 0x07) << 5);
                        }
                        else if (i % 2 == 1)
                        {
                            if (Index != Sub_parameterBytes.Length - 1)
                            {
                                BytesContextData[i / 2 + 1] += (byte)(Sub_parameterBytes[Index + 1] >> 3);
                                Index++;
                            }
                        }
                    }
                }
            }
            if (TorriTor.DebugModel.debug && TorriTor.DebugModel.Context)
            {
                string Context = (string) gDataComponentsEncoding[2].DataComponentDecode(BytesContextData);
                Console.WriteLine("Context = {0}", Context);
            }



            Sub_parameterBytes = new byte[0];

            if (subParameterGroup[1][(byte)0x03] != null)
            {
                Sub_parameterBytes = (byte[])subParameterGroup[1][(byte)0x03];
            }

            if (Sub_parameterBytes.Length != 0)
            {
                // In the time sub-parameter, byte 0 is the byte count, and the raw bytes that
                // follow are copied unchanged.
                SubParameterLength = Sub_parameterBytes[0];
                BytesTimeData = new byte[SubParameterLength];
                Index = 1;
                for (int i = 0; i < SubParameterLength; i++)
                {
                    BytesTimeData[i] = Sub_parameterBytes[Index++];
                }
                if (TorriTor.DebugModel.debug && TorriTor.DebugModel.Time)
                {
                    string TimeString = (string) gDataComponentsEncoding[3].DataComponentDecode(BytesTimeData);
                    Console.WriteLine("Time = {0}", TimeString);
                }
            }



            Sub_parameterBytes = new byte[0];

            if (subParameterGroup[1][(byte)0x0E] != null)
            {
                Sub_parameterBytes = (byte[])subParameterGroup[1][(byte)0x0E];
            }

            if (Sub_parameterBytes.Length != 0)
            {
                // The callback digit count is the low seven bits of byte 1 plus the top bit of
                // byte 2. The data therefore starts one bit into byte 2, and each output byte
                // joins seven bits of one source byte with the top bit of the next. Example: 0x05
                // and 0x80 give 10 + 1 = 11 digits, stored in 11/2 + 1 + 1 = 7 bytes.
                SubParameterLength = (byte)(Sub_parameterBytes[1] << 1) + (byte)(Sub_parameterBytes[2] >> 7);
                BytesCallBackNumberData = new byte[SubParameterLength / 2 + SubParameterLength % 2 + 1];
                BytesCallBackNumberData[0] = (byte)SubParameterLength;
                Index = 2;
                for (int i = 0; i < SubParameterLength; i++)
                {
                    if (i % 2 == 0)
                    {
                        BytesCallBackNumberData[i / 2 + 1] = (byte)((Sub_parameterBytes[Index] << 1));
                    }
                    else if (i % 2 == 1)
                    {
                        BytesCallBackNumberData[i / 2 + 1] += (byte)((Sub_parameterBytes[Index + 1] >> 7));
                        Index++;
                    }
                }
            }
            if (TorriTor.DebugModel.debug && TorriTor.DebugModel.CallBack_Number)
            {
                string CallBackNumber = (string) gDataComponentsEncoding[4].DataComponentDecode(BytesCallBackNumberData);
                Console.WriteLine("CallBack Number = {0}", CallBackNumber);
            }

            return true;
        }

        /// <summary>
        /// Returns two tables of tagged sub-parameters: [0] holds the top-level parameters, [1]
        /// those inside the 0x08 block. The values are stored unless debug mode prints the
        /// parameters instead.
        /// </summary>
        private Hashtable[] Subparameter(byte[] a_bSMSData)
        {
            Hashtable[] ParameterGroups = new Hashtable[2];
            ParameterGroups[0] = new Hashtable();
            ParameterGroups[1] = new Hashtable();

            // From byte 4 the record opens with a length byte whose block is read but not stored.
            // The first tag read follows it, at 5 plus the value of byte 4.
            int index_Num = 1;//GSM Message Type
            index_Num += 2;//有效字节长度
            int Index = index_Num + 1;
            index_Num = Index;
            capturePartByteInfo(Index, index_Num + a_bSMSData[index_Num] + 1, a_bSMSData);
            index_Num = index_Num + a_bSMSData[index_Num] + 1;
            // Each top-level entry is a tag, a length L, then L bytes. The stored value is the
            // length byte plus those bytes, so value[0] is L. Scanning stops at byte 254 or at a
            // repeated tag, so zero padding ends it: the first 0x00 tag is stored with length 0,
            // and the next 0x00, two bytes later, is a repeat.
            while (index_Num <= 254)
            {
                if (a_bSMSData[index_Num] != 0x08)
                {
                    if (index_Num == 254 || ParameterGroups[0].ContainsKey(a_bSMSData[index_Num]))
                    {
                        break;
                    }
                    if (!(TorriTor.DebugModel.debug && TorriTor.DebugModel.Parse_Parameter))
                    {
                        object ParameterKey = a_bSMSData[index_Num];
                        Index = index_Num + 1;
                        index_Num = Index;
                        ParameterGroups[0].Add(ParameterKey, capturePartByteInfo(Index, index_Num + a_bSMSData[index_Num] + 1, a_bSMSData));
                    }
                    //Number显示数据
                    if (TorriTor.DebugModel.debug && TorriTor.DebugModel.Parse_Parameter)
                    {
                        Index = index_Num + 1;
                        index_Num = Index;
                        Console.WriteLine("Number={0}", BitConverter.ToString(capturePartByteInfo(Index, index_Num + a_bSMSData[index_Num] + 1, a_bSMSData)));
                    }
                    index_Num = index_Num + a_bSMSData[index_Num] + 1;
                }
                else if (a_bSMSData[index_Num] == 0x08)
                {
                    // Skips the 0x08 tag and its block length. The nested entries are then read
                    // into table 1 with the same tag/length rule and the same stopping conditions.
                    index_Num += 2;
                    for (; index_Num <= 254; index_Num = index_Num + a_bSMSData[index_Num] + 1)
                    {
                        if (index_Num == 254 || ParameterGroups[1].ContainsKey(a_bSMSData[index_Num]))
                        {
                            break;
                        }
                        if (!(TorriTor.DebugModel.debug && TorriTor.DebugModel.Parse_Parameter))
                        {
                            object ParameterKey = a_bSMSData[index_Num];
                            Index = index_Num + 1;
                            index_Num = Index;
                            ParameterGroups[1].Add(ParameterKey, capturePartByteInfo(Index, index_Num + a_bSMSData[index_Num] + 1, a_bSMSData));
                        }
                        //Number_1显示数据
                        if (TorriTor.DebugModel.debug && TorriTor.DebugModel.Parse_Parameter)
                        {
                            Index = index_Num + 1;
                            index_Num = Index;
                            Console.WriteLine("Number_1={0}", BitConverter.ToString(capturePartByteInfo(Index, index_Num + a_bSMSData[index_Num] + 1, a_bSMSData)));
                        }
                    }
                }
            }
            return ParameterGroups;

        }

        /// <summary>
        /// Returns the bytes from sIndex up to, but not including, eIndex; positions past the end
        /// of source stay zero. Example: 253 to 258 on a 255-byte record gives five bytes, the last
        /// three of them zero.
        /// </summary>
        byte[] capturePartByteInfo(int sIndex, int eIndex, byte[] source)
        {
            int tag = sIndex;

            byte[] sourcePart = new byte[eIndex - sIndex];
            for (; sIndex < eIndex; sIndex++)
            {
                if (sIndex < source.Length)
                {
                    sourcePart[sIndex - tag] = source[sIndex];
                }
            }
            return sourcePart;
        }

        /// <summary>
        /// Column headers in field order. Position 5 is the Classify code set in ParseRecord.
        /// </summary>
        public string[] DataCompoentsName
        {
            get 
            {
                string[] cardRecordDataComponentsName = new string[6];
                cardRecordDataComponentsName[0] = "#";
                cardRecordDataComponentsName[1] = "PhoneNumber";
                cardRecordDataComponentsName[2] = "Context";
                cardRecordDataComponentsName[3] = "Time";
                cardRecordDataComponentsName[4] = "CallBackNumber";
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
        /// Returns the flag array itself, so a caller that changes it changes this instance's
        /// flags.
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

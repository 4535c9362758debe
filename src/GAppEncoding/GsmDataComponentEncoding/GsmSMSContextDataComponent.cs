/*
 * Converts SMS text between a string and a card record field, using either the GSM 7-bit alphabet
 * or UCS2. FindSMSEncodeType chooses 7-bit when every character is ASCII and UCS2 otherwise.
 * DataEncode writes a 3-byte header followed by the encoded bytes. DataDecode picks the scheme
 * from byte 0 and passes every byte after it to Gsm7BitEncoding or UnicoeEncodeing.
 */
using System;

namespace GAppEncoding.GsmDataComponentEncoding
{
    class GsmSMSContextDataComponent : ICardRecordDataComponentEncoding
    {
        public byte[] DataComponentEncode(Object Info_Obj)
        {
            return this.DataEncode((string)Info_Obj);
        }

        public Object DataComponentDecode(byte[] bCData)
        {
            string result = "";

            // Null or empty input decodes to an empty string.
            if (bCData != null && bCData.Length > 0)
            {
                result = this.DataDecode(bCData);
            }

            return result;
        }

        private string DataDecode(byte[] BytesData)
        {
            string Buff = "";
            
           //GSM 7bit Default Alphabet
            if (BytesData[0] == 0x00)
            {
                EncodeMethod.IGsmEncoding gsm = new EncodeMethod.Gsm7BitEncoding();
                byte[] BufferTemp = new byte[BytesData.Length - 1];
                Array.Copy(BytesData, 1, BufferTemp, 0, BufferTemp.Length);
                Buff = gsm.GetDecode(BufferTemp);
            }

            // UCS2
            if (BytesData[0] == 0x08)
            {
                EncodeMethod.IGsmEncoding UCS = new EncodeMethod.UnicoeEncodeing();
                byte[] BufferTemp = new byte[BytesData.Length - 1];
                Array.Copy(BytesData, 1, BufferTemp, 0, BufferTemp.Length);
                Buff = UCS.GetDecode(BufferTemp);
            }

            return Buff;
        }

        private byte[] DataEncode(string SMSContextString)
        {
            byte[] Result = null;
            int LengthBuff = 0;

            EncodeMethod.IGsmEncoding tempContext = null;

            int iFlag = FindSMSEncodeType(SMSContextString);
            byte[] Bb = null;

            switch (iFlag)
            {
                // Null or empty text becomes a single 0xFF byte, with no header.
                case 1:
                    Result = new byte[1];
                    Result[0] = 0xff;
                    break;
                case 2:
                    tempContext = new EncodeMethod.Gsm7BitEncoding();
                    Bb = tempContext.GetEncode(SMSContextString);
                    // For 7-bit text, the length is the number of characters, so "Hello" gives 5
                    // whatever the packed size.
                    LengthBuff = SMSContextString.Length;
                    break;
                case 3:
                    tempContext = new EncodeMethod.UnicoeEncodeing();
                    Bb = tempContext.GetEncode(SMSContextString);
                    // For UCS2, the length is the number of encoded bytes.
                    LengthBuff = Bb.Length;
                    break;
            }

            if (iFlag != 1)
            {
                // The 3-byte header is the scheme, 0x00, and the user data length: characters for
                // 7-bit text, bytes for UCS2. The length is cast to a byte, so it wraps above 255.
                Result = new byte[3 + Bb.Length];
                if (iFlag == 2)
                {
                    Result[0] = 0x00;
                }
                if (iFlag == 3)
                {
                    Result[0] = 0x08;
                }

                Result[1] = 0x00;
                Result[2] = (byte)LengthBuff;

                Array.Copy(Bb, 0, Result, 3, Bb.Length);
            }

            return Result;
        }

        //自动识别数据编码方式
        private int FindSMSEncodeType(string SMSContextString)
        {
            //1：表示是空记录；2：为asciic；3：为Unicode
            int iRlt = 0;

            EncodeMethod.IGsmEncoding UnicodeTemp = new EncodeMethod.UnicoeEncodeing();
            byte[] Unibyte = null;
            bool BufferFlag = false;

            bool FlagBuffer = true;

            if (SMSContextString != null)
            {
                if (SMSContextString == "")
                {
                    //无效字符串
                    BufferFlag = true;
                    iRlt = 1;
                }
                else
                {
                    Unibyte = UnicodeTemp.GetEncode(SMSContextString);
                }
            }
            else
            {
                //无效字符串
                BufferFlag = true;
                iRlt = 1;
            }

            if (BufferFlag == false)
            {
                // Pairs are read as first byte then second byte, and the scan stops at the first
                // character outside that range.
                for (int i = 0; i < Unibyte.Length && FlagBuffer != false; i = i + 2)
                {
                    if (Unibyte[i] > 0)
                    {
                        FlagBuffer = false;
                    }
                    if (Unibyte[i + 1] > 127)
                    {
                        FlagBuffer = false;
                    }
                }
            }


            if (BufferFlag == false)
            {
                if (FlagBuffer == true)
                {
                    //0x00
                    iRlt = 2;
                }
            }
            if (BufferFlag == false && FlagBuffer == false)
            {
                //0x08
                iRlt = 3;
            }
            return iRlt;
        }
    }
}

/*
 * Converts CDMA SMS text between strings and a card record field, as either 7-bit ASCII or
 * two-byte Unicode. FindSMSEncodeType picks the scheme, and Ascii7BitEncode packs ASCII text seven
 * bits per character. DataEncode then writes a parameter byte and a length byte, followed by the
 * scheme marker and character count spread over the next two bytes, with the payload shifted three
 * bits. DataDecode reads the top five bits of byte 0 to choose ASCII or Unicode and decodes the
 * bytes after it. getValue and getByteValues read single bits out of a BitArray by enumerating it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GAppEncoding.GsmDataComponentEncoding;

//各种编码类型的码字大小请参考3GPP2 C.R1001-F 3.1.4.2.2中Table 3.1.4.2.2-1节
namespace GAppEncoding.CdmaDataComponentEncoding
{
    class CdmaSMSContextDataComponent : ICardRecordDataComponentEncoding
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

            if (BytesData.Length == 0)
            {
                return Buff;
            }

            //7 bit ASCII
            if ((BytesData[0] & 0xF8) == 0x10)
            {
                byte[] BufferTemp = new byte[BytesData.Length - 1];

                Array.Copy(BytesData, 1, BufferTemp, 0, BufferTemp.Length);

                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                // The bytes after byte 0 are unpacked into one 7-bit value per byte before ASCII
                // turns them into characters.
                BufferTemp = Ascii7BitDecode(BufferTemp);
                Buff = asciiEncoding.GetString(BufferTemp);
            }

            if ((BytesData[0] & 0xF8) == 0x20)
            {
                EncodeMethod.IGsmEncoding gsm = new EncodeMethod.UnicoeEncodeing();
                byte[] BufferTemp = new byte[BytesData.Length - 1];
                Array.Copy(BytesData, 1, BufferTemp, 0, BufferTemp.Length);
                Buff = gsm.GetDecode(BufferTemp);
            }

            return Buff;
        }

        /// <summary>
        /// Unpacks a stream of 7-bit values stored most significant bit first. Seven input bytes
        /// (56 bits) give eight characters. Three bytes (24 bits) give three characters, and the
        /// last three bits are dropped. Null or empty input returns null.
        /// </summary>
        private byte[] Ascii7BitDecode(byte[] b7Bit)
        {
            byte[] ReturnValue = null;

            if (b7Bit != null && b7Bit.Length > 0)
            {
                // A BitArray built from bytes holds bit 0 of byte 0 first, so its order within
                // each byte is the reverse of how the values are packed.
                BitArray bits = new BitArray(b7Bit);

                BitArray bits_new = new BitArray(bits.Length);

                int i, j, j_union, k, temp;
                for (i = 0; i < b7Bit.Length; i++)
                {
                    j = 0 ;
                    j_union = 0;

                    // Walks bits 7 down to 0 of byte i and stores them at positions i*8 up to
                    // i*8+7, so bits_new reads most significant bit first.
                    for ( k = 7; k >= 0; k-- )
                    {
                        temp = i * 8 + k;
                        j = i * 8 + j_union++;
                        bits_new.Set(j, getValue(bits, temp));
                    }
                }

                // Whole 7-bit groups only; leftover bits at the end are ignored.
                int temp_length = bits_new.Length / 7;
                byte[] temp_result = new byte[temp_length];
                for (int m = 0; m < temp_result.Length; m++)
                {
                    int len=6;
                    temp_result[m] = 0;
                    for (int n = 0; n < 7; n++)
                    {
                        int temp_new = (m * 7) + n;
                        // Bit n of the group lands at weight 6-n, so every output byte is between
                        // 0 and 127.
                        temp_result[m] += (byte)(getByteValues(bits_new,temp_new) << (len));
                        len--;
                    }
                }

                ReturnValue = (byte[])temp_result.Clone();
            }

            return ReturnValue;
        }

        /// <summary>
        /// Packs bytes into a stream of 7-bit values, dropping the top bit of each byte. The output
        /// has as many bytes as the input, and the bits left over at the end are zero. For eight
        /// characters, 56 data bits fill seven bytes and the eighth byte is zero.
        /// </summary>
        private byte[] Ascii7BitEncode(byte[] b7Bit)
        {
            byte[] ReturnValue = null;

            int iLength = b7Bit.Length;
            byte[] buffer = new byte[iLength];

            if (b7Bit != null && b7Bit.Length > 0)
            {
                BitArray bits = new BitArray(b7Bit);

                BitArray bits_new = new BitArray(bits.Length);

                int j = 0;
                for (int i = 0; i < buffer.Length; i++)
                {

                    for (int k = 7; k >= 0; k--)
                    {

                        int temp = i * 8 + k;
                        // Skips bit 7 of each byte, so only the low seven bits of each character
                        // are appended, high to low.
                        if ( temp% 8 != 7) 
                        {
                            bits_new.Set(j, getValue(bits, temp));   
                            j++;
                        }
                    } 
                }


                for (int i = 0; i < iLength; i++)
                {
                    int len = 7;
                   buffer[i] = 0;
                   // Reads the stream back eight bits at a time, most significant bit first.
                   // Positions past the packed bits are still false in bits_new and become zero.
                   for (int j1 = 0; j1 < 8; j1++)
                    {
                        int temp = i * 8 + j1;
                        int a =  getByteValues(bits_new, temp);
                        buffer[i] += (byte)(a << len);
                        len--; 
                    }
                }

                ReturnValue = (byte[])buffer.Clone();
            }

            return ReturnValue;
        }

        //将从高位到低位逐个的转换成bit类型的bits 流,BitArray以低字节在前的均匀方式满足上述要求 
        //从右到左 
        public static bool getValue(System.Collections.IEnumerable myList, int index)
        {
            int i = 0;
            foreach (bool result in myList)
            {
                if (i == index)
                {
                    return result;
                }
                i++;
            }
            return false;
        }

        /// <summary>
        /// Also walks the whole list on every call. An index past the end returns 1, because bRlt
        /// starts true, whereas getValue returns false in that case. The callers in this class stay
        /// inside the array.
        /// </summary>
        public static byte getByteValues(System.Collections.IEnumerable myList, int index)
        {
             int j = 0;
             //默认值为1，仅仅只有当bRlt==false的时候，才等于0；
             bool bRlt = true;
             foreach (bool result in myList)
             {
                if (j == index)
                {
                    bRlt = result;
                }
                j++;
            }
             if (bRlt==true)
             {
                 return 1;
             }
             else
             {
                 return 0;
             }
        }

        private byte[] DataEncode(string SMSContextString)
        {
            byte[] Result = null;
            byte[] BufferTemp = null;

            int LengthBuff = 0;

            // 1 means null or empty, 2 means ASCII and 3 means Unicode. Type 1 has no case, so
            // Result stays null and null is returned.
            int iFlag = FindSMSEncodeType(SMSContextString);

            switch (iFlag)
            {
                case 2:
                    System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                    BufferTemp = asciiEncoding.GetBytes(SMSContextString);
                    BufferTemp = Ascii7BitEncode(BufferTemp);

                    //这里是那个7比特遗漏的“位”需要用补足，也就是ascii---byte[];
                    LengthBuff = BufferTemp.Length - (SMSContextString.Length / 8);
                    break;
                case 3:
                    EncodeMethod.IGsmEncoding Unicode = new EncodeMethod.UnicoeEncodeing();
                    BufferTemp = Unicode.GetEncode(SMSContextString);
                    LengthBuff = BufferTemp.Length;
                    break;
            }

            if (iFlag != 1)
            {
                Result = new byte[4 + LengthBuff];
                Result[0] = 0x01;
                // Byte 1 counts the two marker and count bytes plus the payload.
                Result[1] = (byte)(LengthBuff + 0x02);

                if (iFlag == 2)
                {
                    Result[2] = 0x10;
                    // The character count is split across bytes 2 and 3. Its top three bits sit
                    // under the scheme marker and its low five bits fill the top of byte 3. For 10
                    // characters, byte 2 is 0x10 and byte 3 starts with 0x50. Counts above 255
                    // wrap.
                    Result[2] += (byte)((byte)SMSContextString.Length >> 5);
                    Result[3] = (byte)((byte)SMSContextString.Length << 3);
                    // The low three bits of byte 3 carry the top three bits of the first payload
                    // byte.
                    Result[3] += (byte)(BufferTemp[0] >> 5);

                    // Each payload byte keeps its low five bits on top and takes the high three
                    // bits of the next byte. The last byte ends with three zero bits.
                    for (int i = 0; i < LengthBuff; i++)
                    {
                        Result[i + 4] = (byte)(BufferTemp[i] << 3);
                        if (i < LengthBuff - 1)
                        {
                            Result[i+4] = (byte)(Result[i+4] + (byte)(BufferTemp[i + 1] >> 5));
                        }
                    }
                }
                else if (iFlag == 3)
                {
                    Result[2] = 0x20;
                    // The count is still the number of characters, not the number of Unicode bytes
                    // that LengthBuff holds.
                    Result[2] += (byte)((byte)SMSContextString.Length >> 5);
                    Result[3] = (byte)((byte)SMSContextString.Length << 3);
                    Result[3] += (byte)(BufferTemp[0] >> 5);

                    for (int i = 0; i < BufferTemp.Length; i++)
                    {
                        Result[i + 4] = (byte)(BufferTemp[i] << 3);
                        if (i < BufferTemp.Length - 1)
                        {
                            Result[i + 4] = (byte)(Result[i + 4] + (byte)(BufferTemp[i + 1] >> 5));
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns 1 for null or empty input. It returns 2 only when every code unit's first byte
        /// is 0 and its second byte is at most 127, and 3 otherwise.
        /// </summary>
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
                // Each pair is read as first byte then second byte, and the loop stops at the
                // first pair that fails the ASCII test.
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
                    iRlt = 2;
                }
            }
            if (BufferFlag == false && FlagBuffer == false)
            {
                iRlt = 3;
            }
            return iRlt;
        }
    }
}

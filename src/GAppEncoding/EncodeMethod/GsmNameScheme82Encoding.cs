/*
 * Encodes a name in a two-byte-base form and decodes it: a count byte, a 16-bit big-endian base,
 * then one byte per character. A byte below 0x80 is the character itself, and a byte with bit 7
 * set is read relative to the base. Unlike the one-byte-base form, the base can carry any upper
 * byte, so characters from U+8000 up can be stored.
 */
using System.Text;

namespace GAppEncoding.EncodeMethod
{
    class GsmNameScheme82Encoding : IGsmEncoding
    {

        public GsmNameScheme82Encoding()
        {
        }

        public string GetDecode(byte[] bData)
        {
            // Clamps the count to the bytes that follow the three header bytes.
            int iLen = bData[0];
            if (iLen > bData.Length - 3)
            {
                iLen = bData.Length - 3;
            }

            if (iLen < bData.Length)
            {
                // The base with its low seven bits forced to 1, used as a mask; base 0x8C80 gives
                // 0x8CFF.
                uint uiHig8bitVal = (uint)(bData[1] * 0x100 | bData[2] | 0x7f);
                char[] sBuf = new char[iLen];
                uint uiLow7bitVal = 0x00;
                for (int i = 0; i < iLen;++i )
                {
                    if ((bData[i + 3] & 0x80) > 0)
                    {
                        // The AND keeps the base's bits from bit 7 up and takes the low seven bits
                        // from the byte: base 0x8C80 with byte 0x95 gives U+8C95. The encoder here
                        // always writes a base whose low seven bits are zero.
                        uiLow7bitVal = (uint)((0xff00 | bData[i + 3]) & uiHig8bitVal);
                        sBuf[i] = (char)uiLow7bitVal;
                    }
                    else
                    {
                        sBuf[i] = (char)bData[i + 3];
                    }
                }
                return new string(sBuf);
            }
            return "";
        }

        public byte[] GetEncode(string StrEncode)
        {
            bool bUCS2 = true;
            int iLen = StrEncode.Length;
            Encoding ed = Encoding.BigEndianUnicode;
            byte[] bTemp = ed.GetBytes(StrEncode);
            byte[] bRet = null;
            // Stays 0 when every character is ASCII, so both base bytes are written as 0x00.
            uint HighInfo = 0x00;// uiHigh 

            if (StrEncode != null && StrEncode.Length > 0)
            {
                byte bOldTag = 0x00;
                for (int i = 0; i < bTemp.Length; i += 2)
                {
                    if (bTemp[i] != 0)
                    {
                        if (bOldTag == 0) 
                        {//获取高位字节
                            bOldTag = bTemp[i];
                            // The base takes the shared upper byte plus 0x80 when the first low
                            // byte is 0x80 or above.
                            HighInfo = (uint)(bOldTag * 0x100);
                            if (bTemp[i+1]>=0x80)
                            {
                                HighInfo |= 0x80;//获取最高位的第8位
                            } 
                        }
                        else if (bOldTag != bTemp[i] || (HighInfo & 0x80) != (bTemp[i + 1] & 0x80))//如果高位字节不一致 则退出编码
                        {
                            // Characters with differing upper bytes or half-pages cannot share one
                            // base, so null is returned.
                            bUCS2 = false;
                        }

                    }
                    else if (bTemp[i + 1] >= 0x80)
                    {
                        // A character from 0x80 to 0xFF would read back as base-relative.
                        bUCS2 = false;
                    }
                }

                if (bUCS2)//满足位图编码的条件
                {
                    // For U+8C95 followed by "a" the output is {0x02, 0x8C, 0x80, 0x95, 0x61}: the
                    // count, the base high byte, the base low byte, then the character bytes.
                    bRet = new byte[3 + iLen];
                    int iIndex = 3;
                    bRet[0] = (byte)iLen;
                    bRet[1] = (byte)((HighInfo >> 8) & 0xff);
                    bRet[2] = (byte)((HighInfo) & 0xff);
                    for (int i = 0; i < bTemp.Length; i += 2)
                    {//加入除头以外的数据编码
                        if (bTemp[i] > 0)
                        {
                            // Bit 7 flags the byte as base-relative; the decoder takes only its
                            // low seven bits and gets the rest from the base.
                            bRet[iIndex++] = (byte)(bTemp[i+1] | 0x80);
                        }
                        else
                        {
                            bRet[iIndex++] = bTemp[i+1];
                        }
                    }
                }
            }

            return bRet;
        }
    }
}

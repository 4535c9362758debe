/*
 * Encodes a name in a one-byte-base form and decodes it: a count byte, a base byte standing for
 * bits 15 to 7 of the base character code, then one byte per character. A byte below 0x80 is the
 * character itself; a byte with bit 7 set gives the base plus its low seven bits. GetEncode
 * accepts only strings whose non-ASCII characters share one 128-character half-page and returns
 * null otherwise.
 */
using System.Text;

namespace GAppEncoding.EncodeMethod
{
    class GsmNameScheme81Encoding:IGsmEncoding
    {
        public GsmNameScheme81Encoding()
        {
        }

        public string GetDecode(byte[] bData)
        {
            // The count byte is clamped to the bytes actually present after the two header bytes,
            // so a truncated record still decodes.
            int iLen = bData[0];
            if (iLen > bData.Length - 2)
            {
                iLen = bData.Length - 2;
            }

            if (iLen < bData.Length)
            {
                // The base byte shifted left by 7, with the low seven bits set to serve as a mask:
                // 0x08 gives 0x047F.
                uint uiHig8bitVal = (uint)(bData[1] * 0x80 | 0x7f);
                char[] sBuf = new char[iLen];
                uint uiLow7bitVal = 0x00;
                for (int i = 0; i < iLen; i++)
                {
                    if ((bData[i + 2] & 0x80) > 0)
                    {
                        // 0xFF00 | byte keeps every base bit above bit 7 and the byte's own low
                        // seven bits, so the AND yields base + (byte & 0x7F): with base byte 0x08,
                        // 0x90 decodes to U+0410.
                        uiLow7bitVal = (uint)((0xff00 | bData[i + 2]) & uiHig8bitVal);
                        sBuf[i] = (char)uiLow7bitVal;
                    }
                    else
                    {
                        sBuf[i] = (char)bData[i + 2];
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
            // Stays 0xFF00 when every character is ASCII, which writes 0xFF as the base byte.
            uint HighInfo = 0xff00;// uiHigh 
            
            if (StrEncode != null && StrEncode.Length > 0)
            {
                byte bOldTag = 0x00;                
                for (int i = 0; i < bTemp.Length;i += 2)
                {
                    if (bTemp[i] != 0)
                    {
                        if (bOldTag == 0)//如果比较的标志位为空，则将对比未赋值
                        {
                            bOldTag = bTemp[i];
                            // Upper bytes of 0x80 and above cannot be stored in the one-byte
                            // header, so the scheme is refused.
                            if (bOldTag >= 0x80)
                            {
                                bUCS2 = false;
                            }
                            // HighInfo >> 8 ends up as the character code shifted right by 7:
                            // U+0491 has upper byte 0x04 and low byte 0x91, giving 0x04 << 9 |
                            // 0x100 = 0x900 and base byte 0x09.
                            if (bTemp[i+1] >= 0x80)
                            {
                                HighInfo = (uint)((bOldTag << 9) | 0x100);
                            }
                            else
                            {
                                HighInfo = (uint)(bOldTag << 9);
                            }
                        }
                        else if (bOldTag != bTemp[i] || ((HighInfo >> 8) & 0x01) != (uint)(bTemp[i + 1] >> 7))
                        {
                            // A later character with a different upper byte, or a different bit 7
                            // in its low byte, falls outside the half-page fixed by the first one.
                            bUCS2 = false;
                        }

                    }
                    else if (bTemp[i + 1] >= 0x80)
                    {
                        // A character from 0x80 to 0xFF would read back as base-relative.
                        bUCS2 = false;
                    }
                }
                // Returns null when characters span more than one half-page, the upper byte does
                // not fit, or a character from 0x80 to 0xFF has no upper byte.
                if (bUCS2)//满足位图编码的条件
                {
                    // Layout is count, base byte, then one byte per character; U+0491 followed by
                    // "a" gives {0x02, 0x09, 0x91, 0x61}.
                    bRet = new byte[2 + iLen];
                    int iIndex = 2;
                    bRet[0] = (byte)iLen;
                    bRet[1] = (byte)((HighInfo >> 8) & 0xff);
                    for (int i = 0; i < bTemp.Length; i += 2)
                    {
                        if (bTemp[i] > 0)
                        {
                            // Setting bit 7 marks the byte as base-relative; a character in the
                            // base's half-page already has that bit set in its low byte.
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

/*
 * Packs 7-bit character values into bytes and unpacks them, eight characters to seven bytes.
 * GetEncode packs the ASCII bytes of the string, with non-ASCII characters becoming '?', and
 * GetDecode turns the unpacked values back into ASCII characters. Bits go least significant first,
 * and each character's seven bits follow straight on from the previous character's.
 */
using System;
using System.Collections;
using System.Text;

namespace GAppEncoding.EncodeMethod
{
    class Gsm7BitEncoding:IGsmEncoding
    {
        public Gsm7BitEncoding()
        {
        }

        public byte[] GetEncode(string DataString)
        {
            Encoding ed = Encoding.ASCII;
            byte[] OriInfo = ed.GetBytes(DataString);
            return Gsm7BitEncode(OriInfo);

        }

        public string GetDecode(byte[] bGsm7Bit)
        {
            Encoding ed = Encoding.ASCII;
            byte[] pOriInfo = Gsm7BitDecode(bGsm7Bit);
            if (pOriInfo == null)
            {
                return "";
            }
            return new string(ed.GetChars(pOriInfo));
        }

        private byte[] Gsm7BitEncode(byte[] bData)
        {
            // Output length is ceil(7n/8) bytes: 2 characters give 14 bits and 2 bytes, and 8
            // characters give 56 bits and 7 bytes.
            int i = bData.Length * 7;
            byte[] bGsm7BitCode = null;
            if (i % 8 == 0)
            {
                bGsm7BitCode = new byte[i / 8];
            }
            else
            {
                bGsm7BitCode = new byte[i / 8 + 1];
            }
            
            int iConvertTempShortValue = 0;
            int j = 0, iConvertTempShiftValue=0, iIndex=0;
            for (j = 0; j < bData.Length; j++)
            {
                // The accumulator holds bits not yet written; the shift counter is the number of
                // bits already pending and runs 0, 7, 6, ... 1, then back to 0 every eight
                // characters.
                iConvertTempShortValue += (int)(bData[j] & 0x7f) << iConvertTempShiftValue;
                // With nothing pending, one character's 7 bits cannot fill a byte, so nothing is
                // written; iIndex counts these characters so that j - iIndex stays the next output
                // index.
                if (iConvertTempShiftValue == 0)
                {
                    iConvertTempShiftValue = 7;
                    iIndex++;
                }
                else
                {
                    bGsm7BitCode[j - iIndex] = (byte)(iConvertTempShortValue & 0xff);
                    iConvertTempShortValue >>= 8;
                    iConvertTempShiftValue--;
                }

            }
            // Flushes leftover bits; a zero leftover is skipped, but the pre-sized array already
            // holds 0 there. Tracing "AB": 0x41 is held, then 0x42 << 7 gives 0x2141, byte 0x41 is
            // written, and the 0x21 left over is flushed, giving {0x41, 0x21}.
            if (iConvertTempShortValue != 0)
            {
                bGsm7BitCode[j - iIndex] = (byte)(iConvertTempShortValue & 0xff);
            }
            return (byte[])bGsm7BitCode.Clone();
        }

        private byte[] Gsm7BitDecode(byte[] bGsm7Bit)
        {
            byte[] pOriInfo = null;
            // Yields floor(8n/7) values, so 7 bytes give 8 values and the last one is built from
            // unused padding bits.
            int i = bGsm7Bit.Length * 8;
            if (i % 7 > 0)
            {
                i = i / 7;
            }
            else
            {
                i = i / 7;
            }
            byte[] bGsm7BitCode = new byte[i];
            if (bGsm7Bit != null && bGsm7Bit.Length > 0)
            {
                // BitArray numbers bits from the least significant bit of the first byte, which
                // matches the packing order, so value j is bits 7j to 7j+6.
                BitArray bGsm7BitBits = new BitArray(bGsm7Bit);
                for (int j = 0; j < bGsm7BitCode.Length; j++)
                {
                    int iInsertPos = 1;
                    bGsm7BitCode[j] = 0x00;
                    for (int k = 0; k < 7; k++)//从左到右的方式对每七位进行处理
                    {
                        int iTempPos = j * 7 + k;
                        if (bGsm7BitBits[iTempPos])
                        {
                            bGsm7BitCode[j] += (byte)iInsertPos;
                        }
                        iInsertPos <<= 1;
                    }
                }

                // A final zero value is taken as padding and dropped: 7 bytes from 7 characters
                // unpack to 8 values, the eighth being 0. An empty array skips this block and
                // returns null.
                if (bGsm7BitCode[bGsm7BitCode.Length - 1] == 0)
                {
                    pOriInfo = (byte[])bGsm7BitCode.Clone();
                    Array.Resize<byte>(ref pOriInfo, bGsm7BitCode.Length - 1);
                }
                else
                {
                    pOriInfo = (byte[])bGsm7BitCode.Clone();
                }
            }
            return pOriInfo;

        }
    }
}

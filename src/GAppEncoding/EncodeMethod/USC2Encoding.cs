using System;
using System.Collections;
using System.Text;

namespace GAppEncoding.EncodeMethod
{
    /// <summary>
    /// Packs 7-bit characters into octets, least significant bit first, in the GSM default-alphabet
    /// packing layout.
    /// </summary>
    class USC2Encoding:IGsmEncoding
    {
        public USC2Encoding()
        {
        }

        /// <summary>
        /// Characters are taken as ASCII codes, not remapped to the GSM alphabet.
        /// </summary>
        public byte[] GetEncode(string DataString)
        {
            Encoding ed = Encoding.ASCII;
            byte[] OriInfo = ed.GetBytes(DataString);
            return USC2Encode(OriInfo);

        }

        public string GetDecode(byte[] bUSC2)
        {
            Encoding ed = Encoding.ASCII;
            byte[] pOriInfo = USC2Decode(bUSC2);
            if (pOriInfo == null)
            {
                return "";
            }
            return new string(ed.GetChars(pOriInfo));
        }

        private byte[] USC2Encode(byte[] bData)
        {
            // Output size is ceil(7n/8); 8 characters fit in 7 bytes.
            int i = bData.Length * 7;
            byte[] bUSC2code = null;
            if (i % 8 == 0)
            {
                bUSC2code = new byte[i / 8];
            }
            else
            {
                bUSC2code = new byte[i / 8 + 1];
            }
            
            int iConvertTempShortValue = 0;
            int j = 0, iConvertTempShiftValue=0, iIndex=0;
            for (j = 0; j < bData.Length; j++)
            {
                iConvertTempShortValue += (int)(bData[j] & 0x7f) << iConvertTempShiftValue;
                // The first character only fills the accumulator; each later one completes a byte,
                // and iIndex counts those lagging starts.
                if (iConvertTempShiftValue == 0)
                {
                    iConvertTempShiftValue = 7;
                    iIndex++;
                }
                else
                {
                    bUSC2code[j - iIndex] = (byte)(iConvertTempShortValue & 0xff);
                    iConvertTempShortValue >>= 8;
                    iConvertTempShiftValue--;
                }

            }
            // Flushes leftover bits; when they are all zero no extra byte is written, but the
            // array already holds the zeroed slot.
            if (iConvertTempShortValue != 0)
            {
                bUSC2code[j - iIndex] = (byte)(iConvertTempShortValue & 0xff);
            }
            return (byte[])bUSC2code.Clone();
        }

        private byte[] USC2Decode(byte[] bUSC2)
        {
            byte[] pOriInfo = null;
            // Throws on null input here, before the null test below.
            int iBitLen = bUSC2.Length;
            int i = bUSC2.Length * 8;
            if (i % 7 > 0)
            {
                i = i / 7;
            }
            else
            {
                i = i / 7;
            }
            // floor(8n/7) septets; 7 bytes give 8 characters.
            byte[] bUSC2code = new byte[i];
            if (bUSC2 != null && bUSC2.Length > 0)
            {
                int iMax = bUSC2.Length;
                BitArray bUSC2Bit = new BitArray(bUSC2);
                for (int j = 0; j < bUSC2code.Length; j++)
                {
                    int iInsertPos = 1;
                    bUSC2code[j] = 0x00;
                    // Bits are read from BitArray order, which is least significant bit of byte 0
                    // first, matching the encoder.
                    for (int k = 0; k < 7; k++)//从左到右的方式对每七位进行处理
                    {
                        int iTempPos = j * 7 + k;
                        if (bUSC2Bit[iTempPos])
                        {
                            bUSC2code[j] += (byte)iInsertPos;
                        }
                        iInsertPos <<= 1;
                    }
                }

                // A final zero septet is treated as padding and dropped, so a real trailing
                // character 0x00 would be lost.
                if (bUSC2code[bUSC2code.Length - 1] == 0)
                {
                    pOriInfo = (byte[])bUSC2code.Clone();
                    Array.Resize<byte>(ref pOriInfo, bUSC2code.Length - 1);
                }
                else
                {
                    pOriInfo = (byte[])bUSC2code.Clone();
                }
            }
            return pOriInfo;

        }
    }
}

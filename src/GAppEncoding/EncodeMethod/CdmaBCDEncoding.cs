/*
 * Converts digit strings to packed BCD and back with the first digit in the high nibble of each
 * byte. GetDecode walks the bytes in order and turns each into two characters through byte2BCD and
 * specificBCDDecide; GetEncode packs ASCII digits two per byte. BCDEncode is a separate public
 * packer that puts the first digit in the low nibble and pads with 0xF; GetEncode does not call
 * it.
 */
using System.Text;

namespace GAppEncoding.EncodeMethod
{
    class CdmaBCDEncoding:IGsmEncoding
    {
        public string GetDecode(byte[] bBCD)
        {
            string bOriInfo;
            bOriInfo = "";

            for (int i = 0; i < bBCD.Length; i++)
            {
                bOriInfo += byte2BCD(bBCD[i]);
            }
            return bOriInfo;
        }

        string byte2BCD(byte biData)
        {
            string biNUM;
            biNUM = "";
            // High nibble first, so 0x12 decodes to "12".
            biNUM += specificBCDDecide(biData >> 4);
            biNUM += specificBCDDecide(biData & 0x0f);
            return biNUM;
        }

        string specificBCDDecide(int bcd_num)
        {

            // Nibbles 0 to 9 give their digit, 0xA gives "0", 0xB "*", 0xC "#", and 0xD to 0xF a
            // space, so a filler 0xF shows as a trailing space: 0x3F gives "3 ".
            switch (bcd_num)
            {
                case 0:
                    return "" + bcd_num;
                case 1:
                    return "" + bcd_num;
                case 2:
                    return "" + bcd_num;
                case 3:
                    return "" + bcd_num;
                case 4:
                    return "" + bcd_num;
                case 5:
                    return "" + bcd_num;
                case 6:
                    return "" + bcd_num;
                case 7:
                    return "" + bcd_num;
                case 8:
                    return "" + bcd_num;
                case 9:
                    return "" + bcd_num;
                case 0x0a:
                    return "0";
                case 0x0b:
                    return "*";
                case 0x0c:
                    return "#";
                default:
                    return " ";
            }
        }

        public byte[] GetEncode(string bEncodeData)
        {
            // Two digits per byte, rounded up, so 3 digits need 2 bytes.
            byte[] bResultData = new byte[bEncodeData.Length / 2 + (bEncodeData.Length % 2)];
            byte[] tempdata = Encoding.ASCII.GetBytes(bEncodeData);
            for (int i = 0; i < tempdata.Length; i++)
            {
                tempdata[i] = (byte)(tempdata[i] - 0x30);
            }

            for (int i = 0; i < tempdata.Length; i++)
            {
                // Even positions set the high nibble and clear the low one, and the following odd
                // position adds into the low nibble. For "123" the bytes become 0x12 and 0x30,
                // with the unused low nibble of an odd-length string left at 0.
                if ((i % 2 == 0))
                {
                    bResultData[i / 2] = (byte)(tempdata[i] << 4);
                }
                else if ((i % 2 == 1))
                {
                    bResultData[i / 2] += (tempdata[i]);
                }
            }

            return bResultData;
        }
        //cdma-bcd编码
        public byte[] BCDEncode(byte[] bData)
        {
            byte[] bReturn = new byte[bData.Length / 2];
            int j = 0;
            if (bData != null)
            {
                if ((bData.Length & 0x1) == 0)//字符个数为偶数
                {
                    bReturn = new byte[bData.Length / 2];
                }
                else//字符个数为奇数
                {
                    bReturn = new byte[bData.Length / 2 + 1];
                }
            }

            if (bReturn != null)
            {
                for (int i = 0; i < bData.Length; i += 2)
                {
                    byte bTemp1 = bData[i];
                    // 0x0F pads the high nibble of the last byte when the count is odd, so {1, 2,
                    // 3} packs to {0x21, 0xF3}.
                    byte bTemp2 = 0x0F;
                    if ((i + 1) < bData.Length)
                    {
                        bTemp2 = bData[i + 1];
                    }
                    bReturn[j++] = (byte)(bTemp2 * 16 + bTemp1);
                }
            }

            return bReturn;
        }
    }
}

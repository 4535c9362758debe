/*
 * Packs decimal digit strings into BCD and back, two digits per byte with the first digit in the
 * low nibble. GetEncode turns ASCII digits into values 0 to 9 and hands them to BCDEncode;
 * GetDecode unpacks through BCDDecode and adds 0x30 to each nibble. An odd digit count is padded
 * with 0xF in the last high nibble, and decoding drops that filler, so "123" becomes {0x21, 0xF3}
 * and comes back as "123".
 */
using System.Text;

namespace GAppEncoding.EncodeMethod
{
	class BCDEncoding:IGsmEncoding
	{
        public BCDEncoding()
        {

        }

        public string GetDecode(byte[] bBCD)
        {
            Encoding ed = Encoding.ASCII;
            byte[] OriInfo = BCDDecode(bBCD);
            if (OriInfo == null)
            {
                // A null or empty input makes BCDDecode return null, which ends up here as an
                // empty string.
                return "";
            }
            for (int i = 0; i < OriInfo.Length; i++)
            {
                OriInfo[i] = (byte)(OriInfo[i] + 0x30);
            }
            return new string(ed.GetChars(OriInfo));
        }

        public byte[] GetEncode(string bEncodeData)
        {
            Encoding ed = Encoding.ASCII;
            byte[] bOriInfo = ed.GetBytes(bEncodeData);
            for (int i = 0; i < bOriInfo.Length; i++)
            {
                // Precondition: the string holds only the digits '0' to '9', which this maps to
                // the values 0 to 9.
                bOriInfo[i] = (byte)(bOriInfo[i] - 0x30);
            }
            return BCDEncode(bOriInfo);
        }
        private byte[] BCDDecode(byte[] bBCD)
        {
            byte[] bReturnBCD = null; 
            int j=0;

            if (bBCD != null && bBCD.Length > 0)
            {
                // A high nibble of 0xF in the last byte marks the padding of an odd digit count,
                // so one fewer digit is produced.
                if ((bBCD[bBCD.Length - 1] & 0xF0) == 0xF0)
                {
                    bReturnBCD = new byte[bBCD.Length * 2 - 1];
                }
                else
                {
                    bReturnBCD = new byte[bBCD.Length * 2];
                }
            }
            
            if (bReturnBCD != null)
            {
                for (int i = 0; i < bBCD.Length; i++)
                {
                    bReturnBCD[j++] = (byte)(bBCD[i] & 0x0F);
                    // True while room remains for the high nibble; it is false only for the last
                    // byte when its filler nibble was dropped.
                    if (bReturnBCD.Length >=j+1)
                    {
                        bReturnBCD[j++] = (byte)((bBCD[i] >> 4) & 0x0F);
                    }
                }             
            }
            if (bReturnBCD != null)
            {
                return (byte[])bReturnBCD.Clone();
            }
            return null;
        }
        //sim卡自己的BCD编码
        public byte[] BCDEncode(byte[] bData)
        {          
            byte[] bReturn=null;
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
                    // 0x0F is the filler high nibble used when the digit count is odd.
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

/*
 * Converts a CDMA SMS address between a digit string and a card record field. DataEncode packs the
 * digits with CdmaBCDEncoding and turns every zero nibble into 0xA. It then writes a parameter
 * byte, a length byte and the digit count over two bytes, followed by the packed data shifted by
 * two bits. DataDecode reads a count byte, BCD-decodes the remaining bytes and cuts the result to
 * that count.
 */
using System;
using GAppEncoding.GsmDataComponentEncoding;
using GAppEncoding;

namespace GAppEncoding.CdmaDataComponentEncoding
{
    class CdmaSMSPhoneNumberDataComponent : ICardRecordDataComponentEncoding
    {
        public byte[] DataComponentEncode(Object Info_Obj)
        {
            return this.DataEncode((string)Info_Obj);
        }

        public Object DataComponentDecode(byte[] bCData)
        {
            string result = "";

            // An empty array decodes to an empty string without reaching DataDecode.
            if (bCData.Length == 0)
            {
                return result;
            }

            result = this.DataDecode(bCData);

            return result;
        }

        private string DataDecode(byte[] BytesData)
        {
            //char10 = .   char11=*   char12=#
            //00      UNKNOWN
            //01      Dialed Digits
            //10      International E.164 format
            //11      National E.164 format
            string result = "";

            // Byte 0 is the character count. With a single byte the text is empty, so Substring
            // succeeds only when that count is 0.
            int ncount = BytesData[0] ;

            if (BytesData.Length >= 2)
            {
                EncodeMethod.IGsmEncoding bcd = new EncodeMethod.CdmaBCDEncoding();
                byte[] numberData = new byte[BytesData.Length - 1];
                Array.Copy(BytesData, 1, numberData, 0, numberData.Length);
                result = bcd.GetDecode(numberData);
            }

            return result.Substring(0, ncount);
        }

        private byte[] DataEncode(string PhoneNumberString)
        {
            byte[] Result = null;

            int nLength = PhoneNumberString.Length;
            EncodeMethod.IGsmEncoding cdmaBcd = new EncodeMethod.CdmaBCDEncoding();
            // Each string character feeds the BCD encoder as given.
            byte[] numbers_encoding = cdmaBcd.GetEncode(PhoneNumberString);

            //删除000000
            for (int i = 0; i < numbers_encoding.Length; i++)
            {
                // Any zero nibble, high or low, becomes 0xA. For example, 0x05 becomes 0xA5 and
                // 0x30 becomes 0x3A.
                if ((numbers_encoding[i] & 0xf0) == 0x00)
                {
                    numbers_encoding[i] =(byte)(numbers_encoding[i] | 0xA0);
                }
                if ((numbers_encoding[i] & 0x0f) == 0x00)
                {
                    numbers_encoding[i] = (byte)(numbers_encoding[i] | 0x0A);
                }
            }

            Result = new byte[4 + numbers_encoding.Length];
            Result[0] = 0x02;
            // Byte 1 counts the two count bytes plus the packed digits.
            Result[1] = (byte)(2 + numbers_encoding.Length);
            // The upper six bits of the length go in byte 2 and its low two bits become the top of
            // byte 3. For 11 digits, byte 2 is 2 and byte 3 starts with 0xC0. Lengths above 255
            // wrap.
            Result[2] = (byte)((byte)PhoneNumberString.Length >> 2);
            if (PhoneNumberString.Length > 0)
            {
                // The rest of byte 3 holds the first packed byte without its low two bits.
                Result[3] = (byte)(numbers_encoding[0] >> 2);
                Result[3] += (byte)((byte)PhoneNumberString.Length << 6);
            }


            // Each later byte takes the low two bits of byte i on top and the upper six bits of
            // byte i+1 below. The last byte keeps only its two bits.
            for (int i = 0; i < numbers_encoding.Length; i++)
            {
                Result[i + 4] = (byte)(numbers_encoding[i] << 6);
                if (i < numbers_encoding.Length - 1)
                {
                    Result[i + 4] = (byte)(Result[i + 4] + (byte)(numbers_encoding[i + 1] >> 2));
                }
            }

            return Result;
        }
    }
}

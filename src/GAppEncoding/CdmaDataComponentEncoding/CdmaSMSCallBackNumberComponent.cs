/*
 * Converts a CDMA SMS callback number between a string and a card record field. DataEncode packs
 * the digits with CdmaBCDEncoding and puts a parameter byte, a length byte and a digit count in
 * front. The packed digits are then shifted so they start one bit later. DataDecode reads a
 * leading count byte, BCD-decodes the bytes after it and keeps that many characters.
 */
using System;
using GAppEncoding.GsmDataComponentEncoding;

namespace GAppEncoding.CdmaDataComponentEncoding
{
    class CdmaSMSCallBackNumberComponent : ICardRecordDataComponentEncoding
    {
        public byte[] DataComponentEncode(Object Info_Obj)
        {
            return this.DataEncode((string)Info_Obj);
        }

        public Object DataComponentDecode(byte[] bCData)
        {
            // A null array decodes to an empty string. Any other array goes to DataDecode.
            if (bCData != null)
            {
                return this.DataDecode(bCData);
            }

            return "";
        }

        private string DataDecode(byte[] BytesData)
        {
            string Buff = "";

            if (BytesData.Length == 0)
            {
                return Buff;
            }

            // Byte 0 is the number of characters to keep from the decoded text. A count larger
            // than the decoded length makes Substring throw.
            int ncount = BytesData[0];

            EncodeMethod.IGsmEncoding cdmaBcd = new EncodeMethod.CdmaBCDEncoding();

            // Only the bytes after the count byte go to the BCD decoder.
            byte[] BufferTemp = new byte[BytesData.Length - 1];
            Array.Copy(BytesData, 1, BufferTemp, 0, BufferTemp.Length);

            if (BufferTemp.Length > 0)
            {
                Buff = cdmaBcd.GetDecode(BufferTemp);
            }
            else
            {
                Buff = "";
            }

            return Buff.Substring(0, ncount);
        }

        private byte[] DataEncode(string CallBackNumberString)
        {
            byte[] Result = null;

            EncodeMethod.IGsmEncoding CdmaBcd = new EncodeMethod.CdmaBCDEncoding();
            byte[] CallBackNumberBytes = CdmaBcd.GetEncode(CallBackNumberString);

            // The field is four header bytes plus the packed digits. Byte 1 counts everything
            // after itself, so 3 packed bytes give a length of 5 and a 7-byte field.
            Result = new byte[4 + CallBackNumberBytes.Length];
            Result[0] = 0x0E;
            Result[1] = (byte)(2 + CallBackNumberBytes.Length);
            // The character count is split across bytes 2 and 3. Its upper bits go in byte 2 and
            // its lowest bit becomes the top bit of byte 3. For 11 characters, byte 2 is 5 and
            // byte 3 starts with a 1 bit. Counts above 255 wrap because of the byte cast.
            Result[2] =(byte) ((byte)CallBackNumberString.Length >> 1);
            if (CallBackNumberString.Length > 0)
            {
                // The other seven bits of byte 3 hold the first packed byte without its lowest
                // bit.
                Result[3] = (byte)(CallBackNumberBytes[0] >> 1);
                Result[3] += (byte)((byte)CallBackNumberString.Length << 7);
            }

            // Each later byte takes the low bit of packed byte i as its top bit and the upper
            // seven bits of packed byte i+1 as the rest. The last byte carries only that one bit.
            for (int i = 0; i < CallBackNumberBytes.Length; i++)
            {
                Result[i + 4] = (byte)(CallBackNumberBytes[i] << 7);
                if (i < CallBackNumberBytes.Length - 1)
                {
                    Result[i + 4] = (byte)(Result[i + 4] + (byte)(CallBackNumberBytes[i + 1] >> 1));
                }
            }

            return Result;
        }

        /// <summary>
        /// Ignores its argument and returns an empty string.
        /// </summary>
        private string DataDecodePII(string SMSTimeStr)
        {
            return "";
        }
    }
}

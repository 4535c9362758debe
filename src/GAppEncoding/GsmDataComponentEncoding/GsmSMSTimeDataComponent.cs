/*
 * Converts an SMS time stamp between a string and BCD bytes with BCDEncoding, with no header on
 * either side. DataDecode leaves out the last input byte and decodes the rest. DataEncode returns
 * the packed bytes alone, or null for null or empty input.
 */
using System;

namespace GAppEncoding.GsmDataComponentEncoding
{
    class GsmSMSTimeDataComponent : ICardRecordDataComponentEncoding
    {
        public byte[] DataComponentEncode(Object Info_Obj)
        {
            return this.DataEncode((string)Info_Obj);
        }

        public Object DataComponentDecode(byte[] bCData)
        {
            // A null array decodes to an empty string.
            if (bCData != null)
            {
                return this.DataDecode(bCData);
            }

            return "";
        }

        private string DataDecode(byte[] BytesData)
        {
            string time = "";

            EncodeMethod.IGsmEncoding bcd = new EncodeMethod.BCDEncoding();

            // The last byte is not decoded, so a 7-byte stamp decodes its first six bytes and a
            // one-byte array gives "".
            byte[] BufferTemp = new byte[BytesData.Length - 1];
            Array.Copy(BytesData, 0, BufferTemp, 0, BufferTemp.Length);

            if (BufferTemp.Length > 0)
            {
                time = bcd.GetDecode(BufferTemp);
            }
            else
            {
                time = "";
            }

            return time;
        }

        private byte[] DataEncode(string TpSctsString)
        {
            byte[] TimeStamp = null;

            EncodeMethod.IGsmEncoding bcd = new EncodeMethod.BCDEncoding();

            // Null or empty input returns null rather than an empty array.
            if (TpSctsString != null && TpSctsString.Length > 0)
            {
                TimeStamp = bcd.GetEncode(TpSctsString);
            }

            return TimeStamp;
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

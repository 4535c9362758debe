/*
 * Converts a CDMA SMS time stamp between a string and a card record field with CdmaBCDEncoding.
 * DataEncode always builds an 8-byte field: a parameter byte 0x03, a length byte 0x06, then the
 * first six packed bytes. DataDecode BCD-decodes the whole input with no header removed.
 */
using System;
using GAppEncoding.GsmDataComponentEncoding;

namespace GAppEncoding.CdmaDataComponentEncoding
{
    class CdmaSMSTimeDataComponent : ICardRecordDataComponentEncoding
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
            if (BytesData.Length == 0)
            {
                return "";
            }

            string time = "";

            EncodeMethod.IGsmEncoding bcd = new EncodeMethod.CdmaBCDEncoding();

            // The entire input, including any leading bytes, goes to the BCD decoder.
            byte[] BufferTemp = new byte[BytesData.Length];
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
            byte[] ReturnResult = null;

            EncodeMethod.IGsmEncoding CdmaBcd = new EncodeMethod.CdmaBCDEncoding();
            byte[] TimeStamp = CdmaBcd.GetEncode(TpSctsString);

            // The size is fixed at 8, whatever the length of the string.
            ReturnResult = new byte[8];
            ReturnResult[0] = 0x03;
            ReturnResult[1] = 0x06;
            // Packed bytes past the sixth are dropped. A shorter stamp leaves the remaining bytes
            // at 0.
            for (int i = 0; i < TimeStamp.Length; i++)
            {
                if (6 > i)
                {
                    ReturnResult[i + 2] = TimeStamp[i];
                }
            }

            return ReturnResult;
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

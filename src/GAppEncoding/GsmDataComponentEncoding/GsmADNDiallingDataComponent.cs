/*
 * Converts a dialling number between a string and a fixed 12-byte card record field. Byte 0 counts
 * the type byte plus the BCD bytes, and byte 1 is the type: 0x91 after a leading '+', 0x81
 * otherwise. Up to ten BCD bytes follow, and unused bytes stay 0xFF. Decoding ignores byte 0,
 * finds the used length by scanning for 0xFF, and BCD-decodes from index 2, adding '+' for type
 * 0x91.
 */
using System;

namespace GAppEncoding.GsmDataComponentEncoding
{
    class GsmADNDiallingDataComponent : ICardRecordDataComponentEncoding
    {
        // 12 字节当前卡片
        private const int DiallingByteLength = 12;

        /// <summary>
        /// 数据域编码
        /// </summary>
        /// <param name="Info_Obj">号码</param>
        public byte[] DataComponentEncode(Object Info_Obj)
        {
            // Null or empty input returns this all-0xFF record.
            byte[] Result = new byte[DiallingByteLength];

            // 置所有字节为FF
            for (int i = 0; i < DiallingByteLength; i++)
            {
                Result[i] = 0xff;
            }

            if (Info_Obj != null)
            {
                string InfoString = (string)Info_Obj;

                if (InfoString.Length > 0)
                {
                    Result = this.DataEncode(InfoString);
                }
            }

            return Result;
        }

        /// <summary>
        /// 数据域解码
        /// </summary>
        /// <param name="bCData">字节数组</param>
        public Object DataComponentDecode(byte[] bCData)
        {
            string result = "";

            // Arrays of any length other than 12, and null, decode to an empty string.
            if (bCData != null && bCData.Length == DiallingByteLength)
            {
                result = this.DataDecode(bCData);
            }

            return result;
        }

        /// <summary>
        /// 数据组分的解码函数
        /// </summary>
        private string DataDecode(byte[] bCData)
        {
            string RecordData = "";

            int Ncount = bCData.Length;
            int Ln = 0;

            // Counts bytes up to the first 0xFF but does not stop at byte 1, so a type of 0xFF
            // does not end the scan. For 03 81 21 43 FF…, Ln is 4 and bytes 2 to 3 are decoded. A
            // record whose byte 0 is 0xFF gives Ln 0 and decodes to "".
            for (int j = 0; j < Ncount; j++)
            {
                if (bCData[j] == 0xff && j != 1)
                {
                    break;
                }

                Ln++;
            }
            //偶数长度，类型为129，National，后续全为数字
            if (bCData[1] == 0x81 && Ln > 2)
            {
                byte[] Data_array = new byte[Ln - 2];
                Array.Copy(bCData, 2, Data_array, 0, Data_array.Length);
                EncodeMethod.BCDEncoding bcd = new EncodeMethod.BCDEncoding();
                RecordData = bcd.GetDecode(Data_array);
            }
            //偶数长度，类型为145，International，第一位为+号，后续为数字
            if (bCData[1] == 0x91 && Ln > 2)
            {
                byte[] Data_array = new byte[Ln - 2];
                Array.Copy(bCData, 2, Data_array, 0, Data_array.Length);
                EncodeMethod.BCDEncoding bcd = new EncodeMethod.BCDEncoding();
                RecordData = "+" + bcd.GetDecode(Data_array);
            }
            //奇数长度，类型为255，Unknown，后续为数字
            if (bCData[1] == 0xff && Ln > 2)
            {
                byte[] Data_array = new byte[Ln - 2];
                Array.Copy(bCData, 2, Data_array, 0, Data_array.Length);
                EncodeMethod.BCDEncoding bcd = new EncodeMethod.BCDEncoding();
                RecordData = bcd.GetDecode(Data_array);
            }
            //偶数长度，类型为128，Unknown，后续全为数字
            if (bCData[1] == 0x80 && Ln > 2)
            {
                byte[] Data_array = new byte[Ln - 2];
                Array.Copy(bCData, 2, Data_array, 0, Data_array.Length);
                EncodeMethod.BCDEncoding bcd = new EncodeMethod.BCDEncoding();
                RecordData = bcd.GetDecode(Data_array);
            }

            return RecordData;
        }

        /// <summary>
        /// 数据组分的编码函数
        /// </summary>
        private byte[] DataEncode(string DiallingString)
        {
            byte[] Result = new byte[DiallingByteLength];
            EncodeMethod.BCDEncoding bcd = new EncodeMethod.BCDEncoding();

            for (int i = 0; i < DiallingByteLength; i++)
            {
                Result[i] = 0xff;
            }

            // DataComponentEncode only calls this with a non-empty string, so index 0 exists. A
            // lone "+" leaves the all-0xFF record.
            if (DiallingString[0] == '+')
            {
                if (DiallingString.Length > 1)
                {
                    byte[] BufferTemp = bcd.GetEncode(DiallingString.Substring(1, DiallingString.Length - 1));
                    // Byte 0 counts the type byte plus the BCD bytes stored. For example, "+8613"
                    // encodes to 2 BCD bytes, so byte 0 is 3.
                    int i = Math.Min(BufferTemp.Length, Result.Length - 2) + 1;

                    Result[0] = (byte)(i & 0xff);
                    Result[1] = 0x91;

                    // Digits beyond the 10 bytes after the header are cut off.
                    if (BufferTemp.Length > Result.Length - 2)
                    {
                        Array.Copy(BufferTemp, 0, Result, 2, Result.Length - 2);
                    }
                    else
                    {
                        Array.Copy(BufferTemp, 0, Result, 2, BufferTemp.Length);
                    }
                }
            }
            else
            {
                // Without '+', every character goes to the BCD encoder and the type is 0x81. Byte
                // 0 and truncation follow the '+' case.
                byte[] BufferTemp = bcd.GetEncode(DiallingString);
                int i = Math.Min(BufferTemp.Length, Result.Length - 2) + 1;

                Result[0] = (byte)(i & 0xff);
                Result[1] = 0x81;

                if (BufferTemp.Length > Result.Length - 2)
                {
                    Array.Copy(BufferTemp, 0, Result, 2, Result.Length - 2);
                }
                else
                {
                    Array.Copy(BufferTemp, 0, Result, 2, BufferTemp.Length);
                }
            }

            return Result;
        }
    }
}

/*
 * Converts an SMS service centre address between a digit string and a card record field.
 * DataEncode normalises the string through DiallingStringCheck, then writes byte 0 as the number
 * of BCD bytes plus one and byte 1 as 0x91, followed by the BCD digits. Empty input gives a fixed
 * six-byte field padded with 0xFF. DataDecode trims trailing 0xFF bytes and BCD-decodes from index
 * 2, but only when byte 1 is 0x91.
 */
using System;

namespace GAppEncoding.GsmDataComponentEncoding
{
    class GsmSMSServiceCenterDataComponent : ICardRecordDataComponentEncoding
    {
        public byte[] DataComponentEncode(Object Info_Obj)
        {
            return this.DataEncode((string)Info_Obj);
        }

        public Object DataComponentDecode(byte[] bCData)
        {
            string result = "";

            // Arrays shorter than two bytes decode to an empty string.
            if (bCData != null && bCData.Length > 1)
            {
                result = this.DataDecode(bCData);
            }

            return result;
        }

        private string DataDecode(byte[] BytesData)
        {
            int ncount = BytesData.Length;
            int count = 0;
            string SCAdrStr = "";

            // Scans back from the end for the last byte that is not 0xFF, stopping before index 0.
            // For 07 91 68 31 FF FF, count is 4 and bytes 2 to 3 are decoded.
            for (int i = ncount - 1; i > 0; i--)
            {
                if (BytesData[i] != 0xff)
                {
                    //本字节数组中除了前两个标识位，其它的都为非FF
                    count = i + 1;
                    break;
                }
            }

            //服务中心型号串
            if (BytesData[1] == 0x91)
            {
                byte[] BytesDataTemp = new byte[count - 2];
                Array.Copy(BytesData, 2, BytesDataTemp, 0, BytesDataTemp.Length);

                EncodeMethod.BCDEncoding bcd = new EncodeMethod.BCDEncoding();
                SCAdrStr = bcd.GetDecode(BytesDataTemp);
            }

            return SCAdrStr;
        }

        private byte[] DataEncode(string ServiceCentreDiallingString)
        {
            int type = DiallingStringCheck(ref ServiceCentreDiallingString);

            byte[] ResultEncoding = null;

            if (type == 1)
            {
                // Five is the type byte plus the four 0xFF filler bytes.
                ResultEncoding = new byte[6];
                ResultEncoding[0] = 0x05;
                ResultEncoding[1] = 0x91;
                ResultEncoding[2] = 0xff;
                ResultEncoding[3] = 0xff;
                ResultEncoding[4] = 0xff;
                ResultEncoding[5] = 0xff;
            }

            if (type == 2)
            {
                int nLength = ServiceCentreDiallingString.Length;

                EncodeMethod.IGsmEncoding tempService = new EncodeMethod.BCDEncoding();
                byte[] Numbers_encoding = tempService.GetEncode(ServiceCentreDiallingString);

                ResultEncoding = new byte[2 + Numbers_encoding.Length];
                // Byte 0 counts the type byte plus each packed byte, so 4 BCD bytes give 5. It is
                // derived from the packed length, not the digit count.
                ResultEncoding[0] = (byte)(Numbers_encoding.Length + 0x01);
                ResultEncoding[1] = 0x91;
                Array.Copy(Numbers_encoding, 0, ResultEncoding, 2, Numbers_encoding.Length);
            }

            return ResultEncoding;
        }

        /// <summary>
        /// Returns 1 for null or empty input and 2 otherwise. Along the way it drops a leading '+'
        /// and rewrites every other character that is not a digit to '0'.
        /// </summary>
        private int DiallingStringCheck(ref string ServiceCentreDiallingString)
        {
            int ReturnValue = 0;
            int Len = 0;

            bool FlagBuffer = true;

            if (ServiceCentreDiallingString != null)
            {
                // The type byte 0x91 already marks the number international, so a leading '+' is
                // dropped rather than stored as a digit.
                ServiceCentreDiallingString = ServiceCentreDiallingString.TrimStart('+');
                if (ServiceCentreDiallingString.Length > 0)
                {
                    FlagBuffer = false;
                }
            }

            if (FlagBuffer == false)
            {
                char[] CharArray = ServiceCentreDiallingString.ToCharArray();
                Len = ServiceCentreDiallingString.Length;
                for (int i = 0; i < Len; i++)
                {
                    switch (CharArray[i])
                    {
                        case '0':
                            {
                                break;
                            }
                        case '1':
                            {
                                break;
                            }
                        case '2':
                            {
                                break;
                            }
                        case '3':
                            {
                                break;
                            }
                        case '4':
                            {
                                break;
                            }
                        case '5':
                            {
                                break;
                            }
                        case '6':
                            {
                                break;
                            }
                        case '7':
                            {
                                break;
                            }
                        case '8':
                            {
                                break;
                            }
                        case '9':
                            {
                                break;
                            }
                        default:
                            {
                                CharArray[i] = '0';
                                break;
                            }
                    }
                }

                // Writing the cleaned array back through the ref parameter is what makes
                // DataEncode encode the rewritten digits.
                ServiceCentreDiallingString = new string(CharArray);
            }

            if (FlagBuffer == true)
            {
                ReturnValue = 1;
            }

            if (FlagBuffer == false)
            {
                ReturnValue = 2;
            }

            return ReturnValue;
        }
    }
}

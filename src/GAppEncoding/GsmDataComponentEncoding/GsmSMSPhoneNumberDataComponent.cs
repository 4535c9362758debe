/*
 * Converts an SMS address between a string and a card record field. Byte 0 holds the digit count
 * and byte 1 the type: 0x91 after a leading '+', 0x81 otherwise. The BCD digits from BCDEncoding
 * follow. DiallingStringCheck classifies the string before DataEncode builds the field, and
 * DataDecode BCD-decodes from index 2, prefixing '+' for type 0x91.
 */
using System;

namespace GAppEncoding.GsmDataComponentEncoding
{
    class GsmSMSPhoneNumberDataComponent : ICardRecordDataComponentEncoding
    {
        public byte[] DataComponentEncode(Object Info_Obj)
        {
            return this.DataEncode((string)Info_Obj);
        }

        public Object DataComponentDecode(byte[] bCData)
        {
            string result = "";

            if (bCData != null)
            {
                result = this.DataDecode(bCData);
            }

            return result;
        }

        private string DataDecode(byte[] BytesData)
        {
            string result = "";

            // Arrays of two bytes or fewer decode to an empty string. Byte 0 is not read, so every
            // byte after the type byte is decoded.
            if (BytesData != null && BytesData.Length > 2)
            {
                EncodeMethod.IGsmEncoding bcd = new EncodeMethod.BCDEncoding();
                byte[] numberData = new byte[BytesData.Length - 2];
                Array.Copy(BytesData, 2, numberData, 0, numberData.Length);

                result = bcd.GetDecode(numberData);

                if (BytesData[1] == 0x91)
                {
                    result = "+" + result;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one of three layouts depending on what DiallingStringCheck returns.
        /// </summary>
        private byte[] DataEncode(string PhoneNumberString)
        {
            byte[] Result = null;
            int type = 0;

            type = DiallingStringCheck(ref PhoneNumberString);

            if (type == 1)
            {
                // Null, empty or a lone "+" gives the two bytes 00 81, which means no digits.
                Result = new byte[2];
                Result[0] = 0x00;
                Result[1] = 0x81;
            }

            if (type == 2)
            {
                int nLength = PhoneNumberString.Length;
                EncodeMethod.IGsmEncoding Bcd = new EncodeMethod.BCDEncoding();
                byte[] Numbers_encoding = Bcd.GetEncode(PhoneNumberString);
                Result = new byte[2 + Numbers_encoding.Length];
                // Byte 0 counts characters, not packed bytes, so "13800" stores 5.
                Result[0] = (byte)(nLength);
                Result[1] = 0x81;
                Array.Copy(Numbers_encoding, 0, Result, 2, Numbers_encoding.Length);
            }

            if (type == 3)
            {
                int nLength = PhoneNumberString.Length;
                EncodeMethod.IGsmEncoding Bcd = new EncodeMethod.BCDEncoding();
                // The '+' is dropped and not counted, so "+8613" stores 4 in byte 0 and type 0x91.
                string Buffertemp = PhoneNumberString.Substring(1, nLength - 1);
                byte[] Numbers_encoding = Bcd.GetEncode(Buffertemp);
                Result = new byte[2 + Numbers_encoding.Length];
                Result[0] = (byte)(nLength - 1);
                Result[1] = 0x91;
                Array.Copy(Numbers_encoding, 0, Result, 2, Numbers_encoding.Length);
            }

            return Result;
        }

        /// <summary>
        /// Returns 1 for null, empty or a lone "+", 3 for '+' followed by more characters, and 2
        /// otherwise.
        /// </summary>
        private int DiallingStringCheck(ref string PhoneNumberString)
        {
            int ReturnValue = 0;
            int Len = 0;

            bool FlagBuffer = false;

            if (PhoneNumberString != null)
            {
                if (PhoneNumberString.Length == 0)
                {
                    FlagBuffer = true;
                }
                else
                {
                    FlagBuffer = false;
                    Len = PhoneNumberString.Length;
                }
            }
            else
            {
                FlagBuffer = true;
            }

            if (Len > 0)
            {
                char[] CharArray = PhoneNumberString.ToCharArray();
                for (int i = 0; i < Len; i++)
                {
                    switch (CharArray[i])
                    {
                        case '0':
                            break;
                        case '1':
                            break;
                        case '2':
                            break;
                        case '3':
                            break;
                        case '4':
                            break;
                        case '5':
                            break;
                        case '6':
                            break;
                        case '7':
                            break;
                        case '8':
                            break;
                        case '9':
                            break;
                        default:
                            CharArray[i] = '0';
                            break;
                    }
                }
            }

            if (FlagBuffer == true)
            {
                ReturnValue = 1;
            }
            if (FlagBuffer == false)
            {
                // FlagBuffer is false only for a non-empty string, so index 0 exists here.
                if (PhoneNumberString[0] == '+')
                {
                    if (Len > 1)
                    {
                        ReturnValue = 3;
                    }
                    else
                    {
                        ReturnValue = 1;
                    }
                }
                else
                {
                    ReturnValue = 2;
                }
            }

            return ReturnValue;
        }
    }
}

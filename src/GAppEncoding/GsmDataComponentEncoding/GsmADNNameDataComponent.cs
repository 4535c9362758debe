/*
 * Converts a name string to and from a fixed 50-byte record padded with 0xFF. Encoding calls
 * FindGsmNameEncodeType first, which stores the chosen scheme in EncodeType and the shared upper
 * byte in BigByte; GsmNameEncode then reads EncodeType, so the two must run in that order.
 * Decoding trims the 0xFF padding and lets the first byte pick the scheme: 0x80, 0x81 and 0x82
 * select the matching encoder, and any other value means plain ASCII.
 */
using System;
namespace GAppEncoding.GsmDataComponentEncoding
{
    class GsmADNNameDataComponent : ICardRecordDataComponentEncoding
    {
         /// <summary>
         /// Set by FindGsmNameEncodeType: 1 is plain ASCII, 2 the 0x80 scheme, 3 the 0x81 scheme
         /// and 4 the 0x82 scheme.
         /// </summary>
         int EncodeType;
         /// <summary>
         /// The nonzero upper byte found among the characters; a value above 0x7F chooses the
         /// two-byte-base 0x82 scheme.
         /// </summary>
         byte BigByte;
        #region ICardRecordDataComponentEncoding 成员

        public byte[] DataComponentEncode(object Info_Obj)
        {
            // Null or an empty string yields 50 bytes of 0xFF, the empty record; a non-string
            // object makes the cast below throw.
            byte[] bCData = new byte[NameLength];
            for (int i = 0; i < NameLength;i++ )
            {
                bCData[i] = 0xff;
            }
            if (Info_Obj != null)
            {
                string StrTemp = (string)Info_Obj;
                if (StrTemp.Length > 0)
                {
                    bCData = GsmNameEncode(StrTemp);
                }
            }           
           return bCData;

        }

        public object DataComponentDecode(byte[] bCData)
        {
            string StrName = "";
            if (bCData != null)
            {
                // Records of two bytes or fewer decode to an empty string.
                if (bCData.Length > 2)
                {
                    StrName= GsmNameDecode(bCData);                   
                }
            }
            return StrName;
        }
        #endregion
        private string GsmNameDecode(byte[] bCData)
        {
            GAppEncoding.EncodeMethod.IGsmEncoding Encode;
            string StrName="";
            byte[] bName=null;
            int iCount=0;
            //去掉末尾多余的到0xFF的编码
            iCount = bCData.Length;
            // Counts back over trailing 0xFF padding; an all-0xFF record gives iCount 0 and,
            // through the ASCII branch, an empty string.
            for (int i = bCData.Length - 1; i >= 0; i--)
            {
                if (bCData[i] != 0xFF)
                {
                    break;
                }
                iCount--;
            }
            switch (bCData[0])
            {
                case 0x80:
                    Encode = new GAppEncoding.EncodeMethod.GsmNameScheme80Encoding();
                    // iCount - 1 drops the tag byte, so only the bytes after it and before the
                    // padding reach the scheme decoder.
                    bName = new byte[iCount - 1];
                    Array.Copy(bCData, 1, bName, 0, bName.Length);
                    StrName = Encode.GetDecode(bName);

                    break;
                case 0x81:
                    Encode = new GAppEncoding.EncodeMethod.GsmNameScheme81Encoding();
                    bName = new byte[iCount - 1];
                    Array.Copy(bCData, 1, bName, 0, bName.Length);
                    StrName = Encode.GetDecode(bName);
                    break;
                case 0x82:
                    Encode = new GAppEncoding.EncodeMethod.GsmNameScheme82Encoding();
                    bName = new byte[iCount - 1];
                    Array.Copy(bCData, 1, bName, 0, bName.Length);
                    StrName = Encode.GetDecode(bName);
                    break;
                default:
                    // Without a tag the whole trimmed record is read as ASCII, with bytes above
                    // 0x7F becoming '?'.
                    Encode = new GAppEncoding.EncodeMethod.ASCIIEncodeing();
                       bName = new byte[iCount];
                      Array.Copy(bCData, 0, bName, 0, bName.Length);
                    StrName = Encode.GetDecode(bName);
                    break;
            }
            return StrName;
        }

        private byte[] GsmNameEncode(string NameString)
        {
            GAppEncoding.EncodeMethod.IGsmEncoding Encode = null;
            byte[] NameData=new byte[NameLength];
            for (int i = 0; i < NameLength;i++ )
            {
                NameData[i] = 0xff;
            }
            // Must run before the switch, which reads the EncodeType it sets.
            FindGsmNameEncodeType(NameString);
            byte[] Temp=null;
            switch (EncodeType)
            {
                case 1:
                    Encode = new GAppEncoding.EncodeMethod.ASCIIEncodeing();
                       Temp = Encode.GetEncode(NameString);
                    // Longer output is cut to the record length; shorter output leaves the
                    // remaining bytes at 0xFF.
                    if (Temp.Length > NameData.Length)
                    {
                        Array.Copy(Temp, 0, NameData, 0, NameData.Length);
                    }
                    else
                    {
                        Array.Copy(Temp, 0, NameData, 0, Temp.Length);
                    }
                    break;
                case 2:
                    Encode = new GAppEncoding.EncodeMethod.GsmNameScheme80Encoding();
                      Temp = Encode.GetEncode(NameString);
                    // After the tag 49 bytes remain, which is room for 24 whole UCS-2 characters.
                    if (Temp.Length > NameData.Length - 1)
                    {
                        Array.Copy(Temp, 0, NameData, 1, NameData.Length-1);
                    }
                    else
                    {
                        Array.Copy(Temp, 0, NameData, 1, Temp.Length);
                    }

                    NameData[0] = 0x80;
                    break;
                case 3:
                    Encode = new GAppEncoding.EncodeMethod.GsmNameScheme81Encoding();
                    Temp = Encode.GetEncode(NameString);
                    // The count byte inside Temp keeps the full character count even when cut
                    // short; the scheme decoder clamps it to the bytes present.
                    if (Temp.Length > NameData.Length - 1)
                    {
                        Array.Copy(Temp, 0, NameData, 1, NameData.Length - 1);
                    }
                    else
                    {
                        Array.Copy(Temp, 0, NameData, 1, Temp.Length);
                    }
                    NameData[0] = 0x81;
                    break;
                case 4:
                    Encode = new GAppEncoding.EncodeMethod.GsmNameScheme82Encoding();
                    Temp = Encode.GetEncode(NameString);
                    if (Temp.Length > NameData.Length - 1)
                    {
                        Array.Copy(Temp, 0, NameData, 1, NameData.Length - 1);
                    }
                    else
                    {
                        Array.Copy(Temp, 0, NameData, 1, Temp.Length);
                    }
                    NameData[0] = 0x82;
                    break;
            }
            return NameData;
        }

        private void FindGsmNameEncodeType(string NameString)
        {
            // The 0x80 encoder supplies big-endian UTF-16 bytes, so each character can be checked
            // as an upper byte and a low byte.
            GAppEncoding.EncodeMethod.GsmNameScheme80Encoding InitdEncode = new GAppEncoding.EncodeMethod.GsmNameScheme80Encoding();
            byte[] ScratchPad=InitdEncode.GetEncode(NameString);
            bool IsAsciiType = true;
            bool Is80Type = false;
            BigByte = 0x00;
            for (int i = 0; i < ScratchPad.Length; i += 2)
            {

                // An upper byte of 0 with a low byte of 0x80 or more, such as U+00E9, rules out
                // plain ASCII but leaves BigByte untouched.
                if (ScratchPad[i] == 0)
                {
                    if (ScratchPad[i + 1] > 0x7F)
                    {
                        IsAsciiType = false;
                    }
                }
                else
                {
                    IsAsciiType = false;
                    if (ScratchPad[i] != BigByte)
                    {
                        if (BigByte == 0)
                        {
                            BigByte = ScratchPad[i];
                        }
                        else
                        {

                            // A second distinct nonzero upper byte means no single base can cover
                            // the name, so the 0x80 scheme is needed; mixing U+0491 and U+4E2D
                            // lands here.
                            Is80Type = true;
                        }
                    }
                }

            }
            if (IsAsciiType)
            {
                EncodeType = 0x01;
                return;
            }
            else if (Is80Type)
            {
                EncodeType = 0x02;
            }
            else if (BigByte > 0x7F)
            {
                // Upper bytes above 0x7F do not fit the one-byte base, so the 0x82 scheme is
                // chosen, as for U+8C95 with BigByte 0x8C.
                EncodeType = 0x04;
            }
            else
            {
                // One shared upper byte of 0x7F or less takes the 0x81 scheme, as for U+0491 and
                // U+0495 with BigByte 0x04.
                EncodeType = 0x03;
            }
            // Falls back to 0x80 when a non-ASCII character's low byte is 0x7F or less, or when a
            // character from 0x80 to 0xFF has no upper byte for the 0x81 and 0x82 schemes.
            for (int i = 1; i < ScratchPad.Length; i += 2)
            {
                // "é" (U+00E9) first gets type 3, then this check sees low byte 0xE9 with upper
                // byte 0 and moves it to 0x80; "А" (U+0410) has low byte 0x10 and moves too. As a
                // result, the 0x81 and 0x82 schemes only receive names for which their encoders do
                // not return null.
                if (((ScratchPad[i] <= 0x7F) && (ScratchPad[i - 1] > 0)) || ((ScratchPad[i] > 0x7F) && (ScratchPad[i - 1] == 0)))
                {
                    EncodeType = 0x02;
                }
            }

        }

        /// <summary>
        /// Fixed record size in bytes, used both for the 0xFF padding and for the cut in
        /// GsmNameEncode.
        /// </summary>
        private int NameLength=50;
    }
}

/*
 * Checks name and phone number text against a byte limit. The result is 0 when valid, 1 for a
 * length error and 2 for a character set error. On a length error, the allowed length is stored in
 * the static strLen. strLen is not reset on success, so it only has meaning right after a result
 * of 1.
 */
using System.Windows.Forms;

namespace GAppUICTRL
{
    class RecordDataVerify_GsmAdn
    {
        // 如果是UNICODE字碼和ASCII字碼混雜則返回FALSE
        public static int strLen = 0;
        /// <summary>
        /// Returns true for null, empty or all chars at or below 0x7F, and stops at the first char
        /// above.
        /// </summary>
        public static bool IsAsciiString(string Str)
        {
            bool state = true;
            char[] charArray = null;

            if (Str != null)
            {
                charArray = Str.ToCharArray();
                foreach (char sChar in charArray)
                {
                    if (sChar > 0x7F)
                    {
                        state = false;
                        break;
                    }
                }
            }
            return state;
        }
        /// <summary>
        /// ASCII names may use MaxByteCount chars, while a name with any non-ASCII char may use
        /// (MaxByteCount - 1) / 2. With MaxByteCount 14, 14 ASCII chars pass, and a mixed name
        /// passes only up to 6 chars. Null returns 1, and empty returns 0.
        /// </summary>
        public static int VerifyNameColumnData(string NameStr, int MaxByteCount)
        {
            // data error type ; 
            // 0 -> valid
            // 1 -> string lenth error
            // 2 -> character set error
            // 3 -> phone number error
            int stageIndex = 0;
            bool state = true;
            bool isStrIsAsciiString = true;

            int length = 0;
            if (NameStr == null)
            {
                state = false;
            }
            if (state)
            {
                length = NameStr.Length;
                if (length > 0)
                {
                    isStrIsAsciiString = IsAsciiString(NameStr);
                    if (isStrIsAsciiString)
                    {
                        if (length > MaxByteCount)
                        {
                            state = false;
                            strLen = MaxByteCount;
                        }
                    }
                    else
                    {
                        if (NameStr.Length > ((MaxByteCount - 1) / 2))
                        {
                            strLen = (MaxByteCount - 1) / 2;
                            state = false;
                        }
                    }
                }
            }

            if (!state)
            {
                stageIndex = 1;
            }
            return stageIndex;
        }
        public static int VerifyPhoneNumberColumnData(string PhoneNumberStr, int MaxByteCount)
        {
            // data error type ; 
            // 0 -> valid
            // 1 -> string lenth error
            // 2 -> character set error
            // 3 -> phone number error
            int stageIndex = 0;
            // Two digits are allowed per byte, so MaxByteCount 10 allows 20 characters, with a
            // leading '+' counted.
            int maxLength = MaxByteCount * 2;
            // 長度
            if (PhoneNumberStr == null)
            {
                PhoneNumberStr = "";
            }
            if (PhoneNumberStr.Length <= maxLength)
            {
                // MaskedTextBox

                string mask = "";
                // A mask of maxLength '0' positions accepts only digits, so a difference between
                // the box text and the input means a character was rejected.
                for (int i = 0; i < maxLength; i++)
                {
                    mask = mask + "0";
                }
                MaskedTextBox PhoneNumberText = new MaskedTextBox();
                PhoneNumberText.Mask = mask;
                PhoneNumberText.Text = PhoneNumberStr;
                if (PhoneNumberText.Text != PhoneNumberStr)
                {
                    // A leading '+' is dropped and the rest is tested again, so "+123" passes
                    // while "12+3" returns 2.
                    if (PhoneNumberStr[0] == '+')
                    {
                        PhoneNumberStr = PhoneNumberStr.Substring(1, PhoneNumberStr.Length - 1);
                        PhoneNumberText.Text = PhoneNumberStr;
                    }
                }
                if (PhoneNumberText.Text != PhoneNumberStr)
                {
                    stageIndex = 2;
                }
                PhoneNumberText.Dispose();

                // Non-ASCII characters also give 2; this check runs on the string after any '+'
                // has been removed.
                if (!IsAsciiString(PhoneNumberStr))
                {
                    stageIndex = 2;
                }
            }
            else
            {
                stageIndex = 1;
                strLen = maxLength;
            }

            return stageIndex;
        }



    }
}

/*
 * Converts between strings and big-endian UTF-16 bytes without a byte order mark, the body of a
 * 0x80 name once its tag is removed.
 */
using System.Text;

namespace GAppEncoding.EncodeMethod
{
    class GsmNameScheme80Encoding:IGsmEncoding
    {

        public GsmNameScheme80Encoding()
        {
        }

        public string GetDecode(byte[] bData)
        {
            Encoding ed = Encoding.BigEndianUnicode;
            return new string(ed.GetChars(bData));
        }

        public byte[] GetEncode(string StrEncode)
        {
            Encoding ed = Encoding.BigEndianUnicode;
            return ed.GetBytes(StrEncode);
        }
    }
}

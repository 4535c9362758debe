/*
 * Converts between strings and big-endian UTF-16 bytes with no byte order mark, two bytes per
 * UCS-2 character; GetDecode and GetEncode delegate directly to Encoding.BigEndianUnicode.
 */
using System.Text;

namespace GAppEncoding.EncodeMethod
{
	class UnicoeEncodeing:IGsmEncoding
	{
        public UnicoeEncodeing()
        {
        }

        public string GetDecode(byte[] bData)
        {
            Encoding ed = Encoding.BigEndianUnicode;
            return new string(ed.GetChars(bData));
        }

        public byte[] GetEncode(string bEncodeData)
        {
            Encoding ed = Encoding.BigEndianUnicode;
            return ed.GetBytes(bEncodeData);
        }

        public byte[] ByteUnicodeDecode(byte[] bUnicode)
        { 
            return null;
        }

        public byte[] ByteUnicodeEncode(byte[] bData)
        {
            return null;
        }
	}
}

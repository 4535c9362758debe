/*
 * Converts between strings and single-byte ASCII; Encoding.ASCII turns characters above 0x7F into
 * '?' when encoding, and bytes above 0x7F into '?' when decoding.
 */
using System.Text;

namespace GAppEncoding.EncodeMethod
{
	class ASCIIEncodeing:IGsmEncoding
	{
        public ASCIIEncodeing()
        {
            
        }

        public string GetDecode(byte[] bData)
        {
            Encoding ed = Encoding.ASCII;
            return new string(ed.GetChars(bData));
        }

        public byte[] GetEncode(string bEncodeData)
        {
            Encoding ed = Encoding.ASCII;
            return ed.GetBytes(bEncodeData);
        }
	}
}

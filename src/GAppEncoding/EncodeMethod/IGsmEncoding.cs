/*
 * Contract that encodes strings to bytes and decodes bytes back.
 */
namespace GAppEncoding.EncodeMethod
{
    interface IGsmEncoding
    {
        byte[] GetEncode(string strEncodeData);
        string GetDecode(byte[] bDecodeData);
    }
}

/*
 * Contract that maps one record component between bytes and an object.
 */
namespace GAppEncoding.GsmDataComponentEncoding
{
    interface ICardRecordDataComponentEncoding
    {
        object DataComponentDecode(byte[] bCData);
        byte[] DataComponentEncode(object Info_Obj);
    }
}

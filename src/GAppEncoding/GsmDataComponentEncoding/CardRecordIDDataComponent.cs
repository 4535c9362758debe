/*
 * Stores a record ID as a four-byte little-endian integer and reads it back, so 0x01020304 becomes
 * {0x04, 0x03, 0x02, 0x01}.
 */
namespace GAppEncoding.GsmDataComponentEncoding
{
    class CardRecordIDDataComponent:ICardRecordDataComponentEncoding
    {
        #region ICardRecordDataComponentEncoding 成员
        public byte[] DataComponentEncode(object Info_Obj)
        {
            // Info_Obj must be a boxed int, because the unboxing cast throws otherwise; null gives
            // four zero bytes.
            int num = Info_Obj != null ? (int)Info_Obj : 0;
            byte[] bIDs = new byte[4];
            if (Info_Obj != null)
            {
                bIDs[0] = (byte)(num & 0xff);
                bIDs[1] = (byte)((num >> 8) & 0xff);
                bIDs[2] = (byte)((num >> 16) & 0xff);
                bIDs[3] = (byte)((num >> 24) & 0xff);
            }        
            return bIDs;
       }


        public object DataComponentDecode(byte[] bCData)
        {
            if (bCData != null)
            {
                // Rebuilds the value lowest byte first, so the array needs at least four bytes.
                return bCData[0] + (bCData[1] << 8) + (bCData[2] << 16) + (bCData[3] << 24);
            }           
            return 0;
        }

        #endregion
    }
}

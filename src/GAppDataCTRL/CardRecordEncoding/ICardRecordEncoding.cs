/*
 * Contract for one card record format: it turns binary record data into per-field info data and
 * back at a given record length, recognizes empty records, and describes its fields by count, name
 * and read-only flag.
 */
using GAppDataCTRL.CardRecordDataProxy;

namespace GAppDataCTRL.CardRecordEncoding
{
    /// <summary>
    /// Interface ICardRecordEncoding
    /// </summary>
    interface ICardRecordEncoding
    {
        PhoneCardRecordInfoData ParseRecord(PhoneCardRecordBinaryData RecordBinaryData);
        void CombinationRecord(PhoneCardRecordInfoData CardRecord, PhoneCardRecordBinaryData RecordBinaryData, int RecordLength);
        bool CardRecordIsEmptyData(PhoneCardRecordBinaryData RecordBinaryData);

        int DataComponentCount
        {
            get;
        }

        string[] DataCompoentsName
        {
            get;
        }
        bool[] DataComponentReadOnlyProperty
        {
            get;
        }
    }
}

using System;

namespace GAppDataCTRL.CardRecordDataProxy
{
    /// <summary>
    /// PhoneCardProxyIoActiveProgess
    /// Reports the progress of a card read or write.
    /// </summary>
    internal delegate void PhoneCardProxyIoActiveProgess(int maxValue, int minValue, int currentValue);

    /// <summary>
    /// PhoneCardRecordBinaryDataState
    /// This enumeration use to record data card initial state, modified state.
    /// </summary>
    [Flags]
    enum PhoneCardRecordBinaryDataState : int 
    {
        /// <summary>
        /// Flag values that may be combined; 0x08 is left unused.
        /// </summary>
        Normal    = 0x00,
        Modifed   = 0x01,
        WriteBack = 0x02,
        NonData   = 0x04,
        DataError = 0x10
    }
}

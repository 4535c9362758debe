/*
 * Holds one static flag, readable and writable anywhere, that records whether the card reset
 * succeeded.
 */
namespace GAppIOCTRL.GSMIO
{
    class GsmIOStatus
    {
        static bool IOStatus_GsmCardResetSuccess;

        public static bool GsmCardResetSuccess { get { return IOStatus_GsmCardResetSuccess; } set { IOStatus_GsmCardResetSuccess = value; } }

    }
}

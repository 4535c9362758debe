namespace GAppIOCTRL.GsmUsbIoDriver
{
    /// <summary>
    /// These values are written into the log by GAppIOLogFile_USB.USBScsiPriveateCMD, so a new
    /// number also needs a case there.
    /// </summary>
    class GsmPrivateScsiCMDNo
    {
        public static int SendData { get { return 0x01; } }
        public static int ReceiveData { get { return 0x02; } }
        public static int ReadRegisterSetAddress { get { return 0x03; } }         // 以 SubCmd 當成 0xb3
        public static int ReadRegisterGetValue { get { return 0x04; } }           // 以 SubCmd 當成 0xb4
        public static int WriteRegister { get { return 0x05; } }           // 以 SubCmd 當成 0xb5
        public static int GsmCardResetOperation { get { return 0x07; } }           // 以 SubCmd 當成 0xb7 
        public static int GsmPOTrigget { get { return 0x08; } } // FT230X , GPIO 部份觸發 

    }
}

using System;

namespace GAppSys
{
    /// <summary>
    /// Process-wide settings shared by every caller. The first three can be changed at run time;
    /// the rest always return a fixed value.
    /// </summary>
    class GAppParamater
    {
        /// <summary>
        /// Milliseconds. The USB driver classes use their own local 4500 rather than reading this
        /// value.
        /// </summary>
        private static int timeout = 4500;
        private static int ioGapTime = 16;
        private static int ioSendByteGapTime = 20;

        public static int DefaultTimeOut
        {
            get { return GAppParamater.timeout; }
            set { GAppParamater.timeout = value; }
        }
        public static int DefaultIOGapTime
        {
            get { return GAppParamater.ioGapTime; }
            set { GAppParamater.ioGapTime = value; }
        }
        public static int DefaultIOSendByteGapTime
        {
            get { return GAppParamater.ioSendByteGapTime; }
            set { GAppParamater.ioSendByteGapTime = value; }
        }

        /// <summary>
        /// These fixed values have no setter, so changing one means changing the code.
        /// </summary>
        public static int DefaultByteGapTime { get { return 32; } }

        public static int Default80515Port0 { get { return 0xf5; } }

        public static int DefaultPTSCmdStartIndex { get { return 0; } }

        public static int DefaultGuardTime { get { return 1; } }
        /// <summary>
        /// Gsm Reader PC Protocol 應用程式的發錯時間 以 ms 為單位
        /// </summary>
        public static int DefaultErrorTime { get { return 2; } }
        /// <summary>
        /// Gsm Reader PC Protocol 應用程式的卡內時脈頻率 以 個 "Sim Clocks" 為單位
        /// </summary>
        public static int DefaultCardClock { get { return 10; } }
        /// <summary>
        /// Gsm Reader PC Protocol 應用程式的 一個 ETU 常數 (代表一個 Sim Card Single Block of data in 8 bits 的傳輸週期)
        /// 計算時間公式為 : 一個 100000000 / Sim Clock frenquency * ETU
        /// 單位為 ns 系統提供之轉換副函式為 GAppIOMsgSend.SimClockToTime( value );
        /// </summary>
        public static int DefaultETU { get { return 372; } }

        /// <summary>
        /// Milliseconds, so this is 60 seconds.
        /// </summary>
        public static int DefaultAtrTime { get { return 60000; } }  // in ms

        // 2015 0205 , 對應韌體的設定參數值
        public static int DefaultMessageNumberAssignMethod { get { return 4; } }

    }
    class GAppGsmCardParamater
    {
        /// <summary>
        /// ATR 的最大可接受長度 單位為 Byte Number
        /// </summary>
        public static int GsmCardATRMaxLength { get { return 32; } }
        /// <summary>
        /// 代表著 EF-ADN File 含有無須儲存之備註數據長度 單位為 Byte Number
        /// </summary>
        public static int GsmCardADNSSCByteNumber { get { return 14; } }
        /// <summary>
        /// 代表著 EF-ADN File Phone 號碼的最大長度 單位為 Digital Number
        /// </summary>
        public static int GsmCardADNPhoneNumberDigitalNumber { get { return 20; } }

    }
    /// <summary>
    /// Each code is a distinct single bit, so codes can be OR-ed together and tested with a mask.
    /// </summary>
    class GAppReturnStatusNum
    {
        /// <summary>
        /// 代表有發生 存取時間到或一般的存取錯誤 在 Gsm Reader PC Protocol 這方面
        /// </summary>
        public static int GsmReadError { get { return 0x0001; } }
        /// <summary>
        /// 有發生無法傳送資料 到 Gsm Reader PC Protocol 這方面
        /// </summary>
        public static int GsmWriteError { get { return 0x0002; } }
        /// <summary>
        /// 若發生當由 GAppIOMsgSend Class 送出時發現 Data Buffer 長度不合一般的正常格式錯誤
        /// 則會有此 Retur Num 發生
        /// </summary>
        public static int GsmDataLengthError { get { return 0x0010; } }
        /// <summary>
        /// 若要送出的 Data 其 Buffer Content Format 不符合一般的正常格式錯誤
        /// 則會有此 Retur Num 發生
        /// </summary>
        public static int IndexError { get { return 0x0020; } }
        /// <summary>
        /// 若有發生欲讀取 EF File 其 Data Content 若 Data Byte 皆為 0xff 則會有此 Return Num 發生
        /// </summary>
        public static int DataIsNULL { get { return 0x0040; } }
        /// <summary>
        /// 當自 Gsm Card 讀取 EFs File Name 發生不符合 SIM Card EF File Format 規定時
        /// 則會有此 Return Num 發生
        /// </summary>
        public static int GsmFileOpenError { get { return 0x0080; } }
        /// <summary>
        /// 當自暫存器內執行 Gsm Card File 的數據轉換到 File Class Format 發生不正常情形時
        /// 則會有此 Return Num 發生
        /// </summary>
        public static int GAppFileOpenError { get { return 0x0100; } }
        /// <summary>
        /// 當要開啟 GSM 電話卡時 若發現電話卡尚未插入時
        /// 則會發生此 Return Number
        /// </summary>
        public static int GsmCardNotInsert { get { return 0x4000; } }
        /// <summary>
        /// 當由 Gsm Reader PC Protocol 與 Gsm Card Reset 失敗 則會發生 此 Return Num
        /// </summary>
        public static int GsmCardNotReady { get { return 0x8000; } }
    }
    class ByteArrayTool
    {
        /// <summary>
        /// 將 Byte Array 轉成　string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ToHexString(byte[] data)
        {
            // Null or empty input returns "". Otherwise bytes are upper-case and space-separated,
            // so { 0x0A, 0xFF } gives "0A FF".
            string r = "";
            if (data != null)
            {
                int length = data.Length;
                if (length > 0)
                {
                    r += string.Format("{0:X2}", data[0]);
                }

                for (int key = 1; key < length; key++)
                {
                    r += string.Format(" {0:X2}", data[key]);
                }
            }

            return r;
        }

        /// <summary>
        /// 將 string 形式化為 byte[]
        /// 輸入　"00-01-02-03-04"  輸出　{ 0x00, 0x01, 0x02, 0x03, 0x04 }
        /// </summary>
        /// <param name="hexstr"></param>
        /// <returns></returns>
        public static byte[] ToByteArray(string hexstr)
        {
            // A null string throws here with NullReferenceException, not the format exception
            // below.
            int length = hexstr.Length;
            bool isOk = false;
            byte[] r = null;

            // 先作驗證
            if ((((length % 3) == 2) && (hexstr[0] != ' ')))
            {
                isOk = true;
                for (int key = 0; key < length; key++)
                {
                    // Only the separator positions are checked here; the digit pairs are checked
                    // by byte.Parse below.
                    if (((key % 3) == 2) && (hexstr[key] != '-'))
                    {
                        isOk = false;
                    }
                }

                // 如果有驗證成功的話
                if (isOk)
                {
                    string[] temp = hexstr.Split('-');
                    r = new byte[temp.Length];
                    for (int key = 0; key < temp.Length; key++)
                    {
                        try
                        {
                            r[key] = byte.Parse(temp[key],
                                System.Globalization.NumberStyles.AllowHexSpecifier);
                        }
                        catch
                        {
                            isOk = false;
                        }
                    }
                }
            }

            // This method never returns null. Any format failure throws instead.
            if (!isOk)
            {
                r = null;
                throw new Exception("BYTES CLASS Exception Error Information : HexStringFormatError!!");
            }

            return r;
        }
        /// <summary>
        /// 取得一個 BYTE ARRAY 的部份資料
        /// </summary>
        /// <param name="data"></param>
        /// <param name="start_index"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static byte[] GetRang(byte[] data, int start_index, int len)
        {
            int getlen = 0;
            byte[] r = null;

            if (data != null)
            {
                // When start_index + len exceeds the array, it returns the data.Length - start_index
                // bytes left. With length 10, start 4 and len 8, that is 6 bytes. A negative count
                // makes Array.Copy throw.
                if ((start_index + len) <= data.Length) { getlen = len; } else { getlen = (data.Length - start_index); }
                r = new byte[getlen];
                Array.Copy(data, start_index, r, 0, getlen);
            }

            return r;
        }
        /// <summary>
        /// 連結 兩個 Byte[ ]
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <returns></returns>
        public static byte[] Link(byte[] data1, byte[] data2)
        {
            byte[] r = null;

            // The result is always a new array, even when only one input is given. It is null only
            // when both inputs are null.
            if ((data1 == null) && (data2 != null))
            {
                r = new byte[data2.Length];
                Array.Copy(data2, r, data2.Length);
            }
            if ((data1 != null) && (data2 == null))
            {
                r = new byte[data1.Length];
                Array.Copy(data1, r, data1.Length);
            }
            if ((data1 != null) && (data2 != null))
            {
                r = new byte[data1.Length + data2.Length];
                Array.Copy(data1, r, data1.Length);
                Array.Copy(data2, 0, r, data1.Length, data2.Length);
            }

            return r;
        }
    }

}

/*
 * Collects identification data from the inserted card into static fields, which callers read after
 * GetCardInformation has run. That method runs each private getter in a fixed order and ignores
 * their results. Each getter opens its directory and elementary files by ID through GsmDFInfo and
 * GsmEFInfo, reads through GAppIOCTRL.GAppOperation.ApduCMD, decodes the bytes and overwrites its
 * own field, falling back to an empty or default value when a step fails. CheckCardPINCode and
 * PINCodeInputTime are separate queries on directory 0x7F10 that leave the fields alone.
 */
using System;

namespace GAppDataCTRL.IndentifyCardInformation
{
    internal class CardInformationManage
    {
        /// <summary>
        /// These results are static and shared, so each GetCardInformation call replaces the values
        /// left by the previous one.
        /// </summary>
        public static int CardType = 0;
        public static string CardTypeName = "";
        public static string SMSServiceCentreAddress = "";
        public static int CardIoBusSpeed = 0;
        public static string CardICCID = "";
        public static string CardServiceProviderName = "";


        public static void GetCardInformation()
        { 
            GetCardTypeInfo();      //获取卡类型信息
            GetSMSServiceCentreAddress();

            GetIoBusSpeed();
            GetCardID();
            GetServiceProviderName();

        }




        private static void GetCardTypeInfo()
        {
            GAppIOCTRL.GAppOperation.CardCategoryInfomation.GetCardCategory();
            CardType = GAppIOCTRL.GAppOperation.CardCategoryInfomation.CardCategory;

            // Only categories 1 and 2 get a name; any other value leaves CardTypeName empty.
            CardTypeName = "";
            if (CardType == 1)
            {
                CardTypeName = "GSM SIM Card";
            }

            if (CardType == 2)
            {
                CardTypeName = "CDMA R-UIM Card";
            }
        }

        public static bool CheckCardPINCode()
        {
            int e = 0;
            bool b = false;
            GAppDataCTRL.PhoneCardFileManage.GsmDFInfo t3F00 = new GAppDataCTRL.PhoneCardFileManage.GsmDFInfo(0x3F00);
            GAppDataCTRL.PhoneCardFileManage.GsmDFInfo t7F10 = new GAppDataCTRL.PhoneCardFileManage.GsmDFInfo(0x7F10);
            // Each step runs only while e is 0, so the first nonzero open result skips the rest;
            // 3F00 is opened before 7F10.
            if (e == 0) 
            { e = t3F00.GsmDFOpen(); }
            if (e == 0)
            { e = t7F10.GsmDFOpen(); }

            if (e == 0)
            { b = true; }

            if (b)
            {
                int fileCharacteristics = t7F10.FileCharacteristics;
                // Returns true only when both opens succeed and bit 0x80 of 7F10's file
                // characteristics is clear; a failed open gives false.
                if ((fileCharacteristics & 0x80) == 0x80)
                {
                    b = false;
                }
                else
                {
                    b = true;
                }
            }


            return b;
        }
        public static int PINCodeInputTime()
        {
            // 3 is returned when either open fails.
            int t = 3;
            int e = 0;
            bool b = false;
            GAppDataCTRL.PhoneCardFileManage.GsmDFInfo t3F00 = new GAppDataCTRL.PhoneCardFileManage.GsmDFInfo(0x3F00);
            GAppDataCTRL.PhoneCardFileManage.GsmDFInfo t7F10 = new GAppDataCTRL.PhoneCardFileManage.GsmDFInfo(0x7F10);
            if (e == 0)
            { e = t3F00.GsmDFOpen(); }
            if (e == 0)
            { e = t7F10.GsmDFOpen(); }

            if (e == 0)
            { b = true; }

            if (b)
            {
                int chvStatus = t7F10.CHV1Status;
                // Only the low four bits of CHV1Status are kept; for example, 0x83 gives 3.
                t = chvStatus & 0x0F;
            }


            return t;
        }


        /// 获取业务中心地址
        private static bool GetSMSServiceCentreAddress()
        {
            int e = 0;
            bool b = false;
            byte[] s = null;
            GAppDataCTRL.PhoneCardFileManage.GsmDFInfo t7F10 = new GAppDataCTRL.PhoneCardFileManage.GsmDFInfo(0x7F10);
            GAppDataCTRL.PhoneCardFileManage.GsmEFInfo t6F42 = new GAppDataCTRL.PhoneCardFileManage.GsmEFInfo(0x6F42);

            if (e == 0)
            { e = t7F10.GsmDFOpen(); }
            if (e == 0)
            { e = t6F42.GsmEFOpen(); }
            

            if (e == 0)
            {
                GAppDataCTRL.PhoneCardFileManage.GsmEFRecordStream streamT6F42 = new GAppDataCTRL.PhoneCardFileManage.GsmEFRecordStream(t6F42);
                b = true;
            }

            
            /// 读入数据
            
            if (b)
            {
                byte[] rdata = null;
                // Reads record 1 of 6F42 at that file's record length.
                b = GAppIOCTRL.GAppOperation.ApduCMD.RecordRead(1, t6F42.FileRecordLength, ref rdata);
                if (b)
                {
                    // The byte 15 positions from the end is used as a length field, and 0xFF there
                    // is treated as no stored address.
                    if (rdata[rdata.Length - 15] != 0xFF)
                    {

                        GAppEncoding.EncodeMethod.BCDEncoding bCDEncoding = new GAppEncoding.EncodeMethod.BCDEncoding();

                        // Example with a 40-byte record: the length byte is at index 25, and if it
                        // holds 7, the six bytes at indexes 27 to 32 are BCD-decoded. Copying
                        // starts two bytes after the length byte and takes one byte fewer than its
                        // value.
                        int len = rdata[rdata.Length - 15] - 1;
                        s = new byte[len];
                        Array.Copy(rdata, rdata.Length - 15 + 2, s, 0, len);
                        SMSServiceCentreAddress = bCDEncoding.GetDecode(s);


                        System.Windows.Forms.MaskedTextBox bCDT = new System.Windows.Forms.MaskedTextBox();
                        // The decoded address is kept only if assigning it to a masked box of
                        // twenty digit positions leaves the box's Text unchanged; otherwise it is
                        // cleared.
                        bCDT.Mask = "00000000000000000000";
                        bCDT.Text = SMSServiceCentreAddress;
                        if (bCDT.Text != SMSServiceCentreAddress)
                        {
                            SMSServiceCentreAddress = "";
                        }
                        bCDT.Dispose();
                    }
                    else
                    {
                        SMSServiceCentreAddress = "";
                    }
                }
            }

            // Any failed open or read leaves the address empty.
            if (!b)
            {
                SMSServiceCentreAddress = "";
            }
            return b;
        }



        private static bool GetIoBusSpeed()
        {
            try
            {
                // Integer arithmetic, multiplied before dividing so the clock is not truncated. A
                // zero clock or ETU throws and the catch sets 0.
                CardIoBusSpeed = 30 * 1000000 / GAppSys.GAppParamater.DefaultCardClock;
                CardIoBusSpeed = CardIoBusSpeed / GAppIOCTRL.GAppOperation.PTSCmd.CardETU;
                // Example with a clock value of 8 and an ETU of 372: 30000000 / 8 = 3750000, then
                // / 372 = 10080, then 0.886 × 10080 × 8 = 71447.04, truncated to 71447.
                CardIoBusSpeed = (int)((0.886) * CardIoBusSpeed * 8);
                return true;
            }
            catch
            {
                CardIoBusSpeed = 0;
                return false;
            }
        }


        private static bool GetCardID()
        {
            int e = 0;
            bool b = false;
            GAppDataCTRL.PhoneCardFileManage.GsmDFInfo t3F00 = new GAppDataCTRL.PhoneCardFileManage.GsmDFInfo(0x3F00);
            GAppDataCTRL.PhoneCardFileManage.GsmEFInfo t2FE2 = new GAppDataCTRL.PhoneCardFileManage.GsmEFInfo(0x2FE2);
            if(e==0)
            { e = t3F00.GsmDFOpen();}
            if (e == 0)
            { e = t2FE2.GsmEFOpen(); }
            
            // Twenty zero digits are set before reading, so a failed open or read leaves that
            // value while the method returns false.
            CardICCID = "00000000000000000000";
            if (e == 0)
            {
                byte[] rData = null;
                // The whole file, FileSize bytes from offset 0, is read and BCD-decoded into
                // CardICCID.
                b = GAppIOCTRL.GAppOperation.ApduCMD.BinaryRead(0x00, t2FE2.FileSize, ref rData);
                if (b)
                {
                    GAppEncoding.EncodeMethod.BCDEncoding bcdT = new GAppEncoding.EncodeMethod.BCDEncoding();
                    CardICCID = bcdT.GetDecode(rData);
                }
            }
            return b;

        }

        private static bool GetServiceProviderName()
        {
            int e = 0;
            bool b = false;
            GAppDataCTRL.PhoneCardFileManage.GsmDFInfo t7F20 = new GAppDataCTRL.PhoneCardFileManage.GsmDFInfo(0x7F20);
            GAppDataCTRL.PhoneCardFileManage.GsmEFInfo t6F46 = new GAppDataCTRL.PhoneCardFileManage.GsmEFInfo(0x6F46);
            if (e == 0)
            { e = t7F20.GsmDFOpen(); }
            if (e == 0)
            { e = t6F46.GsmEFOpen(); }

            // Cleared first; it is filled only when the read succeeds and returns data, by
            // ASCII-decoding the whole of 6F46 read from offset 0.
            CardServiceProviderName = "";
            if (e == 0)
            {
                byte[] rData = null;
                b = GAppIOCTRL.GAppOperation.ApduCMD.BinaryRead(0x00, t6F46.FileSize, ref rData);
                if (b && rData != null)
                {
                    GAppEncoding.EncodeMethod.ASCIIEncodeing asciiT = new GAppEncoding.EncodeMethod.ASCIIEncodeing();
                    CardServiceProviderName = asciiT.GetDecode(rData);
                }
            }
            return b;

        }
    }
}

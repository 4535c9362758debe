/*
 * Holds the fixed table of reader registers, each with an ID, name, address and byte length.
 * Static lookups by ID or by name read, write or describe a register. Each lookup scans the whole
 * table with one static index shared by all methods, and each match builds a new
 * GSMDeviceRegisterIO for the device I/O. The first entry is a placeholder with ID -1, which the
 * RegID > -1 test keeps out of every match.
 */
using System;
using GAppIOCTRL.GSMIO;
using GAppIOCTRL.GsmUsbIoDriver;

namespace GAppIOCTRL.GsmDevice
{
    /// <summary>
    /// Gsm 卡機中暫存器列表(結構).
    /// </summary>
    internal struct sGDevReg
    {
        /// <summary>
        /// One table row: the ID used by index lookups, the name used by string lookups, the first
        /// address and the length in bytes.
        /// </summary>
        public int RegADDRESS;
        public int RegLength;
        public string RegName;
        public int RegID;
        public sGDevReg(int reg_id, string reg_name, int reg_address, int reg_length)
        {
            this.RegID = reg_id;
            this.RegName = reg_name;
            this.RegLength = reg_length;
            this.RegADDRESS = reg_address;
        }
    }

    /// <summary>
    /// Gsm 卡機中所有暫存器(類別).
    /// </summary>
    internal class GDevRegister
    {
        /// <summary>
        /// Loop index shared by every lookup method; each one resets it to 0 before scanning.
        /// </summary>
        private static int RegInfoIndex =0;

        /// <summary>
        /// After the placeholder, IDs run 0 to 18 in table order. Most registers are one or two
        /// bytes, the only sizes the UInt16 read and write handle; SDMMCCLK (0x80) and SDEDGECTRL
        /// (0xA0) are larger. SDMMCPowerControl and SDMMCVCC share address 0xF401.
        /// </summary>
        private static sGDevReg[] DevRegInfo = { new sGDevReg(-1,"NoName",0,0),
                                                 new sGDevReg(0,"CONTROL",0xF431,1),
                                                 new sGDevReg(1,"SATUS",0xF432,1),
                                                 new sGDevReg(2,"CardClk",0xF433,1),
                                                 new sGDevReg(3,"ETU",0xF434,2),
                                                 new sGDevReg(4,"GardTime",0xF436,1),
                                                 new sGDevReg(5,"ErrorTime",0xF437,1),
                                                 new sGDevReg(6,"TimeOut",0xF438,2),
                                                 new sGDevReg(7,"ATRTime",0xF43A,2),
                                                 new sGDevReg(8,"GapTime",0xF43E,1),
                                                 new sGDevReg(9,"CardDetect",0xF43F,1),
                                                 new sGDevReg(10,"IOGapTIME",0xF440,2),
                                                 new sGDevReg(11,"IOSendByteGapTIME",0xF442,1),

                                                 new sGDevReg(12,"80515Port0",0xF443,1),
                                                 new sGDevReg(13,"MegaSIM_MMC",0xF310,1),

                                                 new sGDevReg(14,"SDMMCCLK",0xF404,0x80),
                                                 new sGDevReg(15,"SDMMCPowerControl",0xF401,1),
                                                 new sGDevReg(16,"SDEDGECTRL",0xF420,0xa0),
                                                 new sGDevReg(17,"SDCMDCTRL",0xF403,1),
                                                 new sGDevReg(18,"SDMMCVCC",0xF401,1)
                                               };

        public static int DevRegCount
        {
            get
            {
                // Counts the placeholder too, so it is 20 while valid IDs stop at 18.
                return DevRegInfo.Length;
            }
        }

        /// <summary>
        /// 讀取 GSM 裝置內部指定暫存器數值.
        /// </summary>
        /// <param name="index">Gsm 卡機中暫存器代號</param>
        /// <param name="RegValue">Device Register value.</param>
        /// <returns></returns>
        public static bool Read(int index, ref UInt16 RegValue)
        {
            bool rFunSTS = false;
            RegValue = 0;
            RegInfoIndex = 0;

            // The scan does not stop at a match, so the last matching entry decides the result. An
            // unknown or negative index leaves false and a value of 0.
            while (RegInfoIndex < DevRegInfo.Length)
            {
                if ((DevRegInfo[RegInfoIndex].RegID == index) && (DevRegInfo[RegInfoIndex].RegID > -1))
                {
                    GSMDeviceRegisterIO GsmDeviceReg = new GSMDeviceRegisterIO(DevRegInfo[RegInfoIndex].RegADDRESS, DevRegInfo[RegInfoIndex].RegLength);
                    rFunSTS = GsmDeviceReg.RegRead(ref RegValue);
                    
                }

                RegInfoIndex++;
            }

            return rFunSTS;
        }

        /// <summary>
        /// 讀取 GSM 裝置內部指定暫存器數值.
        /// </summary>
        /// <param name="reg_name">Gsm 卡機中暫存器名稱.請參考 GAppIOCTRL.GsmDevice.GDevRegister.DevRegInfo </param>
        /// <param name="RegValue">Device Register value.</param>
        /// <returns></returns>
        public static bool Read(string reg_name, ref UInt16 RegValue)
        {
            bool RFunSTS = false;
            RegValue = 0;
            RegInfoIndex = 0;

            while (RegInfoIndex < DevRegInfo.Length)
            {
                // Names must match exactly, case included, e.g. "SATUS" as spelled in the table.
                if ((DevRegInfo[RegInfoIndex].RegName == reg_name) && (DevRegInfo[RegInfoIndex].RegID > -1))
                {
                    GSMDeviceRegisterIO GsmDeviceReg = new GSMDeviceRegisterIO(DevRegInfo[RegInfoIndex].RegADDRESS, DevRegInfo[RegInfoIndex].RegLength);
                    RFunSTS = GsmDeviceReg.RegRead(ref RegValue);

                }

                RegInfoIndex++;
            }

            return RFunSTS;
        }

        /// <summary>
        /// 設定 GSM 裝置內部指定暫存器數值.
        /// </summary>
        /// <param name="index">Gsm 卡機中暫存器代號</param>
        /// <param name="RegValue">Device Register value.</param>
        /// <returns>Set GSM Device register value.</returns>
        public static bool Write(int index, UInt16 RegValue)
        {
            bool rFunSTS = false;
            RegInfoIndex = 0;

            while (RegInfoIndex < DevRegInfo.Length)
            {
                if ((DevRegInfo[RegInfoIndex].RegID == index) && (DevRegInfo[RegInfoIndex].RegID > -1))
                {
                    GSMDeviceRegisterIO GsmDeviceReg = new GSMDeviceRegisterIO(DevRegInfo[RegInfoIndex].RegADDRESS, DevRegInfo[RegInfoIndex].RegLength);
                    // Succeeds only for 1- or 2-byte registers; a 1-byte register keeps just the
                    // low byte of the value.
                    rFunSTS = GsmDeviceReg.RegWrite(RegValue);
                }

                RegInfoIndex++;
            }

            return rFunSTS;
        }

        /// <summary>
        /// 設定 GSM 裝置內部指定暫存器數值.
        /// </summary>
        /// <param name="reg_name">Gsm 卡機中暫存器名稱.請參考 GAppIOCTRL.GsmDevice.GDevRegister.DevRegInfo </param>
        /// <param name="RegValue">Device Register value.</param>
        /// <returns>Set GSM Device register value.</returns>
        public static bool Write(string reg_name, UInt16 RegValue)
        {
            bool RFunSTS = false;
            RegInfoIndex = 0;

            while (RegInfoIndex < DevRegInfo.Length)
            {
                if ((DevRegInfo[RegInfoIndex].RegName == reg_name) && (DevRegInfo[RegInfoIndex].RegID > -1))
                {
                    GSMDeviceRegisterIO GsmDeviceReg = new GSMDeviceRegisterIO(DevRegInfo[RegInfoIndex].RegADDRESS, DevRegInfo[RegInfoIndex].RegLength);
                    // Works like the ID write, but picks the register by name.
                    RFunSTS = GsmDeviceReg.RegWrite(RegValue);
                }

                RegInfoIndex++;
            }

            return RFunSTS;
        }


        /// <summary>
        /// 讀取 Device 暫存器訊息 (暫存器名稱,暫存器位置及暫存器長度).
        /// </summary>
        /// <param name="index">Register Id.</param>
        /// <param name="reg_name">Register name.</param>
        /// <param name="reg_address">Devuce Register address.</param>
        /// <param name="reg_length">Device Register length.</param>
        public static void GetRegInfo(int index, ref string reg_name, ref int reg_address, ref int reg_length)
        {
            // These defaults are returned when no entry has this ID, including the placeholder's
            // ID -1.
            reg_name = "NoName";
            reg_address = 0;
            reg_length = 0;

            RegInfoIndex = 0;

            while (RegInfoIndex < DevRegInfo.Length)
            {
                if ((DevRegInfo[RegInfoIndex].RegID == index) && (DevRegInfo[RegInfoIndex].RegID > -1))
                {
                    reg_name = DevRegInfo[RegInfoIndex].RegName;
                    reg_address = DevRegInfo[RegInfoIndex].RegADDRESS;
                    reg_length = DevRegInfo[RegInfoIndex].RegLength;
                }

                RegInfoIndex++;
            }

            return;
        }


    }
}

using System.Text;
using GAppIOCTRL.GsmApduCmd;
using GAppIOCTRL.GsmDevice;

namespace GAppIOCTRL.GAppOperation
{
    /// <summary>
    /// Builds GSM command APDUs and keeps the last two status bytes in ApduCmdStatus, which callers
    /// read after each call.
    /// </summary>
    internal class ApduCMD
    {
        /// <summary>
        /// Shared by all methods. Each call clears it to 00 00 first, so a call that never reaches
        /// the card leaves no status from an earlier command.
        /// </summary>
        public static byte[] ApduCmdStatus = new byte[2];
        /// <summary>
        /// Cleared when a read or write reports a security-status failure. Set again when a CHV
        /// command returns 90 00.
        /// </summary>
        public static bool IsCHVInitialized = true;

        public static bool GsmCardReady
        {
            get { return DeviceStatus.GsmCardReady; }
        }

        /// <summary>
        /// Succeeds only on status 0x9F, whose second byte becomes FileInfoLength for GetResponse.
        /// The status stays in ApduCmdStatus even when this returns false, and GetCardCategory
        /// relies on that.
        /// </summary>
        public static bool Select(ushort FileID, ref int FileInfoLength)
        {
            var bSelected = false;
            FileInfoLength = 0;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var apduCmd = new ApduBytesCmd();
                byte[] apdu = {0xa0, 0xa4, 0x00, 0x00, 0x02, 0x00, 0x00};
                // The high byte of FileID goes first; for example, 0x7F25 gives 0x7F, then 0x25.
                apdu[5] = (byte) (FileID >> 8 & 0xff);
                apdu[6] = (byte) (FileID & 0xff);

                bSelected = apduCmd.RunApduCmd(apdu);
                if (bSelected == true)
                {
                    // A missing status counts as failure, so FileInfoLength stays 0.
                    if (apduCmd.ResponseStatus != null)
                    {
                        ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                        ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    }
                    else
                    {
                        bSelected = false;
                    }

                    if ((ApduCmdStatus[0] == 0x9F) && (bSelected == true))
                    {
                        FileInfoLength = ApduCmdStatus[1];
                    }
                    else
                    {
                        bSelected = false;
                    }
                }
            }
            return bSelected;
        }

        /// <summary>
        /// FileInfoLength should be the value Select returned, and only its low byte is sent.
        /// bFileInfo is null unless the status is 90 00.
        /// </summary>
        public static bool GetResponse(int FileInfoLength, ref byte[] bFileInfo)
        {
            var bGetResponse = false;
            bFileInfo = null;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var apduCmd = new ApduBytesCmd();
                byte[] apdu = {0xa0, 0xc0, 0x00, 0x00, 0xff};
                //FileInfoLength is agor result of select command.
                apdu[4] = (byte) FileInfoLength;
                bGetResponse = apduCmd.RunApduCmd(apdu);
                if (bGetResponse == true)
                {
                    ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                    ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    if ((ApduCmdStatus[0] == 0x90) && (ApduCmdStatus[1] == 0x00))
                    {
                        bFileInfo = (byte[]) apduCmd.Data.Clone();
                    }
                    else
                    {
                        bGetResponse = false;
                    }
                }
            }
            return bGetResponse;
        }

        /// <summary>
        /// RecordData is left unchanged unless the status is 90 00. Only the low bytes of RecordID
        /// and RecordLength are sent.
        /// </summary>
        public static bool RecordRead(int RecordID, int RecordLength, ref byte[] RecordData)
        {
            var bRecordRead = false;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var apduCmd = new ApduBytesCmd();
                byte[] apdu = {0xa0, 0xb2, 0x00, 0x04, 0x00};
                apdu[2] = (byte) RecordID;
                apdu[4] = (byte) RecordLength;
                bRecordRead = apduCmd.RunApduCmd(apdu);
                if (bRecordRead == true)
                {
                    ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                    ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    // Checked before the success test, so the flag is cleared even though the read
                    // then fails.
                    if ((ApduCmdStatus[0] == 0x98) && (ApduCmdStatus[1] == 0x04))
                    {
                        //Security status not satified,CHV is invalide.
                        IsCHVInitialized = false;
                    }
                    if ((ApduCmdStatus[0] == 0x90) && (ApduCmdStatus[1] == 0x00))
                    {
                        RecordData = (byte[]) apduCmd.Data.Clone();
                    }
                    else
                    {
                        bRecordRead = false;
                    }
                }
                else
                {
                    //Security status not satified,CHV is invalide.
                    if ((apduCmd.Data != null) && (apduCmd.Data.Length == 2) && (apduCmd.Data[0] == 0x98) &&
                        (apduCmd.Data[1] == 0x04))
                        IsCHVInitialized = false;
                }
            }
            return bRecordRead;
        }

        /// <summary>
        /// The command is RecordLength + 5 bytes, and RecordData must hold at least RecordLength
        /// bytes. A null RecordData sends nothing and returns false.
        /// </summary>
        public static bool RecordWrite(int RecordID, int RecordLength, byte[] RecordData)
        {
            var bRecordWrite = false;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var dataLength = 5 + RecordLength;
                var apduCmd = new ApduBytesCmd();
                var apdu = new byte[dataLength];
                apdu[0] = 0xa0;
                apdu[1] = 0xdc;
                apdu[2] = (byte) RecordID;
                apdu[3] = 0x04;
                apdu[4] = (byte) RecordLength;
                if (RecordData != null)
                {
                    System.Array.Copy(RecordData, 0, apdu, 5, RecordLength);
                    bRecordWrite = apduCmd.RunApduCmd(apdu);
                }
                if (bRecordWrite == true)
                {
                    ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                    ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    if ((ApduCmdStatus[0] == 0x90) && (ApduCmdStatus[1] == 0x00))
                    {
                        bRecordWrite = true;
                    }
                    else
                    {
                        bRecordWrite = false;
                    }
                }
                else
                {
                    //Security status not satified,CHV is invalide.
                    if ((apduCmd.Data != null) && (apduCmd.Data.Length == 2) && (apduCmd.Data[0] == 0x98) &&
                        (apduCmd.Data[1] == 0x04))
                        IsCHVInitialized = false;
                }
            }
            return bRecordWrite;
        }

        public static bool BinaryRead(int offset, int length, ref byte[] BinaryData)
        {
            var bBinaryRead = false;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var apduCmd = new ApduBytesCmd();
                // offset is sent high byte in P1, low byte in P2; length as one byte.
                byte[] apdu = {0xa0, 0xb0, 0x00, 0x00, 0x00};
                apdu[2] = (byte) (offset >> 8);
                apdu[3] = (byte) offset;
                apdu[4] = (byte) length;
                bBinaryRead = apduCmd.RunApduCmd(apdu);
                if (bBinaryRead)
                {
                    ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                    ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    if ((ApduCmdStatus[0] == 0x98) && (ApduCmdStatus[1] == 0x04))
                    {
                        //Security status not satified,CHV is invalide.
                        IsCHVInitialized = false;
                    }
                    if ((ApduCmdStatus[0] == 0x90) && (ApduCmdStatus[1] == 0x00))
                    {
                        BinaryData = (byte[]) apduCmd.Data.Clone();
                    }
                    else
                    {
                        bBinaryRead = false;
                    }
                }
                // Runs whether or not the exchange succeeded.
                if ((apduCmd.Data != null) && (apduCmd.Data.Length == 2) && (apduCmd.Data[0] == 0x98) && (apduCmd.Data[1] == 0x04))
                    IsCHVInitialized = false;
            }
            return bBinaryRead;
        }

        /// <summary>
        /// Returns 0 whenever the exchange ran, even if the card rejected the PIN, so callers must
        /// check ApduCmdStatus for 90 00. A return of 0xff means no card or a failed exchange.
        /// </summary>
        public static int ChangeCHV(int CHVNo, string oldPinCodeStr, string newPinCodeStr)
        {
            var mEncode = Encoding.ASCII;
            var bChVChanged = false;
            var returnvalue = 0xff; //GSM_ERR_CMD_IO_ABORT;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var apduCmd = new ApduBytesCmd();
                byte[] apdu =
                    {
                        0xa0, 0x24, //Change CHV command head
                        0x00,
                        0x00, //CHV number
                        0x10, //16 bytes length
                        0xff, //fill old pincode
                        0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff,
                        0xff, //fill new pincode
                        0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff
                    };
                // Each PIN is ASCII, right-padded with 0xFF to 8 bytes; for example, "1234" gives
                // 31 32 33 34 FF FF FF FF. The old PIN goes at offset 5 and the new one at offset
                // 13.
                var oldPinCode = mEncode.GetBytes(oldPinCodeStr);
                var newPinCode = mEncode.GetBytes(newPinCodeStr);
                apdu[3] = (byte) CHVNo;
                System.Array.Copy(oldPinCode, 0, apdu, 5, oldPinCode.Length);
                System.Array.Copy(newPinCode, 0, apdu, 5 + 8, newPinCode.Length);
                bChVChanged = apduCmd.RunApduCmd(apdu);
                if (bChVChanged == true)
                {
                    ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                    ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    if ((ApduCmdStatus[0] == 0x90) && (ApduCmdStatus[1] == 0x00))
                    {
                        IsCHVInitialized = true;
                    }

                    returnvalue = 0;
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// The CHV number is fixed at 1. As in ChangeCHV, 0 only means the command was exchanged,
        /// and the card's answer is in ApduCmdStatus.
        /// </summary>
        public static int EnableCHV(string PinCodeStr)
        {
            var mEncode = Encoding.ASCII;
            var bCHVEnabled = false;
            var returnvalue = 0xff; //GSM_ERR_CMD_IO_ABORT;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var apduCmd = new ApduBytesCmd();
                byte[] apdu =
                    {
                        0xa0, 0x28, //Enable CHV command head
                        0x00,
                        0x01, //CHV number
                        0x08, //8 bytes length
                        0xff, //fill pincode
                        0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff
                    };
                var PinCode = mEncode.GetBytes(PinCodeStr);
                System.Array.Copy(PinCode, 0, apdu, 5, PinCode.Length);
                bCHVEnabled = apduCmd.RunApduCmd(apdu);
                if (bCHVEnabled == true)
                {
                    ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                    ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    if ((ApduCmdStatus[0] == 0x90) && (ApduCmdStatus[1] == 0x00))
                    {
                        IsCHVInitialized = true;
                    }
                    returnvalue = 0;
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// Same layout and return rule as EnableCHV. A 90 00 answer also marks the CHV as
        /// initialized.
        /// </summary>
        public static int DisableCHV(string PinCodeStr)
        {
            var mEncode = Encoding.ASCII;
            var bCHVDisabled = false;
            var returnvalue = 0xff; //GSM_ERR_CMD_IO_ABORT;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var apduCmd = new ApduBytesCmd();
                byte[] apdu =
                    {
                        0xa0, 0x26, //Disable CHV command head
                        0x00,
                        0x01, //CHV number
                        0x08, //8 bytes length
                        0xff, //fill pincode
                        0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff
                    };
                var PinCode = mEncode.GetBytes(PinCodeStr);
                System.Array.Copy(PinCode, 0, apdu, 5, PinCode.Length);
                bCHVDisabled = apduCmd.RunApduCmd(apdu);
                if (bCHVDisabled == true)
                {
                    ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                    ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    if ((ApduCmdStatus[0] == 0x90) && (ApduCmdStatus[1] == 0x00))
                    {
                        IsCHVInitialized = true;
                    }
                    returnvalue = 0;
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// CHVNo goes into the fourth APDU byte, and the PIN is padded as in ChangeCHV. A return of
        /// 0 only means the command was exchanged.
        /// </summary>
        public static int VerifyCHV(int CHVNo, string PinCodeStr)
        {
            var mEncode = Encoding.ASCII;
            var bCHVVerified = false;
            var returnvalue = 0xff; //GSM_ERR_CMD_IO_ABORT;
            ApduCmdStatus[0] = 0;
            ApduCmdStatus[1] = 0;
            if (GsmCardReady)
            {
                var apduCmd = new ApduBytesCmd();
                byte[] apdu =
                    {
                        0xa0, 0x20, //Verify CHV command head
                        0x00,
                        0x00, //CHV number
                        0x08, //8 bytes length
                        0xff, //fill pincode
                        0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff
                    };
                var PinCode = mEncode.GetBytes(PinCodeStr);
                apdu[3] = (byte) CHVNo;
                System.Array.Copy(PinCode, 0, apdu, 5, PinCode.Length);
                bCHVVerified = apduCmd.RunApduCmd(apdu);
                if (bCHVVerified)
                {
                    ApduCmdStatus[0] = apduCmd.ResponseStatus[0];
                    ApduCmdStatus[1] = apduCmd.ResponseStatus[1];
                    if ((ApduCmdStatus[0] == 0x90) && (ApduCmdStatus[1] == 0x00))
                    {
                        IsCHVInitialized = true;
                    }
                    returnvalue = 0;
                }
            }
            return returnvalue;
        }
    }
}

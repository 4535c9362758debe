using System;
using System.Windows.Forms;

namespace GAppUICTRL
{
    /// <summary>
    /// UI Table Control Message Entity
    /// </summary>
    internal enum UiTableCtrlMessageEnum : int
    {
        /// <summary>
        /// Non Message
        /// </summary>
        CtrlMessageNonoMessage = 0,

        /// <summary>
        /// Card Reset Operation Sucess
        /// </summary>
        CtrlMessageCardResetOperationSucess = 1,

        /// <summary>
        /// Card Reset Operation Fial
        /// </summary>
        CtrlMessageCardResetOperationFial = 2,

        /// <summary>
        /// Card Read Success
        /// </summary>
        CtrlMessageCardReadSuccess = 3,

        /// <summary>
        /// Card Read Fial
        /// </summary>
        CtrlMessageCardReadFial = 4,

        /// <summary>
        /// Card Write Success
        /// </summary>
        CtrlMessageCardWriteSuccess = 5,

        /// <summary>
        /// Card Write Fial
        /// </summary>
        CtrlMessageCardWriteFial = 6,

        // ====================================

        /// <summary>
        /// InfoDataSave Success
        /// </summary>
        CtrlMessageInfoDataSaveSuccess = 7,

        /// <summary>
        /// InfoDataSave Fial
        /// </summary>
        CtrlMessageInfoDataSaveFial = 8,

        /// <summary>
        /// InfoDataLoad Success
        /// </summary>
        CtrlMessageInfoDataLoadSuccess = 9,

        /// <summary>
        /// InfoDataLoad Fial
        /// </summary>
        CtrlMessageInfoDataLoadFial = 10,
        ////////////////////////////////////////////////////

        /// <summary>
        /// Please Pin Code Verify
        /// </summary>
        CtrlMessagePleasePinCodeVerify = 15,

        /// <summary>
        /// Pin Code Verify Success
        /// </summary>
        CtrlMessagePinCodeVerifySuccess = 16,

        /// <summary>
        /// Pin Code Verify Fial
        /// </summary>
        CtrlMessagePinCodeVerifyFial = 17,
       
        /// <summary>
        /// Pin Code Verify Is OK
        /// </summary>
        CtrlMessagePinCodeVerifyIsOK = 18,

        /// <summary>
        /// Pin Code Verify Device Error
        /// </summary>
        CtrlMessagePinCodeVerifyDeviceError = 19,

        /// <summary>
        /// Pin Code Verify Input Error
        /// </summary>
        CtrlMessagePinCodeVerifyInputError = 20,
        ////////////////////////////////////////////////////

        /// <summary>
        /// Data Verify OverLength
        /// </summary>
        CtrlMessageDataVerify_OverLength = 21,

        /// <summary>
        /// Data Verify Error Format
        /// </summary>
        CtrlMessageDataVerify_ErrorFormat = 22,
        ////////////////////////////////////////////////////

        /// <summary>
        /// Change Language Success
        /// </summary>
        CtrlMessageChangeLanguageSuccess = 23,

        /// <summary>
        /// Change Language Fial
        /// </summary>
        CtrlMessageChangeLanguageFial = 24,
        ////////////////////////////////////////////////////

        /// <summary>
        /// Please Insert Card
        /// </summary>
        CtrlMessagePleaseInsertCard = 25,

        /// <summary>
        /// The PINCode Status Change Success
        /// </summary>
        CtrlMessagePinCodeChangeSuccess = 26,

        /// <summary>
        /// The PINCode Status Change Fail
        /// </summary>
        CtrlMessagePinCodeChangeFail = 27,

        /// <summary>
        /// The PINCode Status Change Is OK
        /// </summary>
        CtrlMessagePinCodeChangeIsOK = 28,

        /// <summary>
        /// The PINCode Enable Success
        /// </summary>
        CtrlMessagePinCodeEnableSuccess = 29,

        /// <summary>
        /// The PINCode Enable Fail
        /// </summary>
        CtrlMessagePinCodeEnableFail = 30,

        /// <summary>
        /// The PINCode Enable Is OK
        /// </summary>
        CtrlMessagePinCodeEnableIsOK = 31,

        /// <summary>
        /// The PINCode Disable Success
        /// </summary>
        CtrlMessagePinCodeDisableSuccess = 32,

        /// <summary>
        /// The PINCode Disable Fail
        /// </summary>
        CtrlMessagePinCodeDisableFail = 33,

        /// <summary>
        /// The PINCode Disable Is OK
        /// </summary>
        CtrlMessagePinCodeDisableIsOK = 34,

        /// <summary>
        /// The PINCode New String and Repeat New String Not Is Equality
        /// </summary>
        CtrlMessagePinCodeChangeIsValidation = 35,
    }
}

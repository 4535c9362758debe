using System.Windows.Forms;

namespace GAppUserInterface
{
    /// <summary>
    /// Each member names one button action, and its fixed integer value is the ID passed to
    /// CallCtrlFunctionEvent. Changing or reusing a value changes which handler a button reaches,
    /// so new buttons should take new numbers.
    /// </summary>
    internal enum UiCtrlButtonEnum : int
    {
        /// <summary>
        /// Button Card Reset Operation
        /// </summary>
        ButtonCardResetOperation = 0,

        /// <summary>
        /// Button Card Base Reset Operation
        /// </summary>
        ButtonCardBaseResetOperation = 1,

        /// <summary>
        /// Button Card Read
        /// </summary>
        ButtonCardRead = 2,

        /// <summary>
        /// Button Card Write
        /// </summary>
        ButtonCardWrite = 3,

        /// <summary>
        /// Button Info Data Save
        /// </summary>
        ButtonInfoDataSave = 4,

        /// <summary>
        /// Button Info Data Load
        /// </summary>
        ButtonInfoDataLoad = 5,

        /// <summary>
        /// Button Binary Data Save
        /// </summary>
        ButtonBinaryDataSave = 6,

        /// <summary>
        /// Button Binary Data Load
        /// </summary>
        ButtonBinaryDataLoad = 7,

        // ==============================================

        /// <summary>
        /// Button Show InfoData Table
        /// </summary>
        ButtonShowInfoDataTable = 8,

        /// <summary>
        /// Button Show BinaryData Table
        /// </summary>
        ButtonShowBinaryDataTable = 9,

        /// <summary>
        /// Button Delete Record Data
        /// </summary>
        ButtonDeleteRecordData = 10,

        // ===========================================

        /// <summary>
        /// Button ADN
        /// </summary>
        ButtonADN = 11,

        /// <summary>
        /// Button SMS
        /// </summary>
        ButtonSMS = 12,
        /// <summary>
        /// Button CDMA SMS. This sits between ButtonSMS and ButtonCSVLoad, so value 13 is already
        /// taken; do not give it to another member.
        /// </summary>
        ButtonCdmaSMS = 13,

        // ===========================================

        /// <summary>
        /// Button CSV Load
        /// </summary>
        ButtonCSVLoad = 14,

        /// <summary>
        /// Button CSV Save
        /// </summary>
        ButtonCSVSave = 15,

        // ===========================================

        /// <summary>
        /// Button EXCEL Load
        /// </summary>
        ButtonEXCELLoad = 16,

        /// <summary>
        /// Button EXCEL Save
        /// </summary>
        ButtonEXCELSave = 17,

        // =============================================
        /// <summary>
        /// Button Service Provider Read
        /// </summary>
        ButtonSpRead = 18,
        //===============================================

    }

    /// <summary>
    /// When user touch button in UI, will be call this event
    /// </summary>
    /// <param name="CtrlFunctionID">UiCtrlButtonEnum</param>
    internal delegate void CallCtrlFunctionEvent(UiCtrlButtonEnum CtrlFunctionID);
}

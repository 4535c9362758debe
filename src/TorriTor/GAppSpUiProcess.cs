/*
 * Declares public delegate types for callbacks that take PIN code strings, a DataGridView, a
 * language encoding name, or a file path with an int array.
 */
using System;
using System.Windows.Forms;

using GAppUserInterface;
using GAppUICTRL;

namespace TorriTor
{
    public delegate void CardVerifyPinCodeProcessDelegateFunction(string pinCodeString);
    /// <summary>
    /// Takes the old PIN plus the new PIN and its repeat as separate strings.
    /// </summary>
    public delegate void ChangeStatusDelegateFunction(string oldPINCodeStr, string newPINCodeStr, string repeatNewPINCodeStr);
    public delegate void EbableRequestStatusDelegateFunction(string pinCodeString);
    public delegate void DisableRequestStatusDelegateFunction(string pinCodeString);
    public delegate void ClassifyEventProgressFunction(DataGridView aDataGridView);
    public delegate void ChangeLanguageDelegateProcessFunction(String LanguageEncodingName);
    public delegate void LoadTxtDelegateFunction(string aFilePath, int[] aOrder);
}

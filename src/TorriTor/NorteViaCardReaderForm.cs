/*
 * Runs a Windows Forms window that moves phone-card records (ADN phone book, GSM SMS, CDMA SMS)
 * between a card grid and a buffer grid, and to and from files and the card. A one-shot startup
 * timer loads AppConfig.xml and then, in order, images, button lists, two PhoneCardDataBaseBuilder
 * objects, tooltips and the language table. Card I/O goes through gCardDBBuilder and file I/O
 * through gBufferDBBuilder. Both report to CtrlMessageChangeEventProcessFunction, which sets the
 * status label and PhoneCardOperationStatus and drives the reset retry chain. A 500 ms timer
 * derives button states from that status. AppFunctionIndex (1 ADN, 2 GSM SMS, 3 CDMA SMS) selects
 * validation, column handling and file layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using GAppDataCTRL;
using GAppIOCTRL;
using GsmDevice = GAppIOCTRL.GsmDevice;
using GAppIOCTRL.GAppOperation;
using System.Text.RegularExpressions;
using System.Diagnostics; 

namespace TorriTor
{
    /// <summary>
    /// Nortevia Card Reader Application
    /// </summary>
    public class NorteViaCardReaderForm : Form
    {
        #region NorteViaCardReaderForm "Define AboutBox Variables & Functions"

        /// <summary>
        /// Defind About Box Variables
        /// </summary>
        #region Defind About Box Variables
        private bool PhoneCardOperationStatus = false;

        /// <summary>
        /// Each dialog field keeps the last instance shown. The method that opens a dialog disposes
        /// the previous instance before creating a new one, so repeated opening does not pile up
        /// windows.
        /// </summary>
        private MultiLanguageBox gMultiLanguageSelectBox        = null;
        private PinCodeVerifyAboutBox gPinCodeVerifyAboutBox    = null;
        private ApplicationVersionAboutBox gAppVersionAboutBox  = null;
        private PinCodeRequestForm gPinCodeRequestAboutBox      = null;
        private PinCodeChangeForm gPinCodeChangeAboutBox        = null;

        /// <summary>
        /// adnActionForm and smsActionForm are rebuilt on every right-click in RecordAction, and
        /// inwardForm on every TXT open. Each old instance is disposed first.
        /// </summary>
        private AdnRecordDataActionForm adnActionForm = null;
        private SMSRecordDataActionForm smsActionForm = null;
        private InwardForm                inwardForm = null;

        private AboutBox gAboutBox                              = null;
        #endregion

        #region Defind About Box System Variables
        /// <summary>
        /// Define Multi Language XmlTagList / Config XmlTagList / Phone Data Proxy
        /// </summary>
        private GAppMultiLanguage.XmlTagList gConfigXmlTagList;
        /// <summary>
        /// gMLanXmlTagDB is the active language table. Most visible strings, message-box texts and
        /// status messages are looked up in it by tag name. ChangeMultiLanguage replaces the whole
        /// object, and the field is null until the startup tick has loaded it.
        /// </summary>
        private GAppMultiLanguage.XmlTagList gMLanXmlTagDB;
        /// <summary>
        /// The facade scans the language folder. It maps encoding names to head names, and head
        /// names to language file names.
        /// </summary>
        private GAppMultiLanguage.AppMultiLanguageFacade gMLanguageFacade;

        /// <summary>
        /// Define App UI Control List
        /// </summary>
        private GAppUserInterface.UiCtrlButtonList gCardMappingCtrlButtons;
        /// <summary>
        /// The two lists hold the buttons registered in GAppCtrlButtonSetting. A click on one of
        /// them comes back to CardMapping_CallCtrlFunctionEvent or
        /// BufferMapping_CallCtrlFunctionEvent as a UiCtrlButtonEnum value.
        /// </summary>
        private GAppUserInterface.UiCtrlButtonList gBufferMappingCtrlButtons;

        /// <summary>
        /// Define App Form Object ToolTip Manage object
        /// </summary>
        private GAppUserInterface.FormControlObjectTooltipManage gObjTooltipManage;

        /// <summary>
        /// Define DataGrid Control gDualTable
        /// </summary>
        private GAppUICTRL.DualDataGridCTRL gDualTable;

        /// <summary>
        /// Define Phone Book/SMS CardDB/BufferDB Builder Variable
        /// </summary>
        private GAppUICTRL.PhoneCardDataBaseBuilder gCardDBBuilder;
        /// <summary>
        /// gBufferDBBuilder backs the buffer grid and also does every file save, including saves of
        /// the card grid. For those, SaveFile temporarily gives it the card grid's table.
        /// </summary>
        private GAppUICTRL.PhoneCardDataBaseBuilder gBufferDBBuilder;

        /// <summary>
        /// Define App Internal Variable
        /// </summary>
        private Int32 AppFunctionIndex = 0;

        /// <summary>
        /// LowTimerCard records whether slow card timing is selected. GetLowTimerParam hands it out
        /// as the starting IsSpecificCard value of each reset chain.
        /// </summary>
        private bool LowTimerCard         = false;
        /// <summary>
        /// DataTable_CellValidating checks cells only while this is true. Code that rebinds or
        /// rebuilds grid data turns it off before the change and back on afterwards, so
        /// programmatic edits skip the length and format checks.
        /// </summary>
        private bool IsEnableDataVerify   = false;
        /// <summary>
        /// IsSpecificCard is the flag passed to CardResetOperation. The retry chain in
        /// CtrlMessageChangeEventProcessFunction sets it to true after a first failed reset.
        /// </summary>
        private bool IsSpecificCard       = false;
        private bool IsNewSoluForSDMMC    = false;
        /// <summary>
        /// VerifyStatus holds the result of the last cell check: 0 means it passed, 1 means over
        /// length and 2 means bad format, as handled by the switch in DataTable_CellValidating.
        /// </summary>
        private int VerifyStatus          = 0;
        /// <summary>
        /// limitStrLen is the length limit read back from the verifier class. It is shown to the
        /// user in the over-length message.
        /// </summary>
        private int limitStrLen           = 0;


        #endregion
        #endregion

        #region Form Designer Controls
        /// <summary>
        /// components owns the timers that take it in their constructors, and Dispose releases it
        /// together with them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel Panel_CMCtrlButton;
        private System.Windows.Forms.FlowLayoutPanel Panel_BMCtrlButton;
        private System.Windows.Forms.Button button_CM_CardReset;
        private System.Windows.Forms.Button button_CM_CardBaseReset;
        private System.Windows.Forms.Button button_CM_CardRead;
        private System.Windows.Forms.Button button_CM_CardWrite;
        private System.Windows.Forms.Button button_CM_SaveInfoData;
        private System.Windows.Forms.Button button_CM_SaveBinaryData;
        private System.Windows.Forms.Button button_BM_LoadInfoData;
        private System.Windows.Forms.Button button_BM_SaveInfoData;
        private System.Windows.Forms.Button button_BM_LoadBinaryData;
        private System.Windows.Forms.Button button_BM_SaveBinaryData;
        private System.Windows.Forms.Label label_AppState;
        private System.Windows.Forms.ProgressBar progressBar_CardStreamIOProgess;
        private System.Windows.Forms.Button button_TableCopySelectTypeB;
        private System.Windows.Forms.Button button_TableCopySelectTypeC;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button_TableCopySelectTypeD;
        private System.Windows.Forms.PictureBox pictureBox_CardMappingIcon;
        private System.Windows.Forms.PictureBox pictureBox_BufferMappingIcon;
        private System.Windows.Forms.PictureBox pictureBox_AppIconImg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_StatusLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Data;
        private System.Windows.Forms.Button button_TableCopySelectTypeA;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_TableCtrlButtonLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_CMLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_BMLayout;
        private System.Windows.Forms.DataGridView DGrid_BufferMapping;
        private System.Windows.Forms.DataGridView DGrid_CardMapping;
        private System.Windows.Forms.Label label_BM_Info;
        private System.Windows.Forms.Label label_CM_Info;
        private System.Windows.Forms.Timer timer_CardReset;
        private System.Windows.Forms.Label label_CardTypeName;
        private System.Windows.Forms.Label label_FunctionSelect;
        private System.Windows.Forms.Timer timer_AppVersionCheck;
        private System.Windows.Forms.Timer timer_AppInit;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_FunctionMain;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ADN;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_SMS;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_CdmaSMS;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Option;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Font;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Language;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_AppVersionCheck;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_PinManagementCode;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Button button_BM_DeleteRecordData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_helpToolStrip;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_about;
        private System.Windows.Forms.Button button_ADN;
        private System.Windows.Forms.Button button_SMS;
        private System.Windows.Forms.Button button_CdmaSMS;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDoc;
        private System.Windows.Forms.ToolStripMenuItem pin_verify_item;
        private System.Windows.Forms.ToolStripMenuItem pin_request_item;
        private System.Windows.Forms.ToolStripMenuItem change_code_item;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_File;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Open;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Print;
        private System.Windows.Forms.ToolStripSeparator applicationEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_AppEnd;
        public System.Windows.Forms.ToolStripMenuItem MenuItem_SaveAs;
        private System.Windows.Forms.PictureBox picBox_Log;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMItem_SCard;
        private System.Windows.Forms.Button button_SpecRead;
        #endregion

        //for retry spec read
        int times   = 1;
        private bool isSpecOpenSDMMC = true;

        /// <summary>
        /// Only the controls are built here. All setup that needs the config waits for the first
        /// tick of timer_AppInit, which the designer enables, so it runs once the form's message
        /// loop is running.
        /// </summary>
        public NorteViaCardReaderForm()
        {
            InitializeComponent();
        }

        private void timer_AppInit_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the startup body run only once.
            timer_AppInit.Enabled = false;

            // Clearing the dialog fields means the first open of each dialog creates a fresh
            // instance and has nothing to dispose.
            gMultiLanguageSelectBox = null;
            gPinCodeVerifyAboutBox = null;
            gAppVersionAboutBox = null;

            //檢查 Config File 是否正確安裝
            if (File.Exists(Application.StartupPath + "\\AppConfig.xml") == false)
            {
                // Every later step reads tags from this file. Without it the window closes and
                // setup stops here.
                this.Close();
                return;
            }

            //建立 Config XML File 的檢索資料庫
            gConfigXmlTagList = new GAppMultiLanguage.XmlTagList();
            // The config list must load before the setup calls below, because each of them reads
            // gConfigXmlTagList. GAppToolTipSetting must run before GAppLanguageSetting, because
            // ChangeMultiLanguage refreshes tooltips through gObjTooltipManage.
            gConfigXmlTagList.LoadXmlTagFile("AppConfig.xml", "WWW.GALBENOR.COM.TW", "AppConfig");

            //啟動時，透過 xml config file 來起始化介面圖示
            GAppImageSetting();

            //啟動時，透過 xml config file 來起始Control Button List 控制介面項目
            GAppCtrlButtonSetting();

            //啟動時，透過 xml config file 來起建立內部的資料庫功能要求來起始化 Database Builder類別
            GAppPhoneDataBaseBuilderSetting();

            //啟動時，透過 xml config file 來起始化 Form需要的 ToolTip 功能
            GAppToolTipSetting();

            //啟動時，透過 xml config file 來起始化 App Language Xml 介面語言描述檔的掃描索引功能
            GAppLanguageSetting();

            //啟動時，透過 xml config file 的內容來起始化 script code紀錄目前 language 選項
            if (gConfigXmlTagList["LanguageEdited"] == "0")
            {
                // The language prompt appears only while LanguageEdited is "0". The value is
                // changed to "1" and saved right away, so later starts skip the prompt.
                // SelectLanguage shows a modeless box, so the flag is saved before the user makes
                // a choice.
                SelectLanguage();
                gConfigXmlTagList.XmlTagModify("LanguageEdited", "1");
                gConfigXmlTagList.SaveXmlTagFile("AppConfig.xml");
            }

            // Validation is enabled only after the builders and grids exist. The Resize call then
            // sizes the data panel for the current window; its null arguments are not used.
            IsEnableDataVerify = true;
            NorteViaCardReaderForm_Resize(null, null);
        }

        /// <summary>
        /// Loads the window icon and the menu, button and picture images from paths named in the
        /// config. Everything sits in one try with an empty catch, so the first missing tag,
        /// unparsable number or unreadable file ends the method silently. Every control after that
        /// point is left without its image.
        /// </summary>
        private void GAppImageSetting()
        {
            try
            {
                // width and height are the thumbnail size used for the two mapping icons and the
                // card-reset button image.
                Int32 width     = Int32.Parse(gConfigXmlTagList["TableCtrlImageWidth"]);
                Int32 height    = Int32.Parse(gConfigXmlTagList["TableCtrlImageHeight"]);

                String rightIconFileImg   = gConfigXmlTagList["AppRightIconImg"];
                String leftIconFileImg    = gConfigXmlTagList["AppLeftIconImg"];

                //Set Application Icon
                Icon = new Icon(gConfigXmlTagList["AppIcon"]);
                pictureBox_AppIconImg.Image = new Bitmap(leftIconFileImg);

                // The right icon is scaled to 150 x 45, which matches the designer size of
                // picBox_Log.
                picBox_Log.Image = new Bitmap(rightIconFileImg).GetThumbnailImage(150, 45, null, IntPtr.Zero);

                //文字功能按鈕
                //設置 Menu 的圖示
                MenuItem_ADN.Image = new Bitmap(gConfigXmlTagList["ADNLogoImg"]);
                MenuItem_SMS.Image = new Bitmap(gConfigXmlTagList["SMSLogoImg"]);
                MenuItem_about.Image = new Bitmap(gConfigXmlTagList["AboutImg"]);
                MenuItem_AppEnd.Image = new Bitmap(gConfigXmlTagList["EndImg"]);
                MenuItem_Font.Image = new Bitmap(gConfigXmlTagList["FontImg"]);
                MenuItem_Language.Image = new Bitmap(gConfigXmlTagList["LanguageImg"]);
                MenuItem_Print.Image = new Bitmap(gConfigXmlTagList["PrinterImg"]);
                pin_verify_item.Image = new Bitmap(gConfigXmlTagList["PINImg"]);
                pin_request_item.Image = new Bitmap(gConfigXmlTagList["PINStatusImg"]);
                change_code_item.Image = new Bitmap(gConfigXmlTagList["SetPINImg"]);

                //圖示功能按鈕的styleImg
                Bitmap tmpCardMappingLogoImg = new Bitmap(gConfigXmlTagList["CardMappingLogoImg"]);
                Bitmap tmpBufferMappingLogoImg = new Bitmap(gConfigXmlTagList["BufferMappingLogoImg"]);

                // The mapping logos are loaded twice: once into the tmp bitmaps for the 17 x 17
                // label icons below, and once here for the width x height icons.
                pictureBox_CardMappingIcon.Image = new Bitmap(gConfigXmlTagList["CardMappingLogoImg"]).GetThumbnailImage(width, height, null, IntPtr.Zero);
                pictureBox_BufferMappingIcon.Image = new Bitmap(gConfigXmlTagList["BufferMappingLogoImg"]).GetThumbnailImage(width, height, null, IntPtr.Zero);

                // The picture boxes take the button size from the config, while their images were
                // scaled to the thumbnail size. The designer's Zoom size mode fits one into the
                // other.
                Int32 buttonWidth = Int32.Parse(gConfigXmlTagList.FindXmlTag("TableCtrlButtonWidth"));
                Int32 buttonHeight = Int32.Parse(gConfigXmlTagList.FindXmlTag("TableCtrlButtonHeight"));
                pictureBox_CardMappingIcon.Size = new Size(buttonWidth, buttonHeight);
                pictureBox_BufferMappingIcon.Size = new Size(buttonWidth, buttonHeight);

                button_TableCopySelectTypeA.BackgroundImage = new Bitmap(gConfigXmlTagList["MoveToLeftImg"]);
                button_TableCopySelectTypeB.BackgroundImage = new Bitmap(gConfigXmlTagList["MoveToRightImg"]);
                button_TableCopySelectTypeC.BackgroundImage = new Bitmap(gConfigXmlTagList["MoveToExchangeImg"]);
                button_TableCopySelectTypeD.BackgroundImage = new Bitmap(gConfigXmlTagList["TableAppendImg"]);

                label_CM_Info.Image = tmpCardMappingLogoImg.GetThumbnailImage(17, 17, null, IntPtr.Zero);
                label_BM_Info.Image = tmpBufferMappingLogoImg.GetThumbnailImage(17, 17, null, IntPtr.Zero);

                button_CM_CardReset.Image = new Bitmap(gConfigXmlTagList["CardResetImg"]).GetThumbnailImage(width, height, null, IntPtr.Zero);
            }
            catch { }
        }

        /// <summary>
        /// gDualTable takes DGrid_CardMapping as table 0 and DGrid_BufferMapping as table 1. The
        /// index pairs and table numbers used elsewhere in this form follow that order. Selection
        /// changes come back through DataTableChangeSelectDelegateFunctionEvent.
        /// </summary>
        private void GAppCtrlButtonSetting()
        {
            gDualTable = new GAppUICTRL.DualDataGridCTRL(DGrid_CardMapping, DGrid_BufferMapping);
            gDualTable.gTableChangeSelectedEnvent += DataTableChangeSelectDelegateFunctionEvent;

            // Each list is built from the config and a callback. Assigning a button to an enum
            // slot makes that button report through the callback with that enum value.
            gCardMappingCtrlButtons = new GAppUserInterface.UiCtrlButtonList(gConfigXmlTagList, CardMapping_CallCtrlFunctionEvent);
            gBufferMappingCtrlButtons = new GAppUserInterface.UiCtrlButtonList(gConfigXmlTagList, BufferMapping_CallCtrlFunctionEvent);

            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonCardResetOperation] = button_CM_CardReset;
            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonCardBaseResetOperation] = button_CM_CardBaseReset;
            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonCardRead] = button_CM_CardRead;
            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonSpRead] = button_SpecRead;
            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonSMS] = button_SMS;

            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonCardWrite] = button_CM_CardWrite;
            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonInfoDataSave] = button_CM_SaveInfoData;

            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonADN] = button_ADN;
            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonSMS] = button_SMS;
            gCardMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonCdmaSMS] = button_CdmaSMS;


            // Only the buffer side has load, save and delete buttons. Its save slot uses the same
            // enum value as the card save slot, but it reports to a different callback.
            gBufferMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonInfoDataLoad] = button_BM_LoadInfoData;
            gBufferMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonInfoDataSave] = button_BM_SaveInfoData;
            gBufferMappingCtrlButtons[GAppUserInterface.UiCtrlButtonEnum.ButtonDeleteRecordData] = button_BM_DeleteRecordData;
        }

        /// <summary>
        /// Both builders start in GsmADN with AppFunctionIndex 1, which is the state action_ADN
        /// aims for. The first action_ADN call therefore finds the mode already set and leaves the
        /// grids alone. Only the card builder gets the progress callback, so only card I/O moves
        /// the progress bar. Both builders send status messages to the same handler.
        /// </summary>
        private void GAppPhoneDataBaseBuilderSetting()
        {
            gCardDBBuilder = new GAppUICTRL.PhoneCardDataBaseBuilder();
            gBufferDBBuilder = new GAppUICTRL.PhoneCardDataBaseBuilder();
            AppFunctionIndex = 1;
            label_FunctionSelect.Text = "GSM/CDMA ADN";
            gCardDBBuilder.SelectPhoneCardDataTye(GAppUICTRL.PhoneCardDataBaseType.GsmADN);
            gCardDBBuilder.PhoneCardProxyIoActiveProgessEventProcessFunction = CardIOProgess;
            gCardDBBuilder.gDataBaseCtrlMessageChangeEvent += CtrlMessageChangeEventProcessFunction;

            gBufferDBBuilder.SelectPhoneCardDataTye(GAppUICTRL.PhoneCardDataBaseType.GsmADN);
            gBufferDBBuilder.gDataBaseCtrlMessageChangeEvent += CtrlMessageChangeEventProcessFunction;

            // Fill spreads the ADN columns across the grid width. The SMS modes switch to AllCells
            // later so long texts get wide columns.
            DGrid_CardMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DGrid_CardMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            DGrid_BufferMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DGrid_BufferMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;


        }

        /// <summary>
        /// Registers each control under a tooltip tag. The texts come from the language table,
        /// which is still null at this point. ChangeMultiLanguage later assigns the real table and
        /// calls ChangeTooltip.
        /// </summary>
        private void GAppToolTipSetting()
        {
            gObjTooltipManage = new GAppUserInterface.FormControlObjectTooltipManage();
            gObjTooltipManage.MultiLanguageXmlTagList = gMLanXmlTagDB;

            gObjTooltipManage.SetObjToolTip(button_CM_CardReset, "TooltipRunCardInit");
            gObjTooltipManage.SetObjToolTip(button_SpecRead, "TooltipCardSpecRead");
            gObjTooltipManage.SetObjToolTip(button_CM_CardRead, "TooltipCardRead");
            gObjTooltipManage.SetObjToolTip(button_CM_CardWrite, "TooltipCardWrite");
            gObjTooltipManage.SetObjToolTip(button_CM_SaveInfoData, "TooltipInfoFileSave");

            gObjTooltipManage.SetObjToolTip(button_BM_LoadInfoData, "TooltipInfoFileLoad");
            gObjTooltipManage.SetObjToolTip(button_BM_SaveInfoData, "TooltipInfoFileSave");
            gObjTooltipManage.SetObjToolTip(button_BM_DeleteRecordData, "TooltipDeleteRecordData");

            gObjTooltipManage.SetObjToolTip(button_ADN, "TooltipADN");
            gObjTooltipManage.SetObjToolTip(button_SMS, "TooltipSMS");
            gObjTooltipManage.SetObjToolTip(button_CdmaSMS, "TooltipSMS");

            gObjTooltipManage.SetObjToolTip(button_TableCopySelectTypeA, "TooltipCopyToBuffer");
            gObjTooltipManage.SetObjToolTip(button_TableCopySelectTypeB, "TooltipCopyToCard");
            gObjTooltipManage.SetObjToolTip(button_TableCopySelectTypeC, "TooltipExchageRowData");
            gObjTooltipManage.SetObjToolTip(button_TableCopySelectTypeD, "TooltipAppendToBuffer");

            gObjTooltipManage.SetObjToolTip(pictureBox_CardMappingIcon, "TooltipCardLogoImgTooltip");
            gObjTooltipManage.SetObjToolTip(pictureBox_BufferMappingIcon, "TooltipBufferLogoImgTooltip");
            gObjTooltipManage.SetObjToolTip(label_CM_Info, "TooltipCardSelectStatus");
            gObjTooltipManage.SetObjToolTip(label_BM_Info, "TooltipBufferSelectStatus");

            gObjTooltipManage.SetObjToolTip(label_CardTypeName, "TooltipCardTypeStatus");
            gObjTooltipManage.SetObjToolTip(label_FunctionSelect, "TooltipSelectFunctionStatus");
            gObjTooltipManage.SetObjToolTip(label_AppState, "TooltipAppCtrlMessageStatus");
            gObjTooltipManage.SetObjToolTip(progressBar_CardStreamIOProgess, "TooltipIO Progeess");
        }

        /// <summary>
        /// Reads the head name saved under LanguageSetting, scans StartupPath\language for language
        /// files, and loads the file that matches that head name.
        /// </summary>
        private void GAppLanguageSetting()
        {
            String lastLanguageEncodingName = gConfigXmlTagList["LanguageSetting"];

            gMLanguageFacade = new GAppMultiLanguage.AppMultiLanguageFacade();
            gMLanguageFacade.LanguageXmlFilePath = Application.StartupPath + "\\language";

            gMLanguageFacade.FindDirectoryTotalLanguageXmlFile();
            ChangeMultiLanguage(gMLanguageFacade.getLanguageXmlFileNameWithHeadName(lastLanguageEncodingName));
        }

        /// <summary>
        /// 切換語系
        /// </summary>
        /// <param name="LanguageXmlTagFileName"></param>
        private void ChangeMultiLanguage(String LanguageXmlTagFileName)
        {
            // The new list is assigned before it loads. If loading or any lookup throws,
            // gMLanXmlTagDB holds the new object rather than the previous one, controls already
            // relabelled keep their new text, and the catch reports the language-change failure.
            try
            {
                //建立新語言的檢索資料庫
                gMLanXmlTagDB = new GAppMultiLanguage.XmlTagList();
                gMLanXmlTagDB.LoadXmlTagFile(LanguageXmlTagFileName, "WWW.GALBENOR.COM.TW", "MultiLanguageXML");

                this.Text = gMLanXmlTagDB.FindXmlTag("ApplicatinTitle");

                MenuItem_FunctionMain.Text = gMLanXmlTagDB.FindXmlTag("MenuFunction");
                MenuItem_ADN.Text = gMLanXmlTagDB.FindXmlTag("MenuADN");
                MenuItem_SMS.Text = gMLanXmlTagDB.FindXmlTag("MenuSMS");
                MenuItem_CdmaSMS.Text = gMLanXmlTagDB.FindXmlTag("MenuCdmaSMS");
                MenuItem_AppEnd.Text = gMLanXmlTagDB.FindXmlTag("MenuAppEND");

                MenuItem_Option.Text = gMLanXmlTagDB.FindXmlTag("MenuOption");
                MenuItem_Font.Text = gMLanXmlTagDB.FindXmlTag("MenuFont");
                MenuItem_Print.Text = gMLanXmlTagDB.FindXmlTag("Print");
                MenuItem_Language.Text = gMLanXmlTagDB.FindXmlTag("MenuLanguage");
                MenuItem_AppVersionCheck.Text = gMLanXmlTagDB.FindXmlTag("MenuAppVersionCheck");
                MenuItem_PinManagementCode.Text = gMLanXmlTagDB.FindXmlTag("MenuPinCodeManage");
                pin_verify_item.Text = gMLanXmlTagDB.FindXmlTag("MenuVerifyPinCode");
                pin_request_item.Text = gMLanXmlTagDB.FindXmlTag("PinRequest");
                change_code_item.Text = gMLanXmlTagDB.FindXmlTag("PinChange");
                MenuItem_helpToolStrip.Text = gMLanXmlTagDB.FindXmlTag("Help");
                MenuItem_about.Text = gMLanXmlTagDB.FindXmlTag("About");

                MenuItem_File.Text = gMLanXmlTagDB.FindXmlTag("File");
                MenuItem_Open.Text = gMLanXmlTagDB.FindXmlTag("Open");
                MenuItem_SaveAs.Text = gMLanXmlTagDB.FindXmlTag("Save");

                // The success message is looked up after the swap, so it appears in the new
                // language. A cost of -1 means no time suffix is added.
                gObjTooltipManage.MultiLanguageXmlTagList = gMLanXmlTagDB;
                gObjTooltipManage.ChangeTooltip();
                CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageChangeLanguageSuccess, -1);
            }
            catch
            {
                CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageChangeLanguageFial, -1);
            }
        }

        /// <summary>
        /// Runs every 500 ms to set button states again. It stops itself while working and restarts
        /// at the end, and CardResetOperationForUI also stops it while a reset runs. Card Write is
        /// enabled only when the card grid has data and the last card reset, read or write
        /// succeeded. The save and delete buttons follow whether each grid has a DataSource.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Boolean IsDevConn = true;
            Boolean gCMCardInsertDetectValue = true;

            button_CM_CardReset.Enabled = true;
            button_CM_CardBaseReset.Enabled = false;
            button_CM_CardReset.Visible = true;
            button_CM_CardBaseReset.Enabled = false;

            if (IsDevConn & gCMCardInsertDetectValue)
            {
                // PhoneCardOperationStatus is set only by CtrlMessageChangeEventProcessFunction,
                // so a failed card operation disables Write on the next tick even if the grid
                // still has data.
                if (DGrid_CardMapping.DataSource != null)
                    button_CM_CardWrite.Enabled = PhoneCardOperationStatus;
                else
                    button_CM_CardWrite.Enabled = false;
            }
            else
            {
                button_CM_CardWrite.Enabled = false;
            }

            if (DGrid_CardMapping.DataSource != null)
            {
                button_CM_SaveInfoData.Enabled = true;
                button_CM_SaveBinaryData.Enabled = true;
            }
            else
            {
                button_CM_SaveInfoData.Enabled = false;
                button_CM_SaveBinaryData.Enabled = false;
            }

            if (DGrid_BufferMapping.DataSource != null)
            {
                button_BM_SaveInfoData.Enabled = true;
                button_BM_SaveBinaryData.Enabled = true;
                button_BM_DeleteRecordData.Enabled = true;
            }
            else
            {
                button_BM_SaveInfoData.Enabled = false;
                button_BM_SaveBinaryData.Enabled = false;
                button_BM_DeleteRecordData.Enabled = false;
            }

            timer1.Enabled = true;
        }

        /// <summary>
        /// Handles all four copy buttons and tells them apart by control Name. A copies selected
        /// card rows into the buffer, B copies buffer rows into the card, C swaps the selected
        /// rows, and D appends card rows to the buffer. After a change, the target builder's
        /// InfoDataTable is set from its grid, so later writes, saves and deletes use the edited
        /// table.
        /// </summary>
        private void DualTableCopyOperationCtrlButtonClickEvent(object sender, EventArgs e)
        {
            Button tmpctrlButton = (Button)sender;

            if (tmpctrlButton.Name == "button_TableCopySelectTypeA")
            {
                // A symmetric copy is tried first. When it returns false, the rows go into the
                // target's empty rows listed by GetEmptyRowIndexList, and the builder is updated
                // only if that copy succeeds.
                if (!gDualTable.SymmetricCopySelectedRowData(0, 1))
                {
                    Int32[] tmpEmptyRowSetIndexArray = gBufferDBBuilder.GetEmptyRowIndexList();
                    if (gDualTable.AsymmetricCopySelectedRowData(0, 1, tmpEmptyRowSetIndexArray))
                    {
                        gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
                    }
                }
                else
                    gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
            }

            if (tmpctrlButton.Name == "button_TableCopySelectTypeB")
            {
                if (!gDualTable.SymmetricCopySelectedRowData(1, 0))
                {
                    Int32[] tmpEmptyRowSetIndexArray = gCardDBBuilder.GetEmptyRowIndexList();
                    if (gDualTable.AsymmetricCopySelectedRowData(1, 0, tmpEmptyRowSetIndexArray))
                    {
                        gCardDBBuilder.InfoDataTable = (DataTable)DGrid_CardMapping.DataSource;
                    }
                }
                else
                    gCardDBBuilder.InfoDataTable = (DataTable)DGrid_CardMapping.DataSource;
            }

            if (tmpctrlButton.Name == "button_TableCopySelectTypeC")
            {
                // A swap changes both tables, so both builders receive their grid's current table.
                if (gDualTable.SymmetricExchangeSelectedDataRow(0, 1))
                {
                    gCardDBBuilder.InfoDataTable = (DataTable)DGrid_CardMapping.DataSource;
                    gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
                }
            }

            if (tmpctrlButton.Name == "button_TableCopySelectTypeD")
            {
                //If the buffer mapping have no table
                gDualTable.AppendSelectedRowData(0, 1);
                // This runs whether or not the append changed anything. Before any buffer data
                // exists, the grid's DataSource may be null and the builder receives null.
                gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;

                Int32 tmpRowCount = 0;
                if (DGrid_BufferMapping.DataSource != null)
                {
                    if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
                    {
                        // In the SMS modes the last column holds the value that
                        // ClassifyMsgWithColor paints rows from. It is hidden, and the rows are
                        // coloured again after the append.
                        DGrid_BufferMapping.Columns[DGrid_BufferMapping.ColumnCount - 1].Visible = false;
                        ClassifyMsgWithColor(DGrid_BufferMapping);
                    }

                    // The position is set to RowCount, which is one past the last row index
                    // (RowCount - 1), to move the buffer's binding position to the end of the
                    // table after appending.
                    CurrencyManager tmpBufferMappingRecordManager = (CurrencyManager)this.BindingContext[DGrid_BufferMapping.DataSource];

                    //取出 BufferMapping 紀錄欄資料的最後一個 Row Index
                    tmpRowCount = DGrid_BufferMapping.RowCount;

                    //設置 BufferMapping 紀錄欄的緩衝區域最 Row Index
                    tmpBufferMappingRecordManager.Position = tmpRowCount;
                }
            }

            // Copies and swaps can change the card grid's rows too, so in the SMS modes its
            // colouring is applied again after any button.
            if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
            {
                if (DGrid_CardMapping != null)
                {
                    ClassifyMsgWithColor(DGrid_CardMapping);
                }
            }
        }

        /// <summary>
        /// Both grids share this handler. While IsEnableDataVerify is true, it picks a verifier by
        /// AppFunctionIndex and column index. Results 1 and 2 show a message box and set e.Cancel,
        /// which keeps the cell in edit mode until the value passes. Columns or card types with no
        /// matching check leave VerifyStatus at 0, and the status label is cleared.
        /// </summary>
        private void DataTable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView gObjDataGridView = (DataGridView)sender;
            DataTable gObjDataTable = (DataTable)gObjDataGridView.DataSource;

            VerifyStatus = 0;
            limitStrLen = 0;

            if (IsEnableDataVerify)
            {
                if (AppFunctionIndex == 1)
                {
                    if (e.ColumnIndex == 1)
                    {
                        // The name limit is the card's record length minus 14 (6+2+2+2+2).
                        // Example: a 30-byte record allows 16 characters. A record length of 14
                        // gives 0, which is below 1, so the limit falls back to 12.
                        Int32 tmpNameStrLen = gCardDBBuilder.PhoneCardBinaryDataRecordLength - (6 + 2 + 2 + 2 + 2);
                        if (tmpNameStrLen < 1)
                            VerifyStatus = GAppUICTRL.RecordDataVerify_GsmAdn.VerifyNameColumnData((String)e.FormattedValue, 12);
                        else
                            VerifyStatus = GAppUICTRL.RecordDataVerify_GsmAdn.VerifyNameColumnData((String)e.FormattedValue, tmpNameStrLen);

                        // strLen is read from the verifier class after the call, so it is the
                        // limit that verifier just applied.
                        limitStrLen = GAppUICTRL.RecordDataVerify_GsmAdn.strLen;
                    }

                    if (e.ColumnIndex == 2)
                    {
                        // Card type 1 checks numbers with the GsmAdn verifier and type 2 with the
                        // CdmaAdn verifier, both with a limit of 10. For any other card type the
                        // number column is not checked.
                        if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == 1)
                        {
                            VerifyStatus = GAppUICTRL.RecordDataVerify_GsmAdn.VerifyPhoneNumberColumnData((String)e.FormattedValue, 10);
                            limitStrLen = GAppUICTRL.RecordDataVerify_GsmAdn.strLen;
                        }
                        else if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == 2)
                        {
                            VerifyStatus = GAppUICTRL.RecordDataVerify_CdmaAdn.VerifyPhoneNumberColumnData((String)e.FormattedValue, 10);
                            limitStrLen = GAppUICTRL.RecordDataVerify_CdmaAdn.strLen;
                        }
                    }
                }

                if (AppFunctionIndex == 2)
                {
                    if (e.ColumnIndex == 1)
                    {
                        VerifyStatus = GAppUICTRL.RecordDataVerify_GsmSms.VerifyPhoneNumberColumnData((String)e.FormattedValue, 10);
                    }

                    if (e.ColumnIndex == 2)
                    {
                        VerifyStatus = GAppUICTRL.RecordDataVerify_GsmSms.VerifyContextColumnData((String)e.FormattedValue, 160);
                    }

                    // limitStrLen is read even when neither SMS column was checked. It is used
                    // only when VerifyStatus is 1.
                    limitStrLen = GAppUICTRL.RecordDataVerify_GsmSms.strLen;
                }

                if (AppFunctionIndex == 3)
                {
                    if (e.ColumnIndex == 1)
                    {
                        // CDMA SMS numbers may be up to 16 characters, against 10 for GSM SMS.
                        // Message texts are limited to 160 in both modes.
                        VerifyStatus = GAppUICTRL.RecordDataVerify_CdmaSms.VerifyPhoneNumberColumnData((String)e.FormattedValue, 16);
                    }

                    if (e.ColumnIndex == 2)
                    {
                        VerifyStatus = GAppUICTRL.RecordDataVerify_CdmaSms.VerifyContextColumnData((String)e.FormattedValue, 160);
                    }

                    limitStrLen = GAppUICTRL.RecordDataVerify_CdmaSms.strLen;

                }


                switch (VerifyStatus)
                {
                    case 0: CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageNonoMessage, -1); break;
                    case 1:
                        // The label joins text and limit with no space, while the message box puts
                        // a space between them. Example: a limit of 16 gives "<text>16" in the
                        // label and "<text> 16" in the box.
                        CtrlRecordDataLenMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageDataVerify_OverLength, limitStrLen);
                        MessageBox.Show(gMLanXmlTagDB.FindXmlTag("CtrlMessageDataVerify_OverLength") + " " + limitStrLen, gMLanXmlTagDB.FindXmlTag("DataVerifyAboutBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        break;
                    case 2:
                        CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageDataVerify_ErrorFormat, -1);
                        MessageBox.Show(gMLanXmlTagDB.FindXmlTag("CtrlMessageDataVerify_ErrorFormat"), gMLanXmlTagDB.FindXmlTag("DataVerifyAboutBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Sizes the data panel from the window size: height is form height minus status bar minus
        /// menu minus 55, and width is form width minus 55. The panel sits 20 px from the left and
        /// 5 px below the menu. Example: a 928 x 671 window with a 34 px status bar and a 24 px
        /// menu gives 873 x 558 at (20, 29).
        /// </summary>
        private void NorteViaCardReaderForm_Resize(object sender, EventArgs e)
        {
            Int32 gClientHeight, gClientWidth;
            gClientHeight = this.Size.Height - tableLayoutPanel_StatusLayout.Size.Height - menuStrip1.Size.Height - 35 - 20;
            gClientWidth = this.Size.Width - 55;

            tableLayoutPanel_Data.Size = new Size(gClientWidth, gClientHeight);
            tableLayoutPanel_Data.Location = new Point(20, menuStrip1.Size.Height + 5);
        }

        /// <summary>
        /// A CardType of EmptyCard triggers a reset first. times is set back to 1 so the retry chain
        /// starts over, and the slow-card setting is taken from LowTimerCard.
        /// </summary>
        private void MenuItem_ADN_Click(object sender, EventArgs e)
        {
            if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == GAppDataCTRL.IndentifyCardInformation.CardTypeEnum.EmptyCard)
            {
                times = 1;
                IsSpecificCard = GetLowTimerParam();
                Reset(IsSpecificCard);
            }
            // action_ADN switches both builders to ADN before CardRead, so the read runs in ADN
            // mode even when SMS was active.
            action_ADN();
            CardRead();
        }

        /// <summary>
        /// After any reset, the card type picks the SMS mode: type 1 goes to GSM SMS and type 2 to
        /// CDMA SMS. Any other type leaves the current mode unchanged, and CardRead reads in that
        /// mode.
        /// </summary>
        private void MenuItem_SMS_Click(object sender, EventArgs e)
        {
            if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == GAppDataCTRL.IndentifyCardInformation.CardTypeEnum.EmptyCard)
            {
                times = 1;
                IsSpecificCard = GetLowTimerParam();
                Reset(IsSpecificCard);
            }

            if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == 1)
            {
                action_SMS();
            }
            else if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == 2)
            {
                action_CdmaSMS();
            }
            CardRead();
        }

        private void MenuItem_CdmaSMS_Click(object sender, EventArgs e)
        {
        }

        private void MenuItem_Language_Click(object sender, EventArgs e)
        {
            SelectLanguage();
        }

        /// <summary>
        /// Builds a fresh language box and fills its list from the facade's encoding names. The box
        /// is modeless, so this returns at once, and the user's choice arrives later through
        /// gChangeLanguageEvent.
        /// </summary>
        private void SelectLanguage()
        {
            if (gMultiLanguageSelectBox != null)
            {
                gMultiLanguageSelectBox.Dispose();
            }
            gMultiLanguageSelectBox = new MultiLanguageBox();
            gMultiLanguageSelectBox.Text = gMLanXmlTagDB.FindXmlTag("MultiLanguageSelectAboutBoxTitle");
            gMultiLanguageSelectBox.gChangeLanguageEvent += gMultiLanguageSelectBox_ChangeLanguageEventProcessFunction;

            try
            {
                // Image paths are relative to StartupPath. If loading fails, the empty catch lets
                // the box open without images.
                gMultiLanguageSelectBox.button_ChangeLanguage.Image = new Bitmap(Application.StartupPath + "\\" + gConfigXmlTagList["OKImg"]);
                gMultiLanguageSelectBox.button1.Image = new Bitmap(Application.StartupPath + "\\" + gConfigXmlTagList["CancelImg"]);
            }
            catch (Exception)   //若 Config.xml 不存在時 , 錯誤處理
            {
            }

            gMultiLanguageSelectBox.label_SelectLanguage.Text = "";
            gMultiLanguageSelectBox.listBox_LanguageList.Items.Clear();
            gMultiLanguageSelectBox.listBox_LanguageList.Items.AddRange(gMLanguageFacade.getLanguagesEncodingNameList());
            gMultiLanguageSelectBox.Show();
        }

        /// <summary>
        /// Opens a modeless PIN box. The entered code arrives later through gPinCodeVerifyEvent at
        /// gPinCodeVerifyAboutBox_PinCodeVerifyEventProcessFunction.
        /// </summary>
        private void VerifyPINCode()
        {
            if (gPinCodeVerifyAboutBox != null)
            {
                gPinCodeVerifyAboutBox.Dispose();
            }
            gPinCodeVerifyAboutBox = new PinCodeVerifyAboutBox();
            gPinCodeVerifyAboutBox.Text = gMLanXmlTagDB.FindXmlTag("CardPinVerifyCodeAboutBoxTitle");
            gPinCodeVerifyAboutBox.gPinCodeVerifyEvent += gPinCodeVerifyAboutBox_PinCodeVerifyEventProcessFunction;

            try
            {
                gPinCodeVerifyAboutBox.button_RunPinCodeVerifyEvent.Image = new Bitmap(Application.StartupPath + "\\" + gConfigXmlTagList["OKImg"]);
                gPinCodeVerifyAboutBox.button_Cencel.Image = new Bitmap(Application.StartupPath + "\\" + gConfigXmlTagList["CancelImg"]);
            }
            catch (Exception)   //若 Config.xml 不存在時 , 錯誤處理
            {
            }

            gPinCodeVerifyAboutBox.label_PinCodeVerify.Text = gMLanXmlTagDB.FindXmlTag("LabelPinCodeVerify");
            gPinCodeVerifyAboutBox.Show();
        }

        private void MenuItem_AppVersionCheck_Click(object sender, EventArgs e)
        {
            GAppVersionCheck();
        }

        /// <summary>
        /// The dialog starts from the card grid's current font. Its Font is then applied to both
        /// grids' normal and alternating styles. A cancelled dialog keeps its starting font, so the
        /// grids end up with the card grid's old font.
        /// </summary>
        private void MenuItem_Font_Click(object sender, EventArgs e)
        {
            //設置全域字型
            FontDialog tempFontDialog = new FontDialog();
            tempFontDialog.Font = DGrid_CardMapping.DefaultCellStyle.Font;
            tempFontDialog.ShowDialog();

            //DGrid_CardMapping
            DGrid_CardMapping.AlternatingRowsDefaultCellStyle.Font = tempFontDialog.Font;
            DGrid_CardMapping.DefaultCellStyle.Font = tempFontDialog.Font;

            //DGrid_BufferMapping
            DGrid_BufferMapping.AlternatingRowsDefaultCellStyle.Font = tempFontDialog.Font;
            DGrid_BufferMapping.DefaultCellStyle.Font = tempFontDialog.Font;
        }

        /// <summary>
        /// Follows the same steps as MenuItem_ADN_Click: reset with a fresh retry chain if the card
        /// type is EmptyCard, switch to ADN, then read.
        /// </summary>
        private void button_ADN_Click(object sender, EventArgs e)
        {
            if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == GAppDataCTRL.IndentifyCardInformation.CardTypeEnum.EmptyCard)
            {
                times = 1;
                IsSpecificCard = GetLowTimerParam();
                Reset(IsSpecificCard);
            }
            action_ADN();
            CardRead();
        }

        /// <summary>
        /// Follows the same steps as MenuItem_SMS_Click: reset if the card type is EmptyCard, pick
        /// GSM or CDMA SMS by card type, then read.
        /// </summary>
        private void button_SMS_Click(object sender, EventArgs e)
        {
            if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == GAppDataCTRL.IndentifyCardInformation.CardTypeEnum.EmptyCard)
            {
                times = 1;
                IsSpecificCard = GetLowTimerParam();
                Reset(IsSpecificCard);
            }
            if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == 1)
            {
                action_SMS();
            }
            else if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == 2)
            {
                action_CdmaSMS();
            }
            CardRead();
        }

        private void button_CdmaSMS_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The label is set on every call, but the rest runs only when the mode actually changes.
        /// In that case verification is off, both grids are unbound, both builders switch to
        /// CdmaSMS, the counters show "Empty", and columns size to their content. Choosing the mode
        /// that is already active keeps the loaded data.
        /// </summary>
        private void action_CdmaSMS()
        {
            label_FunctionSelect.Text = "CDMA SMS";
            if (AppFunctionIndex != 3)
            {
                IsEnableDataVerify = false;
                //重設 Buffer Mapping 為空的狀態
                DGrid_BufferMapping.DataSource = null;
                DGrid_CardMapping.DataSource = null;

                AppFunctionIndex = 3;
                gCardDBBuilder.SelectPhoneCardDataTye(GAppUICTRL.PhoneCardDataBaseType.CdmaSMS);
                gBufferDBBuilder.SelectPhoneCardDataTye(GAppUICTRL.PhoneCardDataBaseType.CdmaSMS);
                label_CM_Info.Text = "Empty";
                label_BM_Info.Text = "Empty";

                //GridView 屬性設置
                //Gview 上欄位不能直接修改
                DGrid_CardMapping.AllowUserToAddRows = false;

                //Gview 欄位大小自動調整
                DGrid_CardMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                DGrid_CardMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

                DGrid_BufferMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                DGrid_BufferMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                IsEnableDataVerify = true;
            }
        }

        /// <summary>
        /// Same pattern as action_CdmaSMS, for GSM SMS. It also allows users to resize columns, so
        /// long message texts can be widened by hand.
        /// </summary>
        private void action_SMS()
        {
            label_FunctionSelect.Text = "GSM SMS";

            if (AppFunctionIndex != 2)
            {
                IsEnableDataVerify = false;
                //重設 Buffer Mapping 為空的狀態
                DGrid_BufferMapping.DataSource = null;
                DGrid_CardMapping.DataSource = null;

                AppFunctionIndex = 2;
                gCardDBBuilder.SelectPhoneCardDataTye(GAppUICTRL.PhoneCardDataBaseType.GsmSMS);
                gBufferDBBuilder.SelectPhoneCardDataTye(GAppUICTRL.PhoneCardDataBaseType.GsmSMS);
                label_CM_Info.Text = "Empty";
                label_BM_Info.Text = "Empty";

                //Gview 上欄位可調整，此去適合在千字字串欄位
                DGrid_CardMapping.AllowUserToResizeColumns = true;
                DGrid_BufferMapping.AllowUserToResizeColumns = true;

                //Gview 欄位大小自動調整
                DGrid_CardMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                DGrid_CardMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

                DGrid_BufferMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                DGrid_BufferMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                IsEnableDataVerify = true;
            }
        }

        /// <summary>
        /// Same pattern for ADN, with Fill column sizing. CardResetOperationForUI calls it after
        /// every reset, so a reset returns the form to ADN mode and clears both grids whenever an
        /// SMS mode was active.
        /// </summary>
        private void action_ADN()
        {
            label_FunctionSelect.Text = "GSM/CDMA ADN";

            //Card Mapping using ADN Function
            if (AppFunctionIndex != 1)
            {
                IsEnableDataVerify = false;
                //重設 Buffer Mapping 為空的狀態
                DGrid_BufferMapping.DataSource = null;
                DGrid_CardMapping.DataSource = null;

                AppFunctionIndex = 1;
                gCardDBBuilder.SelectPhoneCardDataTye(GAppUICTRL.PhoneCardDataBaseType.GsmADN);
                gBufferDBBuilder.SelectPhoneCardDataTye(GAppUICTRL.PhoneCardDataBaseType.GsmADN);
                DGrid_BufferMapping.DataSource = null;
                DGrid_CardMapping.DataSource = null;
                label_CM_Info.Text = "Empty";
                label_BM_Info.Text = "Empty";

                //Gview 欄位大小自動調整
                DGrid_CardMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                DGrid_CardMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

                DGrid_BufferMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                DGrid_BufferMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                IsEnableDataVerify = true;
            }
        }

        /// <summary>
        /// Central status handler for builder events and direct calls. The message text is looked
        /// up by the enum's name. A positive ButtonProcessCostTime adds the cost-time text and "N
        /// (ms)". Zero or less shows the message alone, and NonoMessage blanks the label either
        /// way. It then updates PhoneCardOperationStatus and picks the label colour.
        /// </summary>
        private void CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum CtrlMessageIndex, Int64 ButtonProcessCostTime)
        {
            String tmpOriginalMessageString = gMLanXmlTagDB.FindXmlTag(CtrlMessageIndex.ToString());

            if (ButtonProcessCostTime > 0)
            {
                if (CtrlMessageIndex == GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageNonoMessage)
                {
                    label_AppState.Text = "";
                }
                else
                {
                    String TimeCostString = gMLanXmlTagDB.FindXmlTag("CtrlMessageCostTime");
                    // Retry chain for a failed reset that reports a positive time. Try 1 with
                    // IsSpecificCard false: times goes to 2 and reset runs again with true.
                    // Another failure: times goes to 3, timeout 5000 and I/O gap 32 are set, and
                    // reset runs again. A third failure shows the message. A chain that starts
                    // with IsSpecificCard true matches neither branch at times 1, so its first
                    // failure is shown at once.
                    if (CtrlMessageIndex == GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardResetOperationFial)
                    {
                        if (IsSpecificCard == false && times == 1)
                        {
                            times++;
                            IsSpecificCard = true;
                            Reset(IsSpecificCard);
                        }
                        else if (times == 2)
                        {
                            times++;
                            /*for low speed SIM card*/
                            GAppSys.GAppParamater.DefaultTimeOut = 5000;  // 4500->5000的 time-out 
                            GAppSys.GAppParamater.DefaultIOGapTime = 32;  // 16->32 的 IO-Gap 
                            IsSpecificCard = true;
                            Reset(IsSpecificCard);
                        }
                        else
                        {
                            label_AppState.Text = tmpOriginalMessageString + "    " + TimeCostString + ": " + ButtonProcessCostTime.ToString() + " (ms)";
                        }
                    }
                    else if (
                        CtrlMessageIndex == GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardReadFial ||
                        CtrlMessageIndex == GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardWriteFial)
                    {
                        label_AppState.Text = tmpOriginalMessageString + "    " + TimeCostString + ": " + ButtonProcessCostTime.ToString() + " (ms)";
                    }
                    else
                    {
                        label_AppState.Text = tmpOriginalMessageString + "    " + TimeCostString + ": " + ButtonProcessCostTime.ToString() + " (ms)";
                    }
                }
            }
            else
            {
                if (CtrlMessageIndex == GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageNonoMessage)
                {
                    label_AppState.Text = "";
                }
                else
                {
                    label_AppState.Text = tmpOriginalMessageString;
                }
            }

            // Reset, read or write success sets PhoneCardOperationStatus and re-enables Card Read.
            // The three failures clear the status, so timer1 disables Card Write on its next tick.
            // Other messages leave the status as it was.
            switch (CtrlMessageIndex)
            {
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardResetOperationFial:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardReadFial:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardWriteFial:
                    PhoneCardOperationStatus = false;
                    break;

                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardResetOperationSucess:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardReadSuccess:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardWriteSuccess:
                    PhoneCardOperationStatus = true;
                    button_CM_CardRead.Enabled = true;
                    break;
            }

            // Failure, PIN-entry and validation messages turn the label red. Every other message
            // turns it black, so the next normal message clears an earlier red.
            switch (CtrlMessageIndex)
            {
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardResetOperationFial:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardReadFial:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardWriteFial:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageInfoDataSaveFial:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageInfoDataLoadFial:

                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyDeviceError:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyInputError:

                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageDataVerify_OverLength:
                case GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageDataVerify_ErrorFormat:
                    label_AppState.ForeColor = Color.Red;
                    break;
                default:
                    label_AppState.ForeColor = Color.Black;
                    break;
            }
        }

        /// <summary>
        /// Used only for the over-length case. It appends the limit to the message text and always
        /// shows it in red.
        /// </summary>
        private void CtrlRecordDataLenMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum CtrlMessageIndex, Int32 LimitLen)
        {
            String tmpOriginalMessageString = gMLanXmlTagDB.FindXmlTag(CtrlMessageIndex.ToString());
            label_AppState.Text = String.Concat(tmpOriginalMessageString, LimitLen);
            label_AppState.ForeColor = Color.Red;
        }

        /// <summary>
        /// gCardDBBuilder calls this during card I/O. ProgressBar throws if Value is outside
        /// Minimum..Maximum, so the caller must pass a current value within range. The bar hides
        /// once current equals max, which makes it disappear at the end of a transfer.
        /// </summary>
        private void CardIOProgess(Int32 maxvalue, Int32 minvalue, Int32 currentvalue)
        {
            progressBar_CardStreamIOProgess.Maximum = maxvalue;
            progressBar_CardStreamIOProgess.Minimum = minvalue;
            progressBar_CardStreamIOProgess.Value = currentvalue;
            if (currentvalue == maxvalue)
            {
                progressBar_CardStreamIOProgess.Visible = false;
            }
            else
            {
                progressBar_CardStreamIOProgess.Visible = true;
            }
        }

        /// <summary>
        /// Resets the card, then asks the card whether a PIN is needed and, if so, opens the PIN
        /// box. The box is modeless, so Reset returns at once, and a CardRead that follows in the
        /// caller runs before the PIN has been entered.
        /// </summary>
        private void Reset(Boolean aSpecificCard)
        {
            CardResetOperationForUI(aSpecificCard);
            // Verify CHV
            Boolean needVerify = GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CheckCardPINCode();
            if (needVerify)
            {
                VerifyPINCode();
            }
        }

        /// <summary>
        /// Verification is off while the grid is rebound. Only a successful read binds the card
        /// grid to the builder's table, turns off header sorting and, in SMS modes, hides and
        /// colours by the last column. A failed read leaves the grid bound as it was.
        /// </summary>
        private void CardRead()
        {
            IsEnableDataVerify = false;
            if (gCardDBBuilder.CardRead())
            {
                //取出正確的資料表
                DGrid_CardMapping.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                DGrid_CardMapping.DataSource = gCardDBBuilder.InfoDataTable;
                DisableSort(DGrid_CardMapping);

                if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
                {
                    DGrid_CardMapping.Columns[DGrid_CardMapping.ColumnCount - 1].Visible = false;
                    ClassifyMsgWithColor(DGrid_CardMapping);
                }
            }
            IsEnableDataVerify = true;
        }

        /// <summary>
        /// Handles the card-side buttons. Reset starts a fresh retry chain, with times 1 and
        /// IsSpecificCard taken from LowTimerCard. Read resets first only when the card type is
        /// EmptyCard. Write first gives the builder the grid's table, so edits made in the grid are
        /// what gets written. Save passes true so SaveFile writes the card grid.
        /// </summary>
        private void CardMapping_CallCtrlFunctionEvent(GAppUserInterface.UiCtrlButtonEnum CtrlFunctionID)
        {
            switch (CtrlFunctionID)
            {
               case GAppUserInterface.UiCtrlButtonEnum.ButtonCardResetOperation:
                    times = 1;
                    IsSpecificCard = GetLowTimerParam();
                    Reset(IsSpecificCard);
                    break;
               case GAppUserInterface.UiCtrlButtonEnum.ButtonCardRead:
                    if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == GAppDataCTRL.IndentifyCardInformation.CardTypeEnum.EmptyCard)
                    {
                        times = 1;
                        IsSpecificCard = GetLowTimerParam();
                        Reset(IsSpecificCard);
                    }
                    isSpecOpenSDMMC = false;
                    CardRead();
                    break;
                case GAppUserInterface.UiCtrlButtonEnum.ButtonCardWrite:
                    gCardDBBuilder.InfoDataTable = (DataTable)DGrid_CardMapping.DataSource;
                    gCardDBBuilder.CardWrite();
                    break;
                case GAppUserInterface.UiCtrlButtonEnum.ButtonInfoDataSave:
                    SaveFile(true);
                    break;
               case GAppUserInterface.UiCtrlButtonEnum.ButtonCardBaseResetOperation:
                    break;
            }
        }

        /// <summary>
        /// Colours each row by the string in its last cell: "1", "3", "5" and "7" each get their
        /// own colour, and anything else, including null, gets white. The cast expects a string or
        /// null in that cell. The SMS action form calls this again through gClassifyEvent after
        /// reordering rows.
        /// </summary>
        private void ClassifyMsgWithColor(DataGridView aDataGridView)
        {
            Int32 rowCount = aDataGridView.RowCount;
            Int32 columnCount = aDataGridView.ColumnCount - 1;
            Color backColor = Color.White;

            String dataStringValue = String.Empty;

            for (Int32 i = 0; i < rowCount; i++)
            {
                dataStringValue = (String)aDataGridView.Rows[i].Cells[columnCount].Value;
                if (dataStringValue == "1")
                    backColor = Color.FromArgb(246, 234, 200);
                else if (dataStringValue == "3")
                    backColor = Color.FromArgb(245, 240, 242);
                else if (dataStringValue == "5")
                    backColor = Color.FromArgb(214, 230, 232);
                else if (dataStringValue == "7")
                    backColor = Color.FromArgb(218, 238, 154);
                else
                    backColor = Color.White;

                aDataGridView.Rows[i].DefaultCellStyle.BackColor = backColor;
            }
        }

        /// <summary>
        /// Sorting is turned off before any buffer action runs. Load goes to OpenFile and Save to
        /// SaveFile(false). Delete removes the rows selected in table 1 through the builder,
        /// rebinds the grid and moves the binding position to the first selected index. Example: a
        /// selection list of {4, 7} leaves position 4, and no selection leaves position 0.
        /// </summary>
        private void BufferMapping_CallCtrlFunctionEvent(GAppUserInterface.UiCtrlButtonEnum CtrlFunctionID)
        {
            DisableSort(DGrid_BufferMapping);

            switch (CtrlFunctionID)
            {
                case GAppUserInterface.UiCtrlButtonEnum.ButtonInfoDataLoad: OpenFile(); break;
                case GAppUserInterface.UiCtrlButtonEnum.ButtonInfoDataSave: SaveFile(false); break;
                case GAppUserInterface.UiCtrlButtonEnum.ButtonDeleteRecordData:
                    IsEnableDataVerify = false;

                    Int32[] tmpSelective_SourceDataRowSetIndexArray = gDualTable.GetDataTableSelectIndexList(1);
                    Int32 tmpNewSelectedRowIndex = 0;
                    if (tmpSelective_SourceDataRowSetIndexArray != null && tmpSelective_SourceDataRowSetIndexArray.Length > 0)
                    {
                            tmpNewSelectedRowIndex = tmpSelective_SourceDataRowSetIndexArray[0];
                    }

                    gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
                    gBufferDBBuilder.DeleteSelectRecordData(tmpSelective_SourceDataRowSetIndexArray);

                    DGrid_BufferMapping.DataSource = gBufferDBBuilder.InfoDataTable;

                    if (DGrid_BufferMapping.DataSource != null)
                    {
                            CurrencyManager tmpBufferMappingRecordManager = (CurrencyManager)this.BindingContext[DGrid_BufferMapping.DataSource];
                            tmpBufferMappingRecordManager.Position = tmpNewSelectedRowIndex;
                    }
                    if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
                    {
                        ClassifyMsgWithColor(DGrid_BufferMapping);
                    }
                    IsEnableDataVerify = true;

                    break;
            }
        }

        /// <summary>
        /// Table 0 updates the card counter and table 1 the buffer counter. Example: 3 selected of
        /// 250 rows shows "3/250".
        /// </summary>
        private void DataTableChangeSelectDelegateFunctionEvent(Int32 tableIndx, Int32 selectedRowCount, Int32 totalRowCount)
        {
            if (tableIndx == 0)
            {
                label_CM_Info.Text = String.Format("{0}/{1}", selectedRowCount, totalRowCount);
            }

            if (tableIndx == 1)
            {
                label_BM_Info.Text = String.Format("{0}/{1}", selectedRowCount, totalRowCount);
            }
        }

        /// <summary>
        /// Stops both timers and times the reset with a stopwatch. On success it reads the card
        /// information, shows the type name, unbinds the card grid and reports success with the
        /// elapsed milliseconds. An elapsed time of 0 ms shows the message without a time suffix.
        /// After any reset attempt, type 1 cards make the SMS menu visible, action_ADN runs and
        /// timer1 restarts.
        /// </summary>
        private void CardResetOperationForUI(Boolean aSpecificCard)
        {
            Stopwatch tmpStopwatch = new Stopwatch();

            timer_CardReset.Enabled = false;

            {
                Boolean cardInsertStatus = GsmDevice.DeviceStatus.GsmCardInsert;
                Boolean cardReadyStatus = GsmDevice.DeviceStatus.GsmCardReady;

                cardInsertStatus = true;

                if (cardInsertStatus)
                {
                    timer_CardReset.Enabled = false;
                    timer1.Enabled = false;

                    tmpStopwatch.Reset();
                    tmpStopwatch.Start();

                    button_ADN.Visible = true;

                    if (gCardDBBuilder.CardResetOperation(aSpecificCard))
                    {
                        GAppDataCTRL.IndentifyCardInformation.CardInformationManage.GetCardInformation();
                        label_CardTypeName.Text = GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardTypeName;
                        DGrid_CardMapping.DataSource = null;

                        tmpStopwatch.Stop();
                        CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessageCardResetOperationSucess, tmpStopwatch.ElapsedMilliseconds);
                    }

                    if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == 1)
                    {
                        //讓手機知道卡片類型為 SIM 型態
                        MenuItem_SMS.Visible = true;
                    }
                    action_ADN();

                    timer1.Enabled = true;
                }
                else
                {
                    DGrid_CardMapping.DataSource = null;
                    label_CardTypeName.Text = "Not Insert";
                    CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePleaseInsertCard, 1);
                }
            }
        }

        /// <summary>
        /// When enabled, this polls device status every 1000 ms and stops itself on each tick. It
        /// re-arms itself and timer1 only while a card is inserted but not ready, so a ready card
        /// ends the polling. With no card inserted it clears the card grid and reports the insert
        /// message with cost 1, so the label ends in "1 (ms)".
        /// </summary>
        private void timer_CardReset_Tick(object sender, EventArgs e)
        {
            Boolean cardInsertStatus = GsmDevice.DeviceStatus.GsmCardInsert;
            Boolean cardReadyStatus = GsmDevice.DeviceStatus.GsmCardReady;
            timer_CardReset.Enabled = false;

            if (cardInsertStatus)
            {
                if (cardReadyStatus == false)
                {
                    timer_CardReset.Enabled = false;
                    timer1.Enabled = false;
                    timer_CardReset.Enabled = true;
                    timer1.Enabled = true;
                }
            }
            else
            {
                DGrid_CardMapping.DataSource = null;
                label_CardTypeName.Text = "Not Insert";
                CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePleaseInsertCard, 1);
            }
        }

        /// <summary>
        /// The default entry maps to head name "default". Any other encoding name is looked up, and
        /// an unknown one (empty head name) also falls back to "default". The head name is saved as
        /// LanguageSetting, which GAppLanguageSetting reads on the next start.
        /// </summary>
        private void gMultiLanguageSelectBox_ChangeLanguageEventProcessFunction(String LanguageEncodingName)
        {
            String tmpChangeXmlLanguageTagFileName = "";
            String tmpHeadname = "default";

            if (LanguageEncodingName == "default (Windows Language Setting)")
            {
                tmpHeadname = "default";
                tmpChangeXmlLanguageTagFileName = gMLanguageFacade.getLanguageXmlFileNameWithHeadName(tmpHeadname);
            }
            else
            {
                tmpHeadname = gMLanguageFacade.getHeadNameWithEncodingName(LanguageEncodingName);

                if (tmpHeadname == "")
                    tmpHeadname = "default";

                tmpChangeXmlLanguageTagFileName = gMLanguageFacade.getLanguageXmlFileNameWithHeadName(tmpHeadname);
            }
            
            ChangeMultiLanguage(tmpChangeXmlLanguageTagFileName);

            gConfigXmlTagList.XmlTagModify("LanguageSetting", tmpHeadname);
            gConfigXmlTagList.SaveXmlTagFile("AppConfig.xml");
        }

        /// <summary>
        /// Handler for the PIN request box's disableEvent. A result of 0 from DisableCHV means the
        /// command ran, and the two status bytes then decide the outcome. 0x90 0x00 refreshes card
        /// information and shows the success text, 0x98 0x08 shows the DisableIsOK text, and 0x98
        /// 0x04 shows the failure with PINCodeInputTime() as the remaining count. Other byte pairs
        /// show nothing. pinCodeString must not be null.
        /// </summary>
        public void gDisablePINCodeEventProcessFunction(String pinCodeString)
        {

            Regex tmpRegex1 = new Regex(@"^[0-9]+$");
            Int32 tmpApduResut = 255;

            // The PIN has to be 1 to 8 digits. An empty string or any other character fails the
            // test and gets the input-error message.
            if (pinCodeString.Length <= 8 && tmpRegex1.IsMatch(pinCodeString))
            {
                tmpApduResut = ApduCMD.DisableCHV(pinCodeString);
                  if (tmpApduResut == 0)
                  {
                      //判斷是否成功驗證
                      if (ApduCMD.ApduCmdStatus[0] == 0x90 && ApduCMD.ApduCmdStatus[1] == 0)
                      {
                          GAppDataCTRL.IndentifyCardInformation.CardInformationManage.GetCardInformation();
                          MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeDisableSuccess.ToString()));
                      }

                      //判斷是否重複執行
                      if (ApduCMD.ApduCmdStatus[0] == 0x98 && ApduCMD.ApduCmdStatus[1] == 0x08)
                      {
                          MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeDisableIsOK.ToString()));
                      }


                      //判斷錯誤訊息 , 並顯示"剩下次數"錯誤訊息
                      if (ApduCMD.ApduCmdStatus[0] == 0x98 && ApduCMD.ApduCmdStatus[1] == 0x04)
                      {
                          /*
                           * 顯示剩餘次數
                           * */
                          MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeDisableFail.ToString()) + ". " + GAppDataCTRL.IndentifyCardInformation.CardInformationManage.PINCodeInputTime() + " Remaining", "Warnning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                      }
                  }
                  else
                  {
                      // A cost of 10 makes the status label add "10 (ms)" to the device-error
                      // text, and the label turns red.
                      CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyDeviceError, 10);
                  }
            }
            else
            {
                CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyInputError, 10);
            }
        }

        /// <summary>
        /// Mirror of the disable handler for enableEvent, using EnableCHV and the Enable message
        /// texts. The same input rule applies: 1 to 8 characters, each an ASCII digit 0-9.
        /// </summary>
        public void gEnablePINCodeEventProcessFunction(String pinCodeString)
        {
            Regex tmpRegex1 = new Regex(@"^[0-9]+$");
            Int32 tmpApduResut = 255;

            if (pinCodeString.Length <= 8 && tmpRegex1.IsMatch(pinCodeString))
            {
                tmpApduResut = ApduCMD.EnableCHV(pinCodeString);
                  if (tmpApduResut == 0)
                  {
                      //判斷是否成功驗證
                      if (ApduCMD.ApduCmdStatus[0] == 0x90 && ApduCMD.ApduCmdStatus[1] == 0)
                      {
                          GAppDataCTRL.IndentifyCardInformation.CardInformationManage.GetCardInformation();
                          MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeEnableSuccess.ToString()));
                      }
                      //判斷是否重複執行
                      if (ApduCMD.ApduCmdStatus[0] == 0x98 && ApduCMD.ApduCmdStatus[1] == 0x08)
                      {
                          MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeEnableIsOK.ToString()));
                      }


                      //判斷錯誤訊息 , 並顯示"剩下次數"錯誤訊息
                      if (ApduCMD.ApduCmdStatus[0] == 0x98 && ApduCMD.ApduCmdStatus[1] == 0x04)
                      {
                          /*
                           * 顯示剩餘次數
                           * */
                          MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeEnableFail.ToString()) + ". " + GAppDataCTRL.IndentifyCardInformation.CardInformationManage.PINCodeInputTime() + " Remaining", "Warnning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                      }
                  }
                  else
                  {
                      CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyDeviceError, 10);
                  }
            }
            else
            {
                CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyInputError, 10);
            }
        }
        /// <summary>
        /// Both the old and the new PIN must be 1 to 8 digits. The repeat is only compared with the
        /// new PIN, and a mismatch shows a message and returns before any card command is sent. On
        /// 0x98 0x04 the change-failure message, unlike the other handlers, shows no remaining
        /// count.
        /// </summary>
        public void gChangePINCodeEventProcessFunction(String oldPINCodeStr, String newPINCodeStr, String repeatNewPINCodeStr)
        {
            Regex tmpRegex1 = new Regex(@"^[0-9]+$");
            Int32 tmpApduResut = 255;

            if (oldPINCodeStr.Length <= 8 && tmpRegex1.IsMatch(oldPINCodeStr)
                && tmpRegex1.IsMatch(newPINCodeStr) && newPINCodeStr.Length <= 8)
            {
                //Change Code
                if (newPINCodeStr != repeatNewPINCodeStr)
                {
                    MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeChangeIsValidation.ToString()));
                    return;
                }

                tmpApduResut = ApduCMD.ChangeCHV(1, oldPINCodeStr, newPINCodeStr);
                if (tmpApduResut == 0)
                {
                    //判斷是否成功驗證
                    if (ApduCMD.ApduCmdStatus[0] == 0x90 && ApduCMD.ApduCmdStatus[1] == 0)
                    {
                        GAppDataCTRL.IndentifyCardInformation.CardInformationManage.GetCardInformation();
                        MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeChangeSuccess.ToString()));
                    }
                    //判斷是否重複執行
                    if (ApduCMD.ApduCmdStatus[0] == 0x98 && ApduCMD.ApduCmdStatus[1] == 0x08)
                    {
                        MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeChangeIsOK.ToString()));
                    }

                    //判斷錯誤訊息 , 並顯示"剩下次數"錯誤訊息
                    if (ApduCMD.ApduCmdStatus[0] == 0x98 && ApduCMD.ApduCmdStatus[1] == 0x04)
                    {
                        MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeChangeFail.ToString()));
                        return;
                    }
                }
                else
                {
                    CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyDeviceError, 10);
                }
            }
            else
            {
                CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyInputError, 10);
            }
        }

        /// <summary>
        /// Handler for the PIN verify box, using VerifyCHV with the same input rule and status-byte
        /// checks as the request handlers. Success refreshes card information so later calls see
        /// the card's new PIN state.
        /// </summary>
        private void gPinCodeVerifyAboutBox_PinCodeVerifyEventProcessFunction(String pinCodeString)
        {
            Regex tmpRegex1 = new Regex(@"^[0-9]+$");
            Int32 tmpApduResut = 255;

            if (pinCodeString.Length <= 8 && tmpRegex1.IsMatch(pinCodeString))
            {
                tmpApduResut = ApduCMD.VerifyCHV(1, pinCodeString);
                if (tmpApduResut == 0)
                {
                    //判斷是否成功驗證
                    if (ApduCMD.ApduCmdStatus[0] == 0x90 && ApduCMD.ApduCmdStatus[1] == 0)
                    {
                        GAppDataCTRL.IndentifyCardInformation.CardInformationManage.GetCardInformation();
                        MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifySuccess.ToString()));
                    }
                    //判斷是否重複執行
                    if (ApduCMD.ApduCmdStatus[0] == 0x98 && ApduCMD.ApduCmdStatus[1] == 0x08)
                    {
                        MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyIsOK.ToString()));
                    }
                    //判斷錯誤訊息 , 並顯示"剩下次數"錯誤訊息
                    if (ApduCMD.ApduCmdStatus[0] == 0x98 && ApduCMD.ApduCmdStatus[1] == 0x04)
                    {
                        // The message text and the count are joined with no separator. Example: a
                        // count of 2 gives "<text>2 Remaining".
                        MessageBox.Show(gMLanXmlTagDB.FindXmlTag(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyFial.ToString()) + GAppDataCTRL.IndentifyCardInformation.CardInformationManage.PINCodeInputTime() + " Remaining", "Warnning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyDeviceError, 10);
                }
            }
            else
            {
                CtrlMessageChangeEventProcessFunction(GAppUICTRL.UiTableCtrlMessageEnum.CtrlMessagePinCodeVerifyInputError, 10);
            }
        }

        /// <summary>
        /// The 5000 ms timer stops itself on its first tick, so each enable gives a single
        /// automatic check.
        /// </summary>
        private void timer_AppVersionCheck_Tick(object sender, EventArgs e)
        {
            timer_AppVersionCheck.Enabled = false;
            GAppVersionCheck();
        }

        /// <summary>
        /// Stopping the timer here means a manual check also cancels an automatic one still
        /// waiting. The about box gets its labels from the language table, and the current version
        /// and check URL from the config, before StartVersionCheck.
        /// </summary>
        public void GAppVersionCheck()
        {
            timer_AppVersionCheck.Enabled = false;

            if (gAppVersionAboutBox != null)
            {
                gAppVersionAboutBox.Dispose();
            }
            gAppVersionAboutBox = new ApplicationVersionAboutBox();
            gAppVersionAboutBox.AboutBoxTitleString = gMLanXmlTagDB.FindXmlTag("AppVersionCheckAboutBoxTitle");
            gAppVersionAboutBox.LabelProductNameString = gMLanXmlTagDB.FindXmlTag("LabelProductName");
            gAppVersionAboutBox.LabelCompanyNameString = gMLanXmlTagDB.FindXmlTag("LabelCompanyName");
            gAppVersionAboutBox.LabelCurrentVersionString = gMLanXmlTagDB.FindXmlTag("LabelAppVersion");
            gAppVersionAboutBox.CurrentVersionString = gConfigXmlTagList.FindXmlTag("ApplicationVersionNumber");
            gAppVersionAboutBox.LabelNewVersionString = gMLanXmlTagDB.FindXmlTag("LabelServiceVersion");
            gAppVersionAboutBox.VersionServiceURL = gConfigXmlTagList.FindXmlTag("CheckApplicationVersionUrl");
            gAppVersionAboutBox.NotConnectServer = gMLanXmlTagDB.FindXmlTag("CtrlMessageNotConnectServer");
            gAppVersionAboutBox.StartVersionCheck();
        }

        /// <summary>
        /// RowIndex -1 is the column-header row. The hand cursor shows there because a header click
        /// changes the selection mode.
        /// </summary>
        private void DGrid_CardMapping_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                DGrid_CardMapping.Cursor = Cursors.Hand;
            }
            else
            {
                DGrid_CardMapping.Cursor = Cursors.Default;
            }
        }

        private void DGrid_BufferMapping_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                DGrid_BufferMapping.Cursor = Cursors.Hand;
            }
            else
            {
                DGrid_BufferMapping.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilt on each open, with both the language and config tables passed in, so the box
        /// reflects the current language.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gAboutBox != null)
            {
                gAboutBox.Dispose();
            }
            gAboutBox = new AboutBox();
            gAboutBox.setLangSetting(gMLanXmlTagDB, gConfigXmlTagList);
            //取得 Language 設定的字串
            gAboutBox.LabelRegardString = gMLanXmlTagDB.FindXmlTag("AboutBoxRegard");
            gAboutBox.LabelAboutString = gMLanXmlTagDB.FindXmlTag("AboutMsg");
            gAboutBox.LabelCopyrightString = gMLanXmlTagDB.FindXmlTag("Copyright");
            gAboutBox.ButtonUpdateString = gMLanXmlTagDB.FindXmlTag("MenuAppVersionCheck");

            gAboutBox.Show();
        }

        private void pin_verify_item_Click(object sender, EventArgs e)
        {
            VerifyPINCode();
        }

        /// <summary>
        /// The box receives the current CheckCardPINCode result to show the PIN state. Its enable
        /// and disable requests come back to gEnablePINCodeEventProcessFunction and
        /// gDisablePINCodeEventProcessFunction.
        /// </summary>
        private void pin_request_item_Click(object sender, EventArgs e)
        {
            if (gPinCodeRequestAboutBox != null)
            {
                gPinCodeRequestAboutBox.Dispose();
            }
            gPinCodeRequestAboutBox = new PinCodeRequestForm(gConfigXmlTagList);
            gPinCodeRequestAboutBox.enableEvent += gEnablePINCodeEventProcessFunction;
            gPinCodeRequestAboutBox.disableEvent += gDisablePINCodeEventProcessFunction;
            gPinCodeRequestAboutBox.CheckPinState(GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CheckCardPINCode());
            gPinCodeRequestAboutBox.Text = gMLanXmlTagDB.FindXmlTag("CardPinRequestCodeAboutBoxTitle");
            gPinCodeRequestAboutBox.groupBox1.Text = gMLanXmlTagDB.FindXmlTag("PinRequest");

            try
            {
                gPinCodeRequestAboutBox.PINCodeRequestAction.Image = new Bitmap(Application.StartupPath + "\\" + gConfigXmlTagList["OKImg"]);
                gPinCodeRequestAboutBox.button2.Image = new Bitmap(Application.StartupPath + "\\" + gConfigXmlTagList["CancelImg"]);
            }
            catch (Exception)   //若 Config.xml 不存在時 , 錯誤處理
            {
            }

            gPinCodeRequestAboutBox.org_PINCode_Lab.Text = gMLanXmlTagDB.FindXmlTag("LabelPINCodeRequest");
            gPinCodeRequestAboutBox.Pin_status_Lab.Text = gMLanXmlTagDB.FindXmlTag("LabelPINCodeStatus");
            gPinCodeRequestAboutBox.Show();
        }

        /// <summary>
        /// The change request returns three strings (old, new, repeated new) to
        /// gChangePINCodeEventProcessFunction.
        /// </summary>
        private void change_code_item_Click(object sender, EventArgs e)
        {
            if (gPinCodeChangeAboutBox != null)
            {
                gPinCodeChangeAboutBox.Dispose();
            }
            gPinCodeChangeAboutBox = new PinCodeChangeForm();
            gPinCodeChangeAboutBox.changeCode += gChangePINCodeEventProcessFunction;
            gPinCodeChangeAboutBox.Text = gMLanXmlTagDB.FindXmlTag("CardPinChangeCodeAboutBoxTitle");
            gPinCodeChangeAboutBox.old_PIN_Lab.Text = gMLanXmlTagDB.FindXmlTag("LabelOldPINCodeChange");
            gPinCodeChangeAboutBox.new_PIN_Lab.Text = gMLanXmlTagDB.FindXmlTag("LabelNewPINCodeChange");
            gPinCodeChangeAboutBox.groupBox1.Text = gMLanXmlTagDB.FindXmlTag("PinChange");
            gPinCodeChangeAboutBox.repeat_new_PIN_Lab.Text = gMLanXmlTagDB.FindXmlTag("LabelRepeatNewPINCodeChange");
            try
            {
                gPinCodeChangeAboutBox.btnOK.Image = new Bitmap(Application.StartupPath + "\\" + gConfigXmlTagList["OKImg"]);
                gPinCodeChangeAboutBox.btnCancel.Image = new Bitmap(Application.StartupPath + "\\" + gConfigXmlTagList["CancelImg"]);
            }
            catch (Exception)   //若 Config.xml 不存在時 , 錯誤處理
            {
            }

            gPinCodeChangeAboutBox.Show();
        }

        /// <summary>
        /// Sorting is turned off first because DataGridView throws InvalidOperationException when
        /// switched to ColumnHeaderSelect while any column still has SortMode Automatic.
        /// </summary>
        private void DGrid_CardMapping_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DisableSort((DataGridView)sender);
                ((DataGridView)sender).SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            }
        }

        /// <summary>
        /// A row-header click switches back to full-row selection, which the copy, delete and
        /// counter logic work with.
        /// </summary>
        private void DGrid_CardMapping_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ((DataGridView)sender).SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Setting every column to Programmatic stops header clicks from sorting the rows. It must
        /// run again after each rebind, because new columns come with their default sort mode.
        /// </summary>
        private void DisableSort(DataGridView aDataGridView)
        {
            Int32 length = aDataGridView.ColumnCount;

            for (Int32 i = 0; i < length; i++)
            {
                aDataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
            }
        }

        private void DGrid_BufferMapping_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DisableSort((DataGridView)sender);
                ((DataGridView)sender).SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            }
        }

        private void DGrid_BufferMapping_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ((DataGridView)sender).SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// A right-click on a cell opens the record action form for the grid that was clicked.
        /// </summary>
        private void DGrid_CardMapping_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && (DataGridView)sender != null)
            {
                RecordAction((DataGridView)sender, e.Location);
            }
        }

        private void DGrid_BufferMapping_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && (DataGridView)sender != null)
            {
                RecordAction((DataGridView)sender, e.Location);
            }
        }

        /// <summary>
        /// ADN mode opens the ADN action form, and the SMS modes open the SMS form with
        /// gClassifyEvent wired to ClassifyMsgWithColor so rows are coloured again after
        /// reordering. The form opens at the mouse pointer, and any previous form is disposed
        /// first.
        /// </summary>
        private void RecordAction(DataGridView aDataGridView, Point aLocation)
        {
            if (AppFunctionIndex == 1)
            {
                if (adnActionForm != null)
                {
                    adnActionForm.Dispose();
                }
                adnActionForm = new AdnRecordDataActionForm(aDataGridView);
                adnActionForm.Location = Control.MousePosition;
                adnActionForm.btnOrder_name.Text = gMLanXmlTagDB.FindXmlTag("OrderName");
                adnActionForm.btn_Order_pn.Text = gMLanXmlTagDB.FindXmlTag("OrderPN");
                adnActionForm.btn_Order_mail.Text = gMLanXmlTagDB.FindXmlTag("OrderMail");
                adnActionForm.btn_auto_merge.Text = gMLanXmlTagDB.FindXmlTag("Merge");
                adnActionForm.btn_order_number.Text = gMLanXmlTagDB.FindXmlTag("OrderNumber");
                adnActionForm.Show();
            }
            else if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
            {
                if (smsActionForm != null)
                {
                    smsActionForm.Dispose();
                }
                smsActionForm = new SMSRecordDataActionForm(aDataGridView);
                smsActionForm.gClassifyEvent += ClassifyMsgWithColor;
                smsActionForm.Location = Control.MousePosition;
                smsActionForm.btn_order_pn.Text = gMLanXmlTagDB.FindXmlTag("OrderPN");
                smsActionForm.btn_order_context.Text = gMLanXmlTagDB.FindXmlTag("OrderContext");
                smsActionForm.btn_order_time.Text = gMLanXmlTagDB.FindXmlTag("OrderTime");
                smsActionForm.btn_order_number.Text = gMLanXmlTagDB.FindXmlTag("OrderNumber");
                smsActionForm.Show();
            }
        }

        /// <summary>
        /// Prints only the card grid, with headings taken from the language table.
        /// </summary>
        private void MenuItem_Print_Click(object sender, EventArgs e)
        {
            PrintGridDocument.Print_DataGridView(DGrid_CardMapping, gMLanXmlTagDB);
        }

        /// <summary>
        /// Writes 0 to device register 13, the reverse of the 1 written on Load, then closes
        /// whichever form is active, which is this one when the menu is used here. FormClosing
        /// writes 0 again.
        /// </summary>
        private void MenuItem_AppEnd_Click(object sender, EventArgs e)
        {
            GsmDevice.GDevRegister.Write(13, (UInt16)0);
            IsEnableDataVerify = false;
            Form.ActiveForm.Close();
        }

        /// <summary>
        /// Save As stays disabled from design time until a buffer load succeeds.
        /// </summary>
        private void VisableSaveAction()
        {
            MenuItem_SaveAs.Enabled = true;
        }

        /// <summary>
        /// Called back by InwardForm's _gLoadTxtEvent with the file name and the chosen column
        /// order. On success it binds the buffer grid the same way OpenFile does for Excel and XML.
        /// The ColumnCount check avoids indexing a grid with no columns.
        /// </summary>
        private void loadTxt(String aFileName, Int32[] aOrder)
        {
            if (gBufferDBBuilder.LoadTXTInfo(aFileName, aOrder))
            {
                DGrid_BufferMapping.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                DGrid_BufferMapping.DataSource = gBufferDBBuilder.InfoDataTable;
                DisableSort(DGrid_BufferMapping);

                if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
                {

                    if (DGrid_BufferMapping.ColumnCount > 0)
                    {
                        DGrid_BufferMapping.Columns[DGrid_BufferMapping.ColumnCount - 1].Visible = false;
                        ClassifyMsgWithColor(DGrid_BufferMapping);
                    }
                }
                VisableSaveAction();
            }
            IsEnableDataVerify = true;
        }

        private void MenuItem_SaveTxt_Click(object sender, EventArgs e)
        {
            SaveFileDialog tmpSaveFileDialog = new SaveFileDialog();
            tmpSaveFileDialog.Filter = "Text File (*.txt)|*.txt";
            DialogResult todoAction = tmpSaveFileDialog.ShowDialog();

            if (todoAction != DialogResult.Cancel)
            {
                gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
                gBufferDBBuilder.SaveTXTInfo(tmpSaveFileDialog.FileName);
            }
        }

        /// <summary>
        /// FilterIndex is 1-based: 1 is TXT, 2 is Excel, 3 is XML. Excel and XML load at once. TXT
        /// only opens InwardForm to map text fields to card fields, and the load happens later in
        /// loadTxt.
        /// </summary>
        private void OpenFile()
        {
            IsEnableDataVerify = false;
            OpenFileDialog tmpOpenFileDialog = new OpenFileDialog();
            tmpOpenFileDialog.Filter = "Text File (*.txt)|*.txt|Excel File (*.xls)|*.xls|Xml File (*.xml)|*.xml";
            DialogResult todoAction = tmpOpenFileDialog.ShowDialog();

            if (todoAction != DialogResult.Cancel)
            {
                if (tmpOpenFileDialog.FilterIndex == 1)
                {
                    //inward
                    Int32[] tmpSourceArray = new Int32[0];

                    String[] restArray = new String[0];
                    // All record field names except the first are offered for mapping. Example:
                    // four names give three mappable fields. The list needs at least one name,
                    // because an empty list would make the array size -1, which throws.
                    String[] totalArray = gBufferDBBuilder.getPhoneDataBaseManage().PhoneCardDataProxy.RecordEncoding.DataCompoentsName;

                    restArray = new String[totalArray.Length - 1];
                    for (Int32 i = 1; i < totalArray.Length; i++)
                    {
                            restArray[i - 1] = totalArray[i];
                    }

                    if (inwardForm != null)
                    {
                        inwardForm.Dispose();
                    }
                    inwardForm = new InwardForm(tmpOpenFileDialog.FileName, restArray, new String[] { gMLanXmlTagDB.FindXmlTag("TextField"), gMLanXmlTagDB.FindXmlTag("PhoneCardField") }, gMLanXmlTagDB, ref tmpSourceArray);
                    inwardForm._gLoadTxtEvent += loadTxt;
                    inwardForm.Location = Control.MousePosition;
                    inwardForm.btnChangeMapping.Text = gMLanXmlTagDB.FindXmlTag("ChangeMapping");
                    inwardForm.labInwardInfo.Text = gMLanXmlTagDB.FindXmlTag("MapFields");
                    inwardForm.Show();
                }
                else if (tmpOpenFileDialog.FilterIndex == 2)
                {
                    //excel
                    //根據不同功能來決定 .xls 檔案的欄位數
                    Int32 excelColumnNumber = 0;
                    // The Excel column count depends on the mode: 4 for ADN and 6 for either SMS
                    // mode. Any other AppFunctionIndex passes 0.
                    if (AppFunctionIndex == 1)
                    {
                        excelColumnNumber = 4;
                    }
                    else if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
                    {
                        excelColumnNumber = 6;
                    }
                    if (gBufferDBBuilder.LoadEXCELInfo(tmpOpenFileDialog.FileName, excelColumnNumber))
                    {
                        DGrid_BufferMapping.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        DGrid_BufferMapping.DataSource = gBufferDBBuilder.InfoDataTable;
                        DisableSort(DGrid_BufferMapping);

                        if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
                        {
                            DGrid_BufferMapping.Columns[DGrid_BufferMapping.ColumnCount - 1].Visible = false;
                            ClassifyMsgWithColor(DGrid_BufferMapping);
                        }
                        VisableSaveAction();
                    }
                }
                else if (tmpOpenFileDialog.FilterIndex == 3)
                {
                    //xml
                    if (gBufferDBBuilder.LoadXMLInfo(tmpOpenFileDialog.FileName))
                    {
                        DGrid_BufferMapping.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        DGrid_BufferMapping.DataSource = gBufferDBBuilder.InfoDataTable;
                        DisableSort(DGrid_BufferMapping);

                        if (AppFunctionIndex == 2 || AppFunctionIndex == 3)
                        {
                            DGrid_BufferMapping.Columns[DGrid_BufferMapping.ColumnCount - 1].Visible = false;
                            ClassifyMsgWithColor(DGrid_BufferMapping);
                        }
                        VisableSaveAction();
                    }
                }
            }
            // This runs as soon as the dialog or InwardForm returns, before any later TXT load.
            // loadTxt turns the flag on again itself.
            IsEnableDataVerify = true;
        }

        private void MenuItem_Open_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        /// <summary>
        /// Saves one grid through gBufferDBBuilder in the chosen format. A card save (isSaveSIMCard
        /// true) gives the builder the card grid's table. A cancelled dialog changes nothing.
        /// </summary>
        private void SaveFile(Boolean isSaveSIMCard)
        {
            SaveFileDialog tmpSaveFileDialog = new SaveFileDialog();
            tmpSaveFileDialog.Filter = "Text File (*.txt)|*.txt|Excel File (*.xls)|*.xls|Xml File (*.xml)|*.xml";
            DialogResult todoAction = tmpSaveFileDialog.ShowDialog();

            if (todoAction != DialogResult.Cancel)
            {
                if (tmpSaveFileDialog.FilterIndex == 1)
                {
                    // Both grids are saved through gBufferDBBuilder; after a card save it gets the
                    // buffer grid's table back below.
                    if (isSaveSIMCard)
                    {
                        gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_CardMapping.DataSource;
                    }
                    else
                    {
                        gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
                    }

                    gBufferDBBuilder.SaveTXTInfo(tmpSaveFileDialog.FileName);
                }
                else if (tmpSaveFileDialog.FilterIndex == 2)
                {
                    if (isSaveSIMCard)
                    {
                        gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_CardMapping.DataSource;
                    }
                    else
                    {
                        gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
                    }

                    gBufferDBBuilder.SaveEXCELInfo(tmpSaveFileDialog.FileName);
                }
                else if (tmpSaveFileDialog.FilterIndex == 3)
                {
                    if (isSaveSIMCard)
                    {
                        gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_CardMapping.DataSource;
                    }
                    else
                    {
                        gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
                    }

                    gBufferDBBuilder.SaveXMLInfo(tmpSaveFileDialog.FileName);
                }

                // After a card save the builder gets the buffer grid's table back. If the buffer
                // grid has no DataSource, the builder keeps the card table.
                if (isSaveSIMCard && DGrid_BufferMapping.DataSource != null)
                {
                    gBufferDBBuilder.InfoDataTable = (DataTable)DGrid_BufferMapping.DataSource;
                }
            }
        }


        private void MenuItem_SaveAs_Click(object sender, EventArgs e)
        {
            SaveFile(false);
        }


        /// <summary>
        /// Runs GsmCardResetOperation.RunReset only when IsNewSoluForSDMMC is set. It then writes 0
        /// to device register 13, the same write that Application END makes.
        /// </summary>
        private void NorteViaCardReaderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsNewSoluForSDMMC)
            {
                GAppIOCTRL.GAppOperation.GsmCardResetOperation.RunReset();
            }
            GsmDevice.GDevRegister.Write(13, (UInt16)0);
            
        }

        /// <summary>
        /// Writes 1 to device register 13 when the form loads, the counterpart of the 0 written on
        /// close.
        /// </summary>
        private void NorteViaCardReaderForm_Load(object sender, EventArgs e)
        {
            GsmDevice.GDevRegister.Write(13, (UInt16)1);
        }

        /// <summary>
        /// Checked is toggled by hand here. When checked it sets timeout 5000, I/O gap 32 and
        /// send-byte gap 10; when unchecked it sets 4500, 16 and 20. LowTimerCard follows the new
        /// state.
        /// </summary>
        private void toolStripMItem_SCard_Click(object sender, EventArgs e)
        {
            if (toolStripMItem_SCard.Checked)
                toolStripMItem_SCard.Checked = false;
            else
                toolStripMItem_SCard.Checked = true;

            if (toolStripMItem_SCard.Checked)
            {
                LowTimerCard = true;
                GAppSys.GAppParamater.DefaultTimeOut = 5000;  // 4500->5000的 time-out 
                GAppSys.GAppParamater.DefaultIOGapTime = 32;  // 16->32 的 IO-Gap 
                GAppSys.GAppParamater.DefaultIOSendByteGapTime = 10;
            }
            else
            {
                LowTimerCard = false;
                GAppSys.GAppParamater.DefaultTimeOut = 4500;
                GAppSys.GAppParamater.DefaultIOGapTime = 16;
                GAppSys.GAppParamater.DefaultIOSendByteGapTime = 20;
            }
        }

        private Boolean GetLowTimerParam()
        {
            return LowTimerCard;
        }
        /// <summary>
        /// Sets the same slow timing as the checked Specific Card item. LowTimerCard stays true
        /// afterwards, so later reset chains from other buttons also start with IsSpecificCard true
        /// and use this timing.
        /// </summary>
        private void button_SpecRead_Click(object sender, EventArgs e)
        {
            /* new setting for specific card */
            LowTimerCard = true;
            GAppSys.GAppParamater.DefaultTimeOut = 5000;  // 4500->5000的 time-out 
            GAppSys.GAppParamater.DefaultIOGapTime = 32;  // 16->32 的 IO-Gap 
            GAppSys.GAppParamater.DefaultIOSendByteGapTime = 10;
            if (GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType == GAppDataCTRL.IndentifyCardInformation.CardTypeEnum.EmptyCard)
            {
                times = 1;
                IsSpecificCard = GetLowTimerParam();
                Reset(IsSpecificCard);
            }
            CardRead();
        }

        #region Form Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the timers, so disposing it stops and releases them along with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires all controls. timer1 (500 ms) and timer_AppInit (default interval)
        /// start enabled. timer_CardReset (1000 ms) and timer_AppVersionCheck (5000 ms) start
        /// disabled. Both grids use EditOnF2, so a cell opens for editing, and is later checked by
        /// DataTable_CellValidating, only after F2 or a programmatic edit start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Panel_CMCtrlButton = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox_CardMappingIcon = new System.Windows.Forms.PictureBox();
            this.button_CM_CardReset = new System.Windows.Forms.Button();
            this.button_CM_CardBaseReset = new System.Windows.Forms.Button();
            this.button_CM_CardRead = new System.Windows.Forms.Button();
            this.button_CM_CardWrite = new System.Windows.Forms.Button();
            this.button_CM_SaveInfoData = new System.Windows.Forms.Button();
            this.button_CM_SaveBinaryData = new System.Windows.Forms.Button();
            this.button_ADN = new System.Windows.Forms.Button();
            this.button_SMS = new System.Windows.Forms.Button();
            this.button_CdmaSMS = new System.Windows.Forms.Button();
            this.Panel_BMCtrlButton = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox_BufferMappingIcon = new System.Windows.Forms.PictureBox();
            this.button_BM_LoadInfoData = new System.Windows.Forms.Button();
            this.button_BM_SaveInfoData = new System.Windows.Forms.Button();
            this.button_BM_LoadBinaryData = new System.Windows.Forms.Button();
            this.button_BM_SaveBinaryData = new System.Windows.Forms.Button();
            this.button_BM_DeleteRecordData = new System.Windows.Forms.Button();
            this.picBox_Log = new System.Windows.Forms.PictureBox();
            this.progressBar_CardStreamIOProgess = new System.Windows.Forms.ProgressBar();
            this.label_AppState = new System.Windows.Forms.Label();
            this.button_TableCopySelectTypeD = new System.Windows.Forms.Button();
            this.button_TableCopySelectTypeB = new System.Windows.Forms.Button();
            this.button_TableCopySelectTypeC = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox_AppIconImg = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel_StatusLayout = new System.Windows.Forms.TableLayoutPanel();
            this.label_BM_Info = new System.Windows.Forms.Label();
            this.label_CM_Info = new System.Windows.Forms.Label();
            this.label_CardTypeName = new System.Windows.Forms.Label();
            this.label_FunctionSelect = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Data = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_TableCtrlButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.button_TableCopySelectTypeA = new System.Windows.Forms.Button();
            this.tableLayoutPanel_CMLayout = new System.Windows.Forms.TableLayoutPanel();
            this.DGrid_CardMapping = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel_BMLayout = new System.Windows.Forms.TableLayoutPanel();
            this.DGrid_BufferMapping = new System.Windows.Forms.DataGridView();
            this.timer_CardReset = new System.Windows.Forms.Timer(this.components);
            this.timer_AppVersionCheck = new System.Windows.Forms.Timer(this.components);
            this.timer_AppInit = new System.Windows.Forms.Timer(this.components);
            this.MenuItem_FunctionMain = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ADN = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SMS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_CdmaSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMItem_SCard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Option = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Font = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_AppVersionCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_PinManagementCode = new System.Windows.Forms.ToolStripMenuItem();
            this.pin_verify_item = new System.Windows.Forms.ToolStripMenuItem();
            this.pin_request_item = new System.Windows.Forms.ToolStripMenuItem();
            this.change_code_item = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationEndToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_AppEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_helpToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_about = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDoc = new System.Drawing.Printing.PrintDocument();
            this.button_SpecRead = new System.Windows.Forms.Button();
            this.Panel_CMCtrlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CardMappingIcon)).BeginInit();
            this.Panel_BMCtrlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BufferMappingIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Log)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_AppIconImg)).BeginInit();
            this.tableLayoutPanel_StatusLayout.SuspendLayout();
            this.tableLayoutPanel_Data.SuspendLayout();
            this.tableLayoutPanel_TableCtrlButtonLayout.SuspendLayout();
            this.tableLayoutPanel_CMLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGrid_CardMapping)).BeginInit();
            this.tableLayoutPanel_BMLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGrid_BufferMapping)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel_CMCtrlButton
            // 
            this.Panel_CMCtrlButton.AutoSize = true;
            this.Panel_CMCtrlButton.Controls.Add(this.pictureBox_CardMappingIcon);
            this.Panel_CMCtrlButton.Controls.Add(this.button_CM_CardReset);
            this.Panel_CMCtrlButton.Controls.Add(this.button_CM_CardBaseReset);
            this.Panel_CMCtrlButton.Controls.Add(this.button_CM_CardRead);
            this.Panel_CMCtrlButton.Controls.Add(this.button_SpecRead);
            this.Panel_CMCtrlButton.Controls.Add(this.button_CM_CardWrite);
            this.Panel_CMCtrlButton.Controls.Add(this.button_CM_SaveInfoData);
            this.Panel_CMCtrlButton.Controls.Add(this.button_CM_SaveBinaryData);
            this.Panel_CMCtrlButton.Controls.Add(this.button_ADN);
            this.Panel_CMCtrlButton.Controls.Add(this.button_SMS);
            this.Panel_CMCtrlButton.Controls.Add(this.button_CdmaSMS);
            this.Panel_CMCtrlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel_CMCtrlButton.Location = new System.Drawing.Point(3, 3);
            this.Panel_CMCtrlButton.Name = "Panel_CMCtrlButton";
            this.Panel_CMCtrlButton.Size = new System.Drawing.Size(404, 78);
            this.Panel_CMCtrlButton.TabIndex = 1;
            // 
            // pictureBox_CardMappingIcon
            // 
            this.pictureBox_CardMappingIcon.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_CardMappingIcon.Name = "pictureBox_CardMappingIcon";
            this.pictureBox_CardMappingIcon.Size = new System.Drawing.Size(26, 26);
            this.pictureBox_CardMappingIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_CardMappingIcon.TabIndex = 0;
            this.pictureBox_CardMappingIcon.TabStop = false;
            // 
            // button_CM_CardReset
            // 
            this.button_CM_CardReset.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button_CM_CardReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_CM_CardReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_CM_CardReset.Location = new System.Drawing.Point(35, 3);
            this.button_CM_CardReset.Name = "button_CM_CardReset";
            this.button_CM_CardReset.Size = new System.Drawing.Size(93, 33);
            this.button_CM_CardReset.TabIndex = 6;
            this.button_CM_CardReset.Text = "Card Initial";
            this.button_CM_CardReset.UseVisualStyleBackColor = false;
            // 
            // button_CM_CardBaseReset
            // 
            this.button_CM_CardBaseReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_CM_CardBaseReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_CM_CardBaseReset.Location = new System.Drawing.Point(134, 3);
            this.button_CM_CardBaseReset.Name = "button_CM_CardBaseReset";
            this.button_CM_CardBaseReset.Size = new System.Drawing.Size(93, 33);
            this.button_CM_CardBaseReset.TabIndex = 7;
            this.button_CM_CardBaseReset.Text = "Base Initial";
            this.button_CM_CardBaseReset.UseVisualStyleBackColor = true;
            this.button_CM_CardBaseReset.Visible = false;
            // 
            // button_CM_CardRead
            // 
            this.button_CM_CardRead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_CM_CardRead.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_CM_CardRead.Location = new System.Drawing.Point(233, 3);
            this.button_CM_CardRead.Name = "button_CM_CardRead";
            this.button_CM_CardRead.Size = new System.Drawing.Size(93, 33);
            this.button_CM_CardRead.TabIndex = 8;
            this.button_CM_CardRead.Tag = "";
            this.button_CM_CardRead.Text = "Card Read";
            this.button_CM_CardRead.UseVisualStyleBackColor = true;
            // 
            // button_CM_CardWrite
            // 
            this.button_CM_CardWrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_CM_CardWrite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_CM_CardWrite.Enabled = false;
            this.button_CM_CardWrite.Location = new System.Drawing.Point(3, 42);
            this.button_CM_CardWrite.Name = "button_CM_CardWrite";
            this.button_CM_CardWrite.Size = new System.Drawing.Size(70, 33);
            this.button_CM_CardWrite.TabIndex = 9;
            this.button_CM_CardWrite.Tag = "";
            this.button_CM_CardWrite.Text = "Card Write";
            this.button_CM_CardWrite.UseVisualStyleBackColor = true;
            // 
            // button_CM_SaveInfoData
            // 
            this.button_CM_SaveInfoData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_CM_SaveInfoData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_CM_SaveInfoData.Location = new System.Drawing.Point(79, 42);
            this.button_CM_SaveInfoData.Name = "button_CM_SaveInfoData";
            this.button_CM_SaveInfoData.Size = new System.Drawing.Size(82, 33);
            this.button_CM_SaveInfoData.TabIndex = 10;
            this.button_CM_SaveInfoData.Tag = "";
            this.button_CM_SaveInfoData.Text = "Info Data Save";
            this.button_CM_SaveInfoData.UseVisualStyleBackColor = true;
            // 
            // button_CM_SaveBinaryData
            // 
            this.button_CM_SaveBinaryData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_CM_SaveBinaryData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_CM_SaveBinaryData.Location = new System.Drawing.Point(167, 42);
            this.button_CM_SaveBinaryData.Name = "button_CM_SaveBinaryData";
            this.button_CM_SaveBinaryData.Size = new System.Drawing.Size(82, 33);
            this.button_CM_SaveBinaryData.TabIndex = 11;
            this.button_CM_SaveBinaryData.Text = "Bin Data Save";
            this.button_CM_SaveBinaryData.UseVisualStyleBackColor = true;
            this.button_CM_SaveBinaryData.Visible = false;
            // 
            // button_ADN
            // 
            this.button_ADN.Location = new System.Drawing.Point(255, 42);
            this.button_ADN.Name = "button_ADN";
            this.button_ADN.Size = new System.Drawing.Size(38, 31);
            this.button_ADN.TabIndex = 12;
            this.button_ADN.Text = "ADN";
            this.button_ADN.UseVisualStyleBackColor = true;
            this.button_ADN.Click += new System.EventHandler(this.button_ADN_Click);
            // 
            // button_SMS
            // 
            this.button_SMS.Location = new System.Drawing.Point(299, 42);
            this.button_SMS.Name = "button_SMS";
            this.button_SMS.Size = new System.Drawing.Size(36, 31);
            this.button_SMS.TabIndex = 13;
            this.button_SMS.Text = "SMS";
            this.button_SMS.UseVisualStyleBackColor = true;
            this.button_SMS.Click += new System.EventHandler(this.button_SMS_Click);
            // 
            // button_CdmaSMS
            // 
            this.button_CdmaSMS.Location = new System.Drawing.Point(341, 42);
            this.button_CdmaSMS.Name = "button_CdmaSMS";
            this.button_CdmaSMS.Size = new System.Drawing.Size(41, 31);
            this.button_CdmaSMS.TabIndex = 14;
            this.button_CdmaSMS.Text = "Cdma";
            this.button_CdmaSMS.UseVisualStyleBackColor = true;
            this.button_CdmaSMS.Visible = false;
            this.button_CdmaSMS.Click += new System.EventHandler(this.button_CdmaSMS_Click);
            // 
            // Panel_BMCtrlButton
            // 
            this.Panel_BMCtrlButton.AutoSize = true;
            this.Panel_BMCtrlButton.Controls.Add(this.pictureBox_BufferMappingIcon);
            this.Panel_BMCtrlButton.Controls.Add(this.button_BM_LoadInfoData);
            this.Panel_BMCtrlButton.Controls.Add(this.button_BM_SaveInfoData);
            this.Panel_BMCtrlButton.Controls.Add(this.button_BM_LoadBinaryData);
            this.Panel_BMCtrlButton.Controls.Add(this.button_BM_SaveBinaryData);
            this.Panel_BMCtrlButton.Controls.Add(this.button_BM_DeleteRecordData);
            this.Panel_BMCtrlButton.Location = new System.Drawing.Point(3, 3);
            this.Panel_BMCtrlButton.Name = "Panel_BMCtrlButton";
            this.Panel_BMCtrlButton.Size = new System.Drawing.Size(230, 117);
            this.Panel_BMCtrlButton.TabIndex = 2;
            // 
            // pictureBox_BufferMappingIcon
            // 
            this.pictureBox_BufferMappingIcon.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_BufferMappingIcon.Name = "pictureBox_BufferMappingIcon";
            this.pictureBox_BufferMappingIcon.Size = new System.Drawing.Size(26, 26);
            this.pictureBox_BufferMappingIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_BufferMappingIcon.TabIndex = 12;
            this.pictureBox_BufferMappingIcon.TabStop = false;
            // 
            // button_BM_LoadInfoData
            // 
            this.button_BM_LoadInfoData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_BM_LoadInfoData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_BM_LoadInfoData.Location = new System.Drawing.Point(35, 3);
            this.button_BM_LoadInfoData.Name = "button_BM_LoadInfoData";
            this.button_BM_LoadInfoData.Size = new System.Drawing.Size(93, 33);
            this.button_BM_LoadInfoData.TabIndex = 7;
            this.button_BM_LoadInfoData.Tag = "";
            this.button_BM_LoadInfoData.Text = "Load Info Data";
            this.button_BM_LoadInfoData.UseVisualStyleBackColor = true;
            // 
            // button_BM_SaveInfoData
            // 
            this.button_BM_SaveInfoData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_BM_SaveInfoData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_BM_SaveInfoData.Location = new System.Drawing.Point(134, 3);
            this.button_BM_SaveInfoData.Name = "button_BM_SaveInfoData";
            this.button_BM_SaveInfoData.Size = new System.Drawing.Size(93, 33);
            this.button_BM_SaveInfoData.TabIndex = 8;
            this.button_BM_SaveInfoData.Tag = "";
            this.button_BM_SaveInfoData.Text = "Save Info Data";
            this.button_BM_SaveInfoData.UseVisualStyleBackColor = true;
            // 
            // button_BM_LoadBinaryData
            // 
            this.button_BM_LoadBinaryData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_BM_LoadBinaryData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_BM_LoadBinaryData.Location = new System.Drawing.Point(3, 42);
            this.button_BM_LoadBinaryData.Name = "button_BM_LoadBinaryData";
            this.button_BM_LoadBinaryData.Size = new System.Drawing.Size(93, 33);
            this.button_BM_LoadBinaryData.TabIndex = 9;
            this.button_BM_LoadBinaryData.Text = "Load Bin Data";
            this.button_BM_LoadBinaryData.UseVisualStyleBackColor = true;
            this.button_BM_LoadBinaryData.Visible = false;
            // 
            // button_BM_SaveBinaryData
            // 
            this.button_BM_SaveBinaryData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_BM_SaveBinaryData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_BM_SaveBinaryData.Location = new System.Drawing.Point(102, 42);
            this.button_BM_SaveBinaryData.Name = "button_BM_SaveBinaryData";
            this.button_BM_SaveBinaryData.Size = new System.Drawing.Size(93, 33);
            this.button_BM_SaveBinaryData.TabIndex = 10;
            this.button_BM_SaveBinaryData.Text = "Save Bin Data";
            this.button_BM_SaveBinaryData.UseVisualStyleBackColor = true;
            this.button_BM_SaveBinaryData.Visible = false;
            // 
            // button_BM_DeleteRecordData
            // 
            this.button_BM_DeleteRecordData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_BM_DeleteRecordData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_BM_DeleteRecordData.Location = new System.Drawing.Point(3, 81);
            this.button_BM_DeleteRecordData.Name = "button_BM_DeleteRecordData";
            this.button_BM_DeleteRecordData.Size = new System.Drawing.Size(93, 33);
            this.button_BM_DeleteRecordData.TabIndex = 13;
            this.button_BM_DeleteRecordData.Text = "DeleteRecordData";
            this.button_BM_DeleteRecordData.UseVisualStyleBackColor = true;
            // 
            // picBox_Log
            // 
            this.picBox_Log.ErrorImage = null;
            this.picBox_Log.InitialImage = null;
            this.picBox_Log.Location = new System.Drawing.Point(257, 3);
            this.picBox_Log.Name = "picBox_Log";
            this.picBox_Log.Size = new System.Drawing.Size(150, 45);
            this.picBox_Log.TabIndex = 14;
            this.picBox_Log.TabStop = false;
            // 
            // progressBar_CardStreamIOProgess
            // 
            this.progressBar_CardStreamIOProgess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar_CardStreamIOProgess.Location = new System.Drawing.Point(767, 5);
            this.progressBar_CardStreamIOProgess.Name = "progressBar_CardStreamIOProgess";
            this.progressBar_CardStreamIOProgess.Size = new System.Drawing.Size(140, 24);
            this.progressBar_CardStreamIOProgess.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_CardStreamIOProgess.TabIndex = 1;
            this.progressBar_CardStreamIOProgess.Visible = false;
            // 
            // label_AppState
            // 
            this.label_AppState.AutoSize = true;
            this.label_AppState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_AppState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_AppState.Location = new System.Drawing.Point(40, 2);
            this.label_AppState.Name = "label_AppState";
            this.label_AppState.Size = new System.Drawing.Size(431, 30);
            this.label_AppState.TabIndex = 0;
            this.label_AppState.Text = "Ready";
            this.label_AppState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_TableCopySelectTypeD
            // 
            this.button_TableCopySelectTypeD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_TableCopySelectTypeD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_TableCopySelectTypeD.Dock = System.Windows.Forms.DockStyle.Top;
            this.button_TableCopySelectTypeD.Location = new System.Drawing.Point(3, 313);
            this.button_TableCopySelectTypeD.Name = "button_TableCopySelectTypeD";
            this.button_TableCopySelectTypeD.Size = new System.Drawing.Size(33, 30);
            this.button_TableCopySelectTypeD.TabIndex = 5;
            this.button_TableCopySelectTypeD.UseVisualStyleBackColor = true;
            this.button_TableCopySelectTypeD.Click += new System.EventHandler(this.DualTableCopyOperationCtrlButtonClickEvent);
            // 
            // button_TableCopySelectTypeB
            // 
            this.button_TableCopySelectTypeB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_TableCopySelectTypeB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_TableCopySelectTypeB.Dock = System.Windows.Forms.DockStyle.Top;
            this.button_TableCopySelectTypeB.Location = new System.Drawing.Point(3, 276);
            this.button_TableCopySelectTypeB.Name = "button_TableCopySelectTypeB";
            this.button_TableCopySelectTypeB.Size = new System.Drawing.Size(33, 30);
            this.button_TableCopySelectTypeB.TabIndex = 3;
            this.button_TableCopySelectTypeB.UseVisualStyleBackColor = true;
            this.button_TableCopySelectTypeB.Click += new System.EventHandler(this.DualTableCopyOperationCtrlButtonClickEvent);
            // 
            // button_TableCopySelectTypeC
            // 
            this.button_TableCopySelectTypeC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_TableCopySelectTypeC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_TableCopySelectTypeC.Dock = System.Windows.Forms.DockStyle.Top;
            this.button_TableCopySelectTypeC.Location = new System.Drawing.Point(3, 239);
            this.button_TableCopySelectTypeC.Name = "button_TableCopySelectTypeC";
            this.button_TableCopySelectTypeC.Size = new System.Drawing.Size(33, 30);
            this.button_TableCopySelectTypeC.TabIndex = 2;
            this.button_TableCopySelectTypeC.UseVisualStyleBackColor = true;
            this.button_TableCopySelectTypeC.Click += new System.EventHandler(this.DualTableCopyOperationCtrlButtonClickEvent);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBox_AppIconImg
            // 
            this.pictureBox_AppIconImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_AppIconImg.Location = new System.Drawing.Point(5, 5);
            this.pictureBox_AppIconImg.Name = "pictureBox_AppIconImg";
            this.pictureBox_AppIconImg.Size = new System.Drawing.Size(27, 24);
            this.pictureBox_AppIconImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_AppIconImg.TabIndex = 0;
            this.pictureBox_AppIconImg.TabStop = false;
            // 
            // tableLayoutPanel_StatusLayout
            // 
            this.tableLayoutPanel_StatusLayout.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel_StatusLayout.ColumnCount = 7;
            this.tableLayoutPanel_StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel_StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel_StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel_StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel_StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel_StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel_StatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_StatusLayout.Controls.Add(this.label_BM_Info, 3, 0);
            this.tableLayoutPanel_StatusLayout.Controls.Add(this.label_AppState, 1, 0);
            this.tableLayoutPanel_StatusLayout.Controls.Add(this.pictureBox_AppIconImg, 0, 0);
            this.tableLayoutPanel_StatusLayout.Controls.Add(this.label_CM_Info, 2, 0);
            this.tableLayoutPanel_StatusLayout.Controls.Add(this.label_CardTypeName, 4, 0);
            this.tableLayoutPanel_StatusLayout.Controls.Add(this.progressBar_CardStreamIOProgess, 6, 0);
            this.tableLayoutPanel_StatusLayout.Controls.Add(this.label_FunctionSelect, 5, 0);
            this.tableLayoutPanel_StatusLayout.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel_StatusLayout.Location = new System.Drawing.Point(0, 598);
            this.tableLayoutPanel_StatusLayout.Name = "tableLayoutPanel_StatusLayout";
            this.tableLayoutPanel_StatusLayout.RowCount = 1;
            this.tableLayoutPanel_StatusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_StatusLayout.Size = new System.Drawing.Size(912, 34);
            this.tableLayoutPanel_StatusLayout.TabIndex = 16;
            // 
            // label_BM_Info
            // 
            this.label_BM_Info.AutoSize = true;
            this.label_BM_Info.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.label_BM_Info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_BM_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BM_Info.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_BM_Info.Location = new System.Drawing.Point(551, 2);
            this.label_BM_Info.Name = "label_BM_Info";
            this.label_BM_Info.Size = new System.Drawing.Size(64, 30);
            this.label_BM_Info.TabIndex = 3;
            this.label_BM_Info.Text = "Empty";
            this.label_BM_Info.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_CM_Info
            // 
            this.label_CM_Info.AutoSize = true;
            this.label_CM_Info.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.label_CM_Info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_CM_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CM_Info.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_CM_Info.Location = new System.Drawing.Point(479, 2);
            this.label_CM_Info.Name = "label_CM_Info";
            this.label_CM_Info.Size = new System.Drawing.Size(64, 30);
            this.label_CM_Info.TabIndex = 2;
            this.label_CM_Info.Text = "Empty";
            this.label_CM_Info.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_CardTypeName
            // 
            this.label_CardTypeName.AutoSize = true;
            this.label_CardTypeName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_CardTypeName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CardTypeName.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CardTypeName.Location = new System.Drawing.Point(623, 2);
            this.label_CardTypeName.Name = "label_CardTypeName";
            this.label_CardTypeName.Size = new System.Drawing.Size(64, 30);
            this.label_CardTypeName.TabIndex = 4;
            this.label_CardTypeName.Text = "NULL";
            this.label_CardTypeName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_FunctionSelect
            // 
            this.label_FunctionSelect.AutoSize = true;
            this.label_FunctionSelect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_FunctionSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_FunctionSelect.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_FunctionSelect.Location = new System.Drawing.Point(695, 2);
            this.label_FunctionSelect.Name = "label_FunctionSelect";
            this.label_FunctionSelect.Size = new System.Drawing.Size(64, 30);
            this.label_FunctionSelect.TabIndex = 5;
            this.label_FunctionSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_Data
            // 
            this.tableLayoutPanel_Data.ColumnCount = 3;
            this.tableLayoutPanel_Data.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Data.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel_Data.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Data.Controls.Add(this.tableLayoutPanel_TableCtrlButtonLayout, 1, 1);
            this.tableLayoutPanel_Data.Controls.Add(this.tableLayoutPanel_CMLayout, 0, 1);
            this.tableLayoutPanel_Data.Controls.Add(this.tableLayoutPanel_BMLayout, 2, 1);
            this.tableLayoutPanel_Data.Location = new System.Drawing.Point(17, 24);
            this.tableLayoutPanel_Data.Name = "tableLayoutPanel_Data";
            this.tableLayoutPanel_Data.RowCount = 2;
            this.tableLayoutPanel_Data.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel_Data.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Data.Size = new System.Drawing.Size(878, 558);
            this.tableLayoutPanel_Data.TabIndex = 17;
            // 
            // tableLayoutPanel_TableCtrlButtonLayout
            // 
            this.tableLayoutPanel_TableCtrlButtonLayout.ColumnCount = 1;
            this.tableLayoutPanel_TableCtrlButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_TableCtrlButtonLayout.Controls.Add(this.button_TableCopySelectTypeA, 0, 1);
            this.tableLayoutPanel_TableCtrlButtonLayout.Controls.Add(this.button_TableCopySelectTypeD, 0, 4);
            this.tableLayoutPanel_TableCtrlButtonLayout.Controls.Add(this.button_TableCopySelectTypeC, 0, 2);
            this.tableLayoutPanel_TableCtrlButtonLayout.Controls.Add(this.button_TableCopySelectTypeB, 0, 3);
            this.tableLayoutPanel_TableCtrlButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_TableCtrlButtonLayout.Location = new System.Drawing.Point(419, 8);
            this.tableLayoutPanel_TableCtrlButtonLayout.Name = "tableLayoutPanel_TableCtrlButtonLayout";
            this.tableLayoutPanel_TableCtrlButtonLayout.RowCount = 6;
            this.tableLayoutPanel_TableCtrlButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TableCtrlButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel_TableCtrlButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel_TableCtrlButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel_TableCtrlButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel_TableCtrlButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TableCtrlButtonLayout.Size = new System.Drawing.Size(39, 547);
            this.tableLayoutPanel_TableCtrlButtonLayout.TabIndex = 13;
            // 
            // button_TableCopySelectTypeA
            // 
            this.button_TableCopySelectTypeA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_TableCopySelectTypeA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_TableCopySelectTypeA.Dock = System.Windows.Forms.DockStyle.Top;
            this.button_TableCopySelectTypeA.Location = new System.Drawing.Point(3, 202);
            this.button_TableCopySelectTypeA.Name = "button_TableCopySelectTypeA";
            this.button_TableCopySelectTypeA.Size = new System.Drawing.Size(33, 31);
            this.button_TableCopySelectTypeA.TabIndex = 2;
            this.button_TableCopySelectTypeA.UseVisualStyleBackColor = true;
            this.button_TableCopySelectTypeA.Click += new System.EventHandler(this.DualTableCopyOperationCtrlButtonClickEvent);
            // 
            // tableLayoutPanel_CMLayout
            // 
            this.tableLayoutPanel_CMLayout.ColumnCount = 1;
            this.tableLayoutPanel_CMLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_CMLayout.Controls.Add(this.Panel_CMCtrlButton, 0, 0);
            this.tableLayoutPanel_CMLayout.Controls.Add(this.DGrid_CardMapping, 0, 1);
            this.tableLayoutPanel_CMLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_CMLayout.Location = new System.Drawing.Point(3, 8);
            this.tableLayoutPanel_CMLayout.Name = "tableLayoutPanel_CMLayout";
            this.tableLayoutPanel_CMLayout.RowCount = 2;
            this.tableLayoutPanel_CMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_CMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_CMLayout.Size = new System.Drawing.Size(410, 547);
            this.tableLayoutPanel_CMLayout.TabIndex = 14;
            // 
            // DGrid_CardMapping
            // 
            this.DGrid_CardMapping.AllowUserToAddRows = false;
            this.DGrid_CardMapping.AllowUserToDeleteRows = false;
            this.DGrid_CardMapping.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DGrid_CardMapping.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGrid_CardMapping.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DGrid_CardMapping.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DGrid_CardMapping.BackgroundColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.DGrid_CardMapping.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DGrid_CardMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGrid_CardMapping.DefaultCellStyle = dataGridViewCellStyle2;
            this.DGrid_CardMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGrid_CardMapping.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.DGrid_CardMapping.Location = new System.Drawing.Point(3, 87);
            this.DGrid_CardMapping.Name = "DGrid_CardMapping";
            this.DGrid_CardMapping.RowTemplate.Height = 24;
            this.DGrid_CardMapping.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGrid_CardMapping.Size = new System.Drawing.Size(404, 457);
            this.DGrid_CardMapping.TabIndex = 0;
            this.DGrid_CardMapping.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGrid_CardMapping_CellMouseClick);
            this.DGrid_CardMapping.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGrid_CardMapping_ColumnHeaderMouseClick);
            this.DGrid_CardMapping.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DataTable_CellValidating);
            this.DGrid_CardMapping.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGrid_CardMapping_CellMouseEnter);
            this.DGrid_CardMapping.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGrid_CardMapping_RowHeaderMouseClick);
            // 
            // tableLayoutPanel_BMLayout
            // 
            this.tableLayoutPanel_BMLayout.ColumnCount = 2;
            this.tableLayoutPanel_BMLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_BMLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 157F));
            this.tableLayoutPanel_BMLayout.Controls.Add(this.DGrid_BufferMapping, 0, 1);
            this.tableLayoutPanel_BMLayout.Controls.Add(this.Panel_BMCtrlButton, 0, 0);
            this.tableLayoutPanel_BMLayout.Controls.Add(this.picBox_Log, 1, 0);
            this.tableLayoutPanel_BMLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_BMLayout.Location = new System.Drawing.Point(464, 8);
            this.tableLayoutPanel_BMLayout.Name = "tableLayoutPanel_BMLayout";
            this.tableLayoutPanel_BMLayout.RowCount = 2;
            this.tableLayoutPanel_BMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_BMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_BMLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_BMLayout.Size = new System.Drawing.Size(411, 547);
            this.tableLayoutPanel_BMLayout.TabIndex = 15;
            // 
            // DGrid_BufferMapping
            // 
            this.DGrid_BufferMapping.AllowUserToAddRows = false;
            this.DGrid_BufferMapping.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DGrid_BufferMapping.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.DGrid_BufferMapping.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DGrid_BufferMapping.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DGrid_BufferMapping.BackgroundColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.DGrid_BufferMapping.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DGrid_BufferMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel_BMLayout.SetColumnSpan(this.DGrid_BufferMapping, 2);
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGrid_BufferMapping.DefaultCellStyle = dataGridViewCellStyle4;
            this.DGrid_BufferMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGrid_BufferMapping.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.DGrid_BufferMapping.Location = new System.Drawing.Point(3, 126);
            this.DGrid_BufferMapping.Name = "DGrid_BufferMapping";
            this.DGrid_BufferMapping.RowTemplate.Height = 24;
            this.DGrid_BufferMapping.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGrid_BufferMapping.Size = new System.Drawing.Size(405, 418);
            this.DGrid_BufferMapping.TabIndex = 3;
            this.DGrid_BufferMapping.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGrid_BufferMapping_CellMouseClick);
            this.DGrid_BufferMapping.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGrid_BufferMapping_ColumnHeaderMouseClick);
            this.DGrid_BufferMapping.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DataTable_CellValidating);
            this.DGrid_BufferMapping.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGrid_BufferMapping_CellMouseEnter);
            this.DGrid_BufferMapping.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGrid_BufferMapping_RowHeaderMouseClick);
            // 
            // timer_CardReset
            // 
            this.timer_CardReset.Interval = 1000;
            this.timer_CardReset.Tick += new System.EventHandler(this.timer_CardReset_Tick);
            // 
            // timer_AppVersionCheck
            // 
            this.timer_AppVersionCheck.Interval = 5000;
            this.timer_AppVersionCheck.Tick += new System.EventHandler(this.timer_AppVersionCheck_Tick);
            // 
            // timer_AppInit
            // 
            this.timer_AppInit.Enabled = true;
            this.timer_AppInit.Tick += new System.EventHandler(this.timer_AppInit_Tick);
            // 
            // MenuItem_FunctionMain
            // 
            this.MenuItem_FunctionMain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_ADN,
            this.MenuItem_SMS,
            this.MenuItem_CdmaSMS,
            this.toolStripMItem_SCard});
            this.MenuItem_FunctionMain.Name = "MenuItem_FunctionMain";
            this.MenuItem_FunctionMain.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
            this.MenuItem_FunctionMain.Size = new System.Drawing.Size(58, 20);
            this.MenuItem_FunctionMain.Text = "Function";
            // 
            // MenuItem_ADN
            // 
            this.MenuItem_ADN.Name = "MenuItem_ADN";
            this.MenuItem_ADN.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.MenuItem_ADN.Size = new System.Drawing.Size(228, 22);
            this.MenuItem_ADN.Text = "Phone Book";
            this.MenuItem_ADN.Click += new System.EventHandler(this.MenuItem_ADN_Click);
            // 
            // MenuItem_SMS
            // 
            this.MenuItem_SMS.Name = "MenuItem_SMS";
            this.MenuItem_SMS.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.MenuItem_SMS.Size = new System.Drawing.Size(228, 22);
            this.MenuItem_SMS.Text = "Short Message";
            this.MenuItem_SMS.Click += new System.EventHandler(this.MenuItem_SMS_Click);
            // 
            // MenuItem_CdmaSMS
            // 
            this.MenuItem_CdmaSMS.Name = "MenuItem_CdmaSMS";
            this.MenuItem_CdmaSMS.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.MenuItem_CdmaSMS.Size = new System.Drawing.Size(228, 22);
            this.MenuItem_CdmaSMS.Text = "Short Message for CDMA";
            this.MenuItem_CdmaSMS.Visible = false;
            this.MenuItem_CdmaSMS.Click += new System.EventHandler(this.MenuItem_CdmaSMS_Click);
            // 
            // toolStripMItem_SCard
            // 
            this.toolStripMItem_SCard.Enabled = false;
            this.toolStripMItem_SCard.Name = "toolStripMItem_SCard";
            this.toolStripMItem_SCard.Size = new System.Drawing.Size(228, 22);
            this.toolStripMItem_SCard.Text = "Specific Card";
            this.toolStripMItem_SCard.Visible = false;
            this.toolStripMItem_SCard.Click += new System.EventHandler(this.toolStripMItem_SCard_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItem2.Text = "Phone Book";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.MenuItem_ADN_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItem3.Text = "Short Message";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.MenuItem_SMS_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItem4.Text = "Short Message for CDMA";
            this.toolStripMenuItem4.Visible = false;
            this.toolStripMenuItem4.Click += new System.EventHandler(this.MenuItem_CdmaSMS_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItem5.Text = "Application END";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItem7.Text = "Font";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.MenuItem_Font_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItem8.Text = "Language";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.MenuItem_Language_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItem9.Text = "Application Version";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.MenuItem_AppVersionCheck_Click);
            // 
            // MenuItem_Option
            // 
            this.MenuItem_Option.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Font,
            this.MenuItem_Language,
            this.MenuItem_AppVersionCheck});
            this.MenuItem_Option.Name = "MenuItem_Option";
            this.MenuItem_Option.Size = new System.Drawing.Size(49, 20);
            this.MenuItem_Option.Text = "Option";
            // 
            // MenuItem_Font
            // 
            this.MenuItem_Font.Name = "MenuItem_Font";
            this.MenuItem_Font.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.MenuItem_Font.Size = new System.Drawing.Size(236, 22);
            this.MenuItem_Font.Text = "Font";
            this.MenuItem_Font.Click += new System.EventHandler(this.MenuItem_Font_Click);
            // 
            // MenuItem_Language
            // 
            this.MenuItem_Language.Name = "MenuItem_Language";
            this.MenuItem_Language.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.MenuItem_Language.Size = new System.Drawing.Size(236, 22);
            this.MenuItem_Language.Text = "Language";
            this.MenuItem_Language.Click += new System.EventHandler(this.MenuItem_Language_Click);
            // 
            // MenuItem_AppVersionCheck
            // 
            this.MenuItem_AppVersionCheck.Name = "MenuItem_AppVersionCheck";
            this.MenuItem_AppVersionCheck.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.MenuItem_AppVersionCheck.Size = new System.Drawing.Size(236, 22);
            this.MenuItem_AppVersionCheck.Text = "Application Version/Update";
            this.MenuItem_AppVersionCheck.Visible = false;
            this.MenuItem_AppVersionCheck.Click += new System.EventHandler(this.MenuItem_AppVersionCheck_Click);
            // 
            // MenuItem_PinManagementCode
            // 
            this.MenuItem_PinManagementCode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pin_verify_item,
            this.pin_request_item,
            this.change_code_item});
            this.MenuItem_PinManagementCode.Name = "MenuItem_PinManagementCode";
            this.MenuItem_PinManagementCode.Size = new System.Drawing.Size(98, 20);
            this.MenuItem_PinManagementCode.Text = "PIN Management";
            // 
            // pin_verify_item
            // 
            this.pin_verify_item.Name = "pin_verify_item";
            this.pin_verify_item.Size = new System.Drawing.Size(168, 22);
            this.pin_verify_item.Text = "PIN verify";
            this.pin_verify_item.Click += new System.EventHandler(this.pin_verify_item_Click);
            // 
            // pin_request_item
            // 
            this.pin_request_item.Name = "pin_request_item";
            this.pin_request_item.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.pin_request_item.Size = new System.Drawing.Size(168, 22);
            this.pin_request_item.Text = "PIN request";
            this.pin_request_item.Click += new System.EventHandler(this.pin_request_item_Click);
            // 
            // change_code_item
            // 
            this.change_code_item.Name = "change_code_item";
            this.change_code_item.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.change_code_item.Size = new System.Drawing.Size(168, 22);
            this.change_code_item.Text = "Change code";
            this.change_code_item.Click += new System.EventHandler(this.change_code_item_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File,
            this.MenuItem_FunctionMain,
            this.MenuItem_Option,
            this.MenuItem_PinManagementCode,
            this.MenuItem_helpToolStrip});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(912, 24);
            this.menuStrip1.TabIndex = 18;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuItem_File
            // 
            this.MenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Open,
            this.MenuItem_SaveAs,
            this.toolStripSeparator1,
            this.MenuItem_Print,
            this.applicationEndToolStripMenuItem,
            this.MenuItem_AppEnd});
            this.MenuItem_File.Name = "MenuItem_File";
            this.MenuItem_File.Size = new System.Drawing.Size(34, 20);
            this.MenuItem_File.Text = "File";
            // 
            // MenuItem_Open
            // 
            this.MenuItem_Open.Name = "MenuItem_Open";
            this.MenuItem_Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.MenuItem_Open.Size = new System.Drawing.Size(187, 22);
            this.MenuItem_Open.Text = "Open";
            this.MenuItem_Open.Click += new System.EventHandler(this.MenuItem_Open_Click);
            // 
            // MenuItem_SaveAs
            // 
            this.MenuItem_SaveAs.Enabled = false;
            this.MenuItem_SaveAs.Name = "MenuItem_SaveAs";
            this.MenuItem_SaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.MenuItem_SaveAs.Size = new System.Drawing.Size(187, 22);
            this.MenuItem_SaveAs.Text = "SaveAs";
            this.MenuItem_SaveAs.Click += new System.EventHandler(this.MenuItem_SaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(184, 6);
            // 
            // MenuItem_Print
            // 
            this.MenuItem_Print.Name = "MenuItem_Print";
            this.MenuItem_Print.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.MenuItem_Print.Size = new System.Drawing.Size(187, 22);
            this.MenuItem_Print.Text = "Print...";
            this.MenuItem_Print.Click += new System.EventHandler(this.MenuItem_Print_Click);
            // 
            // applicationEndToolStripMenuItem
            // 
            this.applicationEndToolStripMenuItem.Name = "applicationEndToolStripMenuItem";
            this.applicationEndToolStripMenuItem.Size = new System.Drawing.Size(184, 6);
            // 
            // MenuItem_AppEnd
            // 
            this.MenuItem_AppEnd.Name = "MenuItem_AppEnd";
            this.MenuItem_AppEnd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.MenuItem_AppEnd.Size = new System.Drawing.Size(187, 22);
            this.MenuItem_AppEnd.Text = "Application END";
            this.MenuItem_AppEnd.Click += new System.EventHandler(this.MenuItem_AppEnd_Click);
            // 
            // MenuItem_helpToolStrip
            // 
            this.MenuItem_helpToolStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_about});
            this.MenuItem_helpToolStrip.Name = "MenuItem_helpToolStrip";
            this.MenuItem_helpToolStrip.Size = new System.Drawing.Size(39, 20);
            this.MenuItem_helpToolStrip.Text = "Help";
            // 
            // MenuItem_about
            // 
            this.MenuItem_about.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.MenuItem_about.Name = "MenuItem_about";
            this.MenuItem_about.Size = new System.Drawing.Size(108, 22);
            this.MenuItem_about.Text = "About...";
            this.MenuItem_about.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // printDialog
            // 
            this.printDialog.AllowCurrentPage = true;
            this.printDialog.AllowSelection = true;
            this.printDialog.AllowSomePages = true;
            this.printDialog.UseEXDialog = true;
            // 
            // button_SpecRead
            // 
            this.button_SpecRead.Location = new System.Drawing.Point(332, 3);
            this.button_SpecRead.Name = "button_SpecRead";
            this.button_SpecRead.Size = new System.Drawing.Size(47, 33);
            this.button_SpecRead.TabIndex = 15;
            this.button_SpecRead.Text = "Spec. Read";
            this.button_SpecRead.UseVisualStyleBackColor = true;
            this.button_SpecRead.Click += new System.EventHandler(this.button_SpecRead_Click);
            // 
            // NorteViaCardReaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 632);
            this.Controls.Add(this.tableLayoutPanel_Data);
            this.Controls.Add(this.tableLayoutPanel_StatusLayout);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "NorteViaCardReaderForm";
            this.Text = "Sim Card Reader Application ( Galbenor Design , Welberix )";
            this.Load += new System.EventHandler(this.NorteViaCardReaderForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NorteViaCardReaderForm_FormClosing);
            this.Resize += new System.EventHandler(this.NorteViaCardReaderForm_Resize);
            this.Panel_CMCtrlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CardMappingIcon)).EndInit();
            this.Panel_BMCtrlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BufferMappingIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Log)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_AppIconImg)).EndInit();
            this.tableLayoutPanel_StatusLayout.ResumeLayout(false);
            this.tableLayoutPanel_StatusLayout.PerformLayout();
            this.tableLayoutPanel_Data.ResumeLayout(false);
            this.tableLayoutPanel_TableCtrlButtonLayout.ResumeLayout(false);
            this.tableLayoutPanel_CMLayout.ResumeLayout(false);
            this.tableLayoutPanel_CMLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGrid_CardMapping)).EndInit();
            this.tableLayoutPanel_BMLayout.ResumeLayout(false);
            this.tableLayoutPanel_BMLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGrid_BufferMapping)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

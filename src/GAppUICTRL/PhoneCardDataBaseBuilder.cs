/*
 * Drives reading, writing, and file import and export of card record data through one
 * PhoneDataBaseManage, and reports each outcome. SelectPhoneCardDataTye must be called first with
 * a supported type. It sets the record encoding, the data table name and the card file path on the
 * manager's proxy. Read, write, load and save all return false while the type is NonSetting. Each
 * card or file operation is timed with the shared Stopwatch and raises
 * gDataBaseCtrlMessageChangeEvent with a result message and the elapsed milliseconds.
 */
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using GAppDataCTRL.PhoneCardDataBaseManage;
using GAppDataCTRL;
using GAppDataCTRL.CardRecordEncoding;
using GAppDataCTRL.CardRecordDataProxy;
using GAppDataCTRL.IndentifyCardInformation;
using GAppIOCTRL.GAppOperation;

namespace GAppUICTRL
{
    /// <summary>
    /// getPhoneDataBaseManage hands out the manager this class drives, so changes made through it
    /// are seen by every method here.
    /// </summary>
    class PhoneCardDataBaseBuilder
    {
        /// <summary>
        /// 手機卡數據庫
        /// </summary>
        private GAppDataCTRL.PhoneCardDataBaseManage.PhoneDataBaseManage gPDB;
        /// <summary>
        /// 用於數據解碼，根據手機卡SIM INTERFALSE TYPE而不同
        /// </summary>
        private GAppDataCTRL.CardRecordEncoding.ICardRecordEncoding gRecordEnoding;
        /// <summary>
        /// 目前的手機卡數據庫型態
        /// </summary>
        private PhoneCardDataBaseType gCurrentPhoneDataBaseType;
        /// <summary>
        /// 用於通知處理事件的信息委員
        /// </summary>
        public event DataBaseCtrlMessageChange gDataBaseCtrlMessageChangeEvent;
        /// <summary>
        /// 操作計時器
        /// </summary>
        private Stopwatch gEventProcessTimer = new Stopwatch();
        /// <summary>
        /// 建構子
        /// </summary>
        public PhoneCardDataBaseBuilder()
        {
            // The builder starts with no type selected and no encoding, so card and file
            // operations fail until SelectPhoneCardDataTye is called.
            this.gPDB = new PhoneDataBaseManage();
            this.gRecordEnoding = null;
            this.gCurrentPhoneDataBaseType = PhoneCardDataBaseType.NonSetting;
            this.gDataBaseCtrlMessageChangeEvent = null;
        }

        public void SelectPhoneCardDataTye(PhoneCardDataBaseType dbDataType)
        {
            // Switching to a different type discards the loaded records before the new settings
            // are applied; selecting the same type again keeps them.
            if (this.gCurrentPhoneDataBaseType != dbDataType)
            {
                this.gPDB.ClearDataBaseInfoData();
            }

            switch (dbDataType)
            {
                // Both ADN types use the same encoding, table name and file path.
                case PhoneCardDataBaseType.GsmADN:
                case PhoneCardDataBaseType.CdmaADN:
                    this.gCurrentPhoneDataBaseType = dbDataType;
                    this.gRecordEnoding = new CardRecordEncodingGsmADN();
                    this.DataTable = "PhoneBook";
                    this.gPDB.PhoneCardDataProxy.RecordEncoding = this.gRecordEnoding;
                    this.gPDB.PhoneCardDataProxy.ChangeFilePath("3F-00\\7F-10\\6F-3A");
                    break;
                case PhoneCardDataBaseType.GsmSMS:
                    this.gCurrentPhoneDataBaseType = dbDataType;
                    this.gRecordEnoding = new CardRecordEncodingGsmSMS();
                    this.gPDB.PhoneCardDataProxy.RecordEncoding = this.gRecordEnoding;
                    this.DataTable = "GSM_SMS";
                    this.gPDB.PhoneCardDataProxy.ChangeFilePath("3F-00\\7F-10\\6F-3C");
                    break;
                case PhoneCardDataBaseType.CdmaSMS:
                    this.gCurrentPhoneDataBaseType = dbDataType;
                    this.gRecordEnoding = new CardRecordEncodingCdmaSMS();
                    this.gPDB.PhoneCardDataProxy.RecordEncoding = this.gRecordEnoding;
                    this.DataTable = "CDMA_SMS";
                    this.gPDB.PhoneCardDataProxy.ChangeFilePath("3F-00\\7F-25\\6F-3C");
                    break;
                // ICCID changes only the file path; the encoding and table name from the previous
                // selection stay in place.
                case PhoneCardDataBaseType.ICCID:
                    this.gCurrentPhoneDataBaseType = dbDataType;
                    this.gPDB.PhoneCardDataProxy.ChangeFilePath("3F-00\\2F-E2");
                    break;

                // Any other value, including NonSetting itself, leaves no type selected.
                default:
                    this.gCurrentPhoneDataBaseType = PhoneCardDataBaseType.NonSetting;
                    break;
            }

            // Clears again when the requested type was not accepted, so an unsupported request
            // also leaves the record data empty.
            if (this.gCurrentPhoneDataBaseType != dbDataType)
            {
                this.gPDB.ClearDataBaseInfoData();
            }
        }

        /// <summary>
        /// 安裝數據交換層消息處理函數
        /// </summary>
        public PhoneCardProxyIoActiveProgess PhoneCardProxyIoActiveProgessEventProcessFunction
        {
            // This property has only a setter, which adds with +=. Each assignment attaches one
            // more handler to the proxy's progress event, and none can be removed through this
            // property.
            set { this.gPDB.PhoneCardDataProxy.gPhoneCardProxyIoActiveProgessEvent += value; }
        }
        /// <summary>
        /// 讀取/儲存個資資料的XML的名稱空間名稱
        /// </summary>
        public string XmlFileNameapce
        {
            get { return this.gPDB.XmlFileNamesapce; }
            set { this.gPDB.XmlFileNamesapce = value; }
        }
        /// <summary>
        /// 讀取/儲存個資資料的DataTable名稱
        /// </summary>
        public string DataTable
        {
            // Reads and writes the manager's table name; SelectPhoneCardDataTye sets it for the
            // ADN and SMS types.
            get { return this.gPDB.DataTableName; }
            set { this.gPDB.DataTableName = value; }
        }
        /// <summary>
        /// 返回一個DataBase操作類別的實體
        /// </summary>
        /// <returns></returns>
        public PhoneDataBaseManage getPhoneDataBaseManage()
        {
            return gPDB;
        }
        /// <summary>
        /// 卡重置操作
        /// </summary>
        /// <returns></returns>
        public bool CardResetOperation(bool aSpecificCard)
        {
            // Tries a normal reset first, and an inverted reset only if that fails. Either attempt
            // counts only when ATR data is present afterwards. On success, PTSCmd.AutoSpeedSelect
            // runs with aSpecificCard, and its outcome does not affect the returned value. On
            // failure, CardInformationManage.CardType is set to EmptyCard.
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            // Reset before Start so that each operation's elapsed time starts from zero, because
            // one Stopwatch serves every method.
            this.gEventProcessTimer.Start();

            // IO事件處理
            state = GsmCardResetOperation.RunReset();
            if (state)
            {
                if (GsmCardResetOperation.GsmCardATRData == null)
                {
                    state = false;
                }
                else
                {
                    state = true;
                }
            }

            // The second attempt runs only when the first reset failed or left no ATR data.
            if (state == false)
            {
                state = GsmCardResetOperation.RunInvertReset();
                if (state)
                {
                    if (GsmCardResetOperation.GsmCardATRData == null)
                    {
                        state = false;
                    }
                    else
                    {
                        state = true;
                    }
                }
            }

            if (state)
            {
                // run PTS select
                PTSCmd.AutoSpeedSelect(aSpecificCard);
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageCardResetOperationSucess;
            }
            else
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageCardResetOperationFial;
                CardInformationManage.CardType = CardTypeEnum.EmptyCard;
            }
            // The timer is stopped before the event is raised, so the reported time includes the
            // PTS step but not the handlers' time.
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }

            return state;
        }
        /// <summary>
        /// 個資資料讀取
        /// </summary>
        /// <returns></returns>
        public bool CardRead()
        {
            // Fails without touching the card while no type is selected. Any failure, including
            // that one, marks the card as EmptyCard and reports CtrlMessageCardReadFial.
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            this.gEventProcessTimer.Start();

            if (this.gCurrentPhoneDataBaseType != PhoneCardDataBaseType.NonSetting)
            {
                state = this.gPDB.ReadPhoneCardData();
            }

            if (state)
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageCardReadSuccess;
            }
            else
            {
                CardInformationManage.CardType = CardTypeEnum.EmptyCard;
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageCardReadFial;
            }
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }

            return state;
        }
        /// <summary>
        /// 個資蠹寫
        /// </summary>
        /// <returns></returns>
        public bool CardWrite()
        {
            // Follows the same flow as CardRead: no selected type or a failed write sets EmptyCard
            // and reports CtrlMessageCardWriteFial.
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            this.gEventProcessTimer.Start();

            if (this.gCurrentPhoneDataBaseType != PhoneCardDataBaseType.NonSetting)
            {
                state = gPDB.WritePhoneCardData();
            }

            if (state)
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageCardWriteSuccess;
            }
            else
            {
                CardInformationManage.CardType = CardTypeEnum.EmptyCard;
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageCardWriteFial;
            }
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }

            return state;
        }
        /// <summary>
        /// 個資EXCEL資料讀取
        /// </summary>
        /// <returns></returns>
        public bool LoadEXCELInfo(string aFileName, int colCount)
        {
            // The column count goes to the manager as sColumnsCount before loading. A failed load
            // reports a failure message but leaves the card type as it is.
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            this.gEventProcessTimer.Start();

            if (this.gCurrentPhoneDataBaseType != PhoneCardDataBaseType.NonSetting)
            {
                // FILE_TYPE is a static member of PhoneDataBaseManage, so each load and save sets
                // it again just before the call.
                PhoneDataBaseManage.FILE_TYPE = "EXCEL";
                this.gPDB.sColumnsCount = colCount;
                state = gPDB.LoadPhoneCardData(aFileName);
            }

            if (state)
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataLoadSuccess;
            }
            else
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataLoadFial;
            }
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }

            return state;
        }
        /// <summary>
        /// 個資EXCEL資料保存
        /// </summary>
        /// <returns></returns>
        public bool SaveEXCELInfo(string filename)
        {
            // Unlike the load methods, a failed save keeps CtrlMessageNonoMessage as its reported
            // message, and the card type is left unchanged.
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            this.gEventProcessTimer.Start();

            if (this.gCurrentPhoneDataBaseType != PhoneCardDataBaseType.NonSetting)
            {
                PhoneDataBaseManage.FILE_TYPE = "EXCEL";
                state = gPDB.SavePhoneCardData(filename);
            }

            if (state)
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataSaveSuccess;
            }
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }
            return state;
        }
        /// <summary>
        /// 個資TXT資料讀取
        /// </summary>
        /// <returns></returns>
        public bool LoadTXTInfo(string filename, int[] aOrder)
        {
            // aOrder is handed to the manager as sColumnsOrder before loading, where the Excel
            // loader takes a column count instead.
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            this.gEventProcessTimer.Start();

            if (this.gCurrentPhoneDataBaseType != PhoneCardDataBaseType.NonSetting)
            {
                PhoneDataBaseManage.FILE_TYPE = "TXT";
                this.gPDB.sColumnsOrder = aOrder;
                state = gPDB.LoadPhoneCardData(filename);
            }

            if (state)
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataLoadSuccess;
            }
            else
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataLoadFial;
            }
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }

            return state;
        }
        /// <summary>
        /// 個資TXT資料保存
        /// </summary>
        /// <returns></returns>
        public bool SaveTXTInfo(string filename)
        {
            // Follows the same flow as SaveEXCELInfo, with FILE_TYPE set to TXT.
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            this.gEventProcessTimer.Start();

            if (this.gCurrentPhoneDataBaseType != PhoneCardDataBaseType.NonSetting)
            {
                PhoneDataBaseManage.FILE_TYPE = "TXT";
                state = gPDB.SavePhoneCardData(filename);
            }

            if (state)
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataSaveSuccess;
            }
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }

            return state;
        }
        /// <summary>
        /// 個資XML資料讀取
        /// </summary>
        /// <returns></returns>
        public bool LoadXMLInfo(string filename)
        {
            // XML loading takes no column settings; the namespace is set separately through
            // XmlFileNameapce.
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            this.gEventProcessTimer.Start();

            if (this.gCurrentPhoneDataBaseType != PhoneCardDataBaseType.NonSetting)
            {
                PhoneDataBaseManage.FILE_TYPE = "XML";
                state = gPDB.LoadPhoneCardData(filename);
            }

            if (state)
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataLoadSuccess;
            }
            else
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataLoadFial;
            }
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }

            return state;
        }
        /// <summary>
        /// 個資XML資料保存
        /// </summary>
        /// <returns></returns>
        public bool SaveXMLInfo(string filename)
        {
            bool state = false;
            UiTableCtrlMessageEnum eTableMessage = UiTableCtrlMessageEnum.CtrlMessageNonoMessage;
            this.gEventProcessTimer.Reset();
            this.gEventProcessTimer.Start();

            if (this.gCurrentPhoneDataBaseType != PhoneCardDataBaseType.NonSetting)
            {
                PhoneDataBaseManage.FILE_TYPE = "XML";
                state = gPDB.SavePhoneCardData(filename);
            }

            if (state)
            {
                eTableMessage = UiTableCtrlMessageEnum.CtrlMessageInfoDataSaveSuccess;
            }
            this.gEventProcessTimer.Stop();

            if (this.gDataBaseCtrlMessageChangeEvent != null)
            {
                this.gDataBaseCtrlMessageChangeEvent(eTableMessage, this.gEventProcessTimer.ElapsedMilliseconds);
            }

            return state;
        }
        /// <summary>
        /// 存取個資資料的DataTable
        /// </summary>
        public DataTable InfoDataTable
        {
            get
            {
                // Returns null when the manager's table has no rows, so callers test for null
                // rather than for zero rows.
                DataTable dataTable = this.gPDB.PhoneDataTable;
                if (dataTable.Rows.Count > 0)
                {
                    return dataTable;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null clears the manager's data rather than being stored.
                if (value == null)
                {
                    this.gPDB.ClearDataBaseInfoData();
                }
                else
                {
                    this.gPDB.PhoneDataTable = value;
                }
            }
        }
        /// <summary>
        /// 查找個資記錄表內的空紀錄行索引
        /// </summary>
        /// <returns></returns>
        public int[] GetEmptyRowIndexList()
        {
            return this.gPDB.GetEmptyRowIndexList();
        }
        /// <summary>
        /// 刪除選定索引的個資記錄
        /// </summary>
        /// <param name="indexList"></param>
        public void DeleteSelectRecordData(int[] indexList)
        {
            this.gPDB.DeleteSelectRecordData(indexList);
        }
        /// <summary>
        /// 記錄資料長度
        /// </summary>
        public int PhoneCardBinaryDataRecordLength
        {
            get
            {
                return this.gPDB.PhoneCardDataProxy.PhoneCardBinaryDataRecordLength;
            }
        }
    }
}

/*
 * Acts as a facade over a PhoneCardDataBaseBuilder for resetting the card, reading and writing its
 * phone book and SMS records, and saving or loading records as files. CardReset must run first,
 * since it sets init_state, which the SMS read, both writes and the file calls check. Each read or
 * write first selects the builder's data type from CardInformationManage.CardType, GSM for 1 and
 * CDMA for 2, because the builder keeps one selected type that later calls use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GAppDataCTRL.PhoneCardDataBaseManage;
using GAppDataCTRL.CardRecordDataProxy;
using GAppDataCTRL.IndentifyCardInformation;
using GsmDevice = GAppIOCTRL.GsmDevice;
using GAppUICTRL;
using System.Diagnostics; 
 
namespace TorriTor
{
    class SIMOperation
    {
        private PhoneCardDataBaseBuilder gCardDBBuilder;
        private Stopwatch CardResetIoTimer;
       
        public SIMOperation()
        {
            gCardDBBuilder = new PhoneCardDataBaseBuilder();
            CardResetIoTimer = new Stopwatch(); 
        }

        #region General Functions

        public void CardReset()
        {
            bool present = GsmDevice.DeviceStatus.GsmCardInsert;
            bool ready = GsmDevice.DeviceStatus.GsmCardReady;


            if (present == true)
            {
              // The stopwatch restarts on each reset and stops only when the reset succeeds, so
              // after a failure it keeps running and getCardResetElapsedTime keeps growing.
              CardResetIoTimer.Reset();
              CardResetIoTimer.Start(); 

              // A failed reset leaves init_state as it was, which is 0 on a first attempt.
              if (gCardDBBuilder.CardResetOperation(false) == true)
              {
                  CardInformationManage.GetCardInformation();

                  CardResetIoTimer.Stop();
                  this.init_state = 1;
              }
            }
            else
            {
                this.init_state = 25; // no card
            }

            // This runs with or without a card and uses whatever card type was last read; a type
            // other than 1 or 2 keeps the earlier selection.
            if (CardInformationManage.CardType == 1)
            {
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.GsmADN);
            }
            else if (CardInformationManage.CardType == 2)
            {
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.CdmaADN);
            }

        }


        /// <summary>
        /// 0 means no reset has succeeded, 1 a good reset and 25 no card present. The guards below
        /// test only for 0, so a state of 25 after an earlier success does not stop them.
        /// </summary>
        private int init_state = 0;
        public int CardInitStatus()
        {
            return init_state;
        }



        public long getCardResetElapsedTime
        {
            get { return CardResetIoTimer.ElapsedMilliseconds; }
        }

        public bool CardWrite()
        {
            return gCardDBBuilder.CardWrite();
        }

        #endregion


        public int getCardType()
        {
            return CardInformationManage.CardType;
        }

        public int getPhoneRecordCount()
        {
            return gCardDBBuilder.getPhoneDataBaseManage().PhoneCardDataProxy.TotalPhoneCardRecordLength();
            
        }

        public List<PhoneCardRecordInfoData> ReadPhoneNumberList()
        {
           if (CardInformationManage.CardType == 1) 
            {
              gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.GsmADN);
            }
           else if (CardInformationManage.CardType == 2)
            { 
              gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.CdmaADN);
            }

         // This read is not gated on init_state, and a failed read throws rather than returning an
         // empty list.
         if (gCardDBBuilder.CardRead() == true)
               return gCardDBBuilder.getPhoneDataBaseManage().PhoneCardDataProxy.CardReadInfo();
        
         throw new Exception("讀取SIM卡電話簿資訊失敗");
      } 

      public List<PhoneCardRecordInfoData> ReadSMSList()
        {
            if (CardInitStatus() == 0)
                return new List<PhoneCardRecordInfoData>();     

            if (CardInformationManage.CardType == 1)
            {
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.GsmSMS);
            }
            else if (CardInformationManage.CardType == 2)
            { 
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.CdmaSMS);
            }

              // The result of CardRead is not checked here; the proxy's CardReadInfo is returned
              // either way.
              gCardDBBuilder.CardRead(); 
          
           return    gCardDBBuilder.getPhoneDataBaseManage().PhoneCardDataProxy.CardReadInfo();
      }

      public void gICCID()
        {
            if (CardInformationManage.CardType == 1)
            {
                // Only a type 1 card selects ICCID; for any other type gICCID runs against the
                // type selected earlier.
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.ICCID);
            }
            gCardDBBuilder.getPhoneDataBaseManage().PhoneCardDataProxy.gICCID();
        }
      

   #region Write Data Into SIM 卡


        public bool WritePhoneNumbers(List<PhoneCardRecordInfoData> phoneNumberList)
        {
            if (CardInitStatus() == 0)
                return false; 

            if (CardInformationManage.CardType == 1)
            {
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.GsmADN);
            }
            else if (CardInformationManage.CardType == 2)
            {
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.CdmaADN);
            }
                     
            // true means only that a non-empty list was handed to CardWriteInfo; a null or empty
            // list returns false without writing.
            if (phoneNumberList != null && phoneNumberList.Count > 0)
            {
                gCardDBBuilder.getPhoneDataBaseManage().PhoneCardDataProxy.CardWriteInfo(phoneNumberList);      
                return true;
            }
            return false;
        }

        public bool writeSMS(List<PhoneCardRecordInfoData> smsList)
        {
            if (CardInitStatus() == 0)
                return false;

            if (CardInformationManage.CardType == 1)
            {
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.GsmSMS);
            }
            else if (CardInformationManage.CardType == 2)
            {
                gCardDBBuilder.SelectPhoneCardDataTye(PhoneCardDataBaseType.CdmaSMS);
            }

            if (smsList != null && smsList.Count > 0)
            {
                gCardDBBuilder.getPhoneDataBaseManage().PhoneCardDataProxy.CardWriteInfo(smsList); 
                return true;
            }
            return false;
        }
 

        #endregion


        #region File Operation

        public bool SavePhoneCardData(string filename,List<PhoneCardRecordInfoData> phoneCardInfoDataList)
        {
            bool result = false;
            if (phoneCardInfoDataList == null || CardInitStatus() == 0)
                return result;

            // The list is set on the manager, and then the manager's PhoneDataTable is saved to
            // filename as XML. The method returns false when the list is null or no reset has
            // succeeded.
            gCardDBBuilder.getPhoneDataBaseManage().setPhoneCardInfoDataList(phoneCardInfoDataList);
            DataTable dataTable = gCardDBBuilder.getPhoneDataBaseManage().PhoneDataTable;
            result = PhoneInfoDataBaseFlowControl.InfoDataTableSaveToXmlFile(filename, dataTable);
            
            return result;
        }

        public List<PhoneCardRecordInfoData> OpenPhoneCardData(string filename)
        {
            // Returns an empty list without reading the file when no reset has succeeded.
            if (CardInitStatus() == 0)
                return new List<PhoneCardRecordInfoData>();  

            gCardDBBuilder.getPhoneDataBaseManage().LoadPhoneCardData(filename);
            return gCardDBBuilder.getPhoneDataBaseManage().getPhoneCardInfoDataList();
        }

        #endregion

    }
}

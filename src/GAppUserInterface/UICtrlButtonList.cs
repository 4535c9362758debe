/*
 * Holds up to twenty control buttons indexed by UiCtrlButtonEnum, gives each a configured image
 * and size, and forwards clicks as the button's enum value. The button size and the image file
 * paths are read from the XmlTagList given to the constructor. Assigning a button through the
 * indexer wires its Click to CtrlButtonClickEvent. That handler finds the button's slot in the
 * array and raises the callback given at construction, so the array is the state shared between
 * setup and clicks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GAppMultiLanguage;

namespace GAppUserInterface
{
    internal class UiCtrlButtonList
    {
        /// <summary>
        /// Every UiCtrlButtonEnum value used as an index must be below this count, which is the
        /// array length.
        /// </summary>
        private const int cgButtonCount = 20;
        private const bool cgByteDataCTRLButtonVisible = false;
        private const bool cgShowDataCTRLButtonVisible = false;
        /// <summary>
        /// The slot index is the enum value cast to int, and unassigned slots stay null.
        /// </summary>
        private Button[] gCtrlButtonArray;
        private Size gCtrlButtonSize;
        private event CallCtrlFunctionEvent gCallCtrlFunctionEvent;
        private XmlTagList gAppConfigXmlTagList;
        private ToolTip gCTRLButtonToolTip;

        public UiCtrlButtonList(
                    XmlTagList fAppConfigXmlTagList,
                    CallCtrlFunctionEvent fCallCtrlFunctionEvent)
        {
            gAppConfigXmlTagList = fAppConfigXmlTagList;
            gCtrlButtonArray = new Button[cgButtonCount];

            gCTRLButtonToolTip = new ToolTip();

            gCallCtrlFunctionEvent = fCallCtrlFunctionEvent;


            try
            {
                // Tag text that does not parse as an integer throws, and the catch falls back to a
                // size of 50 by 55.
                int ButtonWidth = int.Parse(gAppConfigXmlTagList.FindXmlTag("TableCtrlButtonWidth"));
                int Buttonheight = int.Parse(gAppConfigXmlTagList.FindXmlTag("TableCtrlButtonHeight"));
                gCtrlButtonSize = new Size(ButtonWidth, Buttonheight);
            }
            catch (Exception)
            {
                gCtrlButtonSize = new Size(50, 55);
            }

        }

        public Button this[UiCtrlButtonEnum fUiCtrlButtonID]
        {
            get
            {
                // An unassigned slot returns null, and an enum value of 20 or more throws.
                int ButtonIndex = (int)fUiCtrlButtonID;
                return gCtrlButtonArray[ButtonIndex];
            }
            set
            {
                // Assigning null is ignored, and the slot keeps its earlier button.
                if (value != null)
                {
                    Bitmap CtrlButtonImage = GetCtrlButtonBitmap(fUiCtrlButtonID);

                    int ButtonIndex = (int)fUiCtrlButtonID;
                    gCtrlButtonArray[ButtonIndex] = value;
                    // The text is cleared so that only the image shows.
                    gCtrlButtonArray[ButtonIndex].Text = "";
                    gCtrlButtonArray[ButtonIndex].Click += new System.EventHandler(this.CtrlButtonClickEvent);

                    // When no image file loads, the button keeps whatever image it had and is only
                    // resized.
                    if (CtrlButtonImage != null)
                    {
                        // The thumbnail is a new image one pixel wider and two pixels taller than
                        // the button, so the source bitmap can be disposed right after.
                        gCtrlButtonArray[ButtonIndex].Image = CtrlButtonImage.GetThumbnailImage(
                                                                        gCtrlButtonSize.Width+1,
                                                                        gCtrlButtonSize.Height+2,
                                                                        null, System.IntPtr.Zero);
                        CtrlButtonImage.Dispose();
                    }
                    gCtrlButtonArray[ButtonIndex].Size = gCtrlButtonSize;
                }
            }
        }

        private void CtrlButtonClickEvent(object sender, System.EventArgs e)
        {
            // The button is found by searching the array, and a button in no slot gives -1.
            int CtrlButtonIndex = FindCtrlButtonID((Button)sender);

            if (gCallCtrlFunctionEvent != null)
            {
                gCallCtrlFunctionEvent((UiCtrlButtonEnum)CtrlButtonIndex);
            }
        }

        private int FindCtrlButtonID(Button fCtrlButton)
        {
            int FoundCtrlButtonID = -1;

            for (int i = 0; i < cgButtonCount; i++)
            {
                // Buttons are compared by reference, empty slots are skipped, and the first match
                // wins.
                if (gCtrlButtonArray[i] != null && gCtrlButtonArray[i].Equals(fCtrlButton))
                {
                    FoundCtrlButtonID = i;
                    break;
                }
            }

            return FoundCtrlButtonID;
        }

        private Bitmap GetCtrlButtonBitmap(UiCtrlButtonEnum fUiCtrlButtonID)
        {
            // The enum name itself is the lookup key for any value the switch does not rename.
            string sCtrlButtonImageIndex = fUiCtrlButtonID.ToString();
            Bitmap CtrlButtonBitmap;

            switch (fUiCtrlButtonID)
            {
                case UiCtrlButtonEnum.ButtonCardResetOperation:
                    sCtrlButtonImageIndex = "CardInitImg";
                    break;
                case UiCtrlButtonEnum.ButtonCardBaseResetOperation:
                    sCtrlButtonImageIndex = "BaseCardInitImg";
                    break;
                case UiCtrlButtonEnum.ButtonCardRead:
                    sCtrlButtonImageIndex = "CardReadImg";
                    break;
                case UiCtrlButtonEnum.ButtonCardWrite:
                    sCtrlButtonImageIndex = "CardWriteImg";
                    break;
                case UiCtrlButtonEnum.ButtonInfoDataLoad:
                    sCtrlButtonImageIndex = "FileLoadImg";
                    break;
                case UiCtrlButtonEnum.ButtonInfoDataSave:
                    sCtrlButtonImageIndex = "FileSaveImg";
                    break;
                case UiCtrlButtonEnum.ButtonBinaryDataLoad:
                    sCtrlButtonImageIndex = "BFileLoadImg";
                    break;
                case UiCtrlButtonEnum.ButtonBinaryDataSave:
                    sCtrlButtonImageIndex = "BFileSaveImg";
                    break;
                case UiCtrlButtonEnum.ButtonShowBinaryDataTable:
                    sCtrlButtonImageIndex = "ShowBinaryDataImg";
                    break;
                case UiCtrlButtonEnum.ButtonShowInfoDataTable:
                    sCtrlButtonImageIndex = "ShorInfoDataImg";
                    break;
                case UiCtrlButtonEnum.ButtonDeleteRecordData:
                    sCtrlButtonImageIndex = "DeleteRecordDataImg";
                    break;
                case UiCtrlButtonEnum.ButtonADN:
                    sCtrlButtonImageIndex = "ADNLogoImg";
                    break;
                case UiCtrlButtonEnum.ButtonSMS:
                    sCtrlButtonImageIndex = "SMSLogoImg";
                    break;
                // The CDMA SMS button uses the same image key as the SMS button.
                case UiCtrlButtonEnum.ButtonCdmaSMS:
                    sCtrlButtonImageIndex = "SMSLogoImg";
                    break;
                case UiCtrlButtonEnum.ButtonSpRead:
                    sCtrlButtonImageIndex = "CardSpecReadImg";
                    break;
            }

            // The value found for the key is used as an image file path; a missing or unreadable
            // file makes the Bitmap constructor throw, which yields null.
            sCtrlButtonImageIndex = gAppConfigXmlTagList.FindXmlTag(sCtrlButtonImageIndex);

            try
            {
                CtrlButtonBitmap = new Bitmap(sCtrlButtonImageIndex);

            }
            catch
            {
                CtrlButtonBitmap = null;
            }
            return CtrlButtonBitmap;
        }

        public Size CtrlButtonSize
        {
            get
            {
                return gCtrlButtonSize;
            }
            // Existing buttons are resized, but their images keep the size they were given when
            // assigned.
            set
            {
                gCtrlButtonSize = value;

                for (int i = 0; i < cgButtonCount; i++)
                {
                    if (gCtrlButtonArray[i] != null)
                    {
                        gCtrlButtonArray[i].Size = value;
                    }
                }
            }
        }

        /// <summary>
        /// Empty slots are skipped, so this can be called before every button is assigned.
        /// </summary>
        private void SetCtrlButtonEnableProperty(UiCtrlButtonEnum uiCtrlButtonID, bool enabled)
        {
            if (gCtrlButtonArray[(int)uiCtrlButtonID] != null)
            {
                gCtrlButtonArray[(int)uiCtrlButtonID].Enabled = enabled;
            }
        }
        /// <summary>
        /// Same rule as the enable setter: empty slots are skipped.
        /// </summary>
        private void SetCtrlButtonVisibleProperty(UiCtrlButtonEnum uiCtrlButtonID, bool visible)
        {
            if (gCtrlButtonArray[(int)uiCtrlButtonID] != null)
            {
                gCtrlButtonArray[(int)uiCtrlButtonID].Visible = visible;
            }
        }
    }
}

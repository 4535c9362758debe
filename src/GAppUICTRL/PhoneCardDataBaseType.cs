/*
 * Numbered kinds of phone card data set; zero means none chosen.
 */
namespace GAppUICTRL
{
    enum PhoneCardDataBaseType
    {
        NonSetting = 0,
        GsmADN = 1,
        GsmSMS = 2,
        CdmaADN = 3,
        CdmaSMS = 4,
        ICCID = 5
    }
}

namespace GAppUICTRL
{
    /// <summary>
    /// CDMA ADN cells: the phone book of an R-UIM card follows the GSM ADN rules.
    /// </summary>
    class RecordDataVerify_CdmaAdn : RecordDataVerify_GsmAdn
    {
    }
}

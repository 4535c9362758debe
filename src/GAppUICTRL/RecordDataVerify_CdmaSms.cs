namespace GAppUICTRL
{
    /// <summary>
    /// CDMA SMS cells: the same number and text rules as GSM SMS, with the limits the caller gives.
    /// </summary>
    class RecordDataVerify_CdmaSms : RecordDataVerify_GsmSms
    {
    }
}

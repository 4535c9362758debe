/*
 * Fixed simulation sizes returned by static properties: 200 ADN records of length 29, and 50 SMS
 * records of length 176.
 */
namespace GAppSys
{
    internal static class SimulationParamater
    {
        public static int SimulationADNRecordNumber
        {
            get { return 200; }
        }

        public static int SimulationADNRecordLength
        {
            get { return 29; }
        }

        public static int SimulationSMSRecordNumber
        {
            get { return 50; }
        }

        public static int SimulationSMSRecordLength
        {
            get { return 176; }
        }
    }
}

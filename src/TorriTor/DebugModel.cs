namespace TorriTor
{
    /// <summary>
    /// Debug switches of the CDMA SMS parse. While debug is on and Parse_Parameter is off, the
    /// sub-parameters are kept for the decode; the printing flags stay off.
    /// </summary>
    internal static class DebugModel
    {
        public static bool debug = true;
        public static bool Phone_Number = false;
        public static bool Context = false;
        public static bool Time = false;
        public static bool CallBack_Number = false;
        public static bool Parse_Parameter = false;
    }
}

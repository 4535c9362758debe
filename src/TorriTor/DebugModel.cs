namespace TorriTor
{
    /// <summary>
    /// Debug switches of the CDMA SMS parse, all off. With debug and Parse_Parameter on, the
    /// sub-parameters are printed instead of kept for the decode.
    /// </summary>
    internal static class DebugModel
    {
        public static bool debug = false;
        public static bool Phone_Number = false;
        public static bool Context = false;
        public static bool Time = false;
        public static bool CallBack_Number = false;
        public static bool Parse_Parameter = false;
    }
}

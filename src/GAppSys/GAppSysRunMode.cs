/*
 * Provides fixed run-mode codes, 0 for normal and 1 for encoding-only; SysRunMode always returns
 * 0.
 */
namespace GAppSys
{
    class GAppSysRunMode
    {
        public static int SysRunMode
        {
            get { return GAppRunNormalMode; }
        }

        public static int GAppRunNormalMode
        {
            get { return 0; }
        }

        public static int GAppRunInOnlyEncodingMode
        {
            get { return 1; }
        }
    }
}

/*
 * Hands out message numbers. Method 0 returns a running counter that advances after each read; any
 * other method returns GsmCardResetAftreRunApduCmdNumber unchanged.
 */
namespace GAppIOCTRL.GSMIO
{
    class GsmMsgNumCTRL
    {

        public static ushort gMessageNumber = 0;
        public static ushort MessageNumber
        {
            get
            {
                ushort r = 0;
                // GAppParamater returns 4 here, so reads take the else branch and gMessageNumber
                // does not advance.
                if (GAppSys.GAppParamater.DefaultMessageNumberAssignMethod == 0) {    
                    r = gMessageNumber++;  
                }
                else {
                    r = (ushort)(GAppInfoLog.GAppLogFile.GsmCardResetAftreRunApduCmdNumber);
                }

                return r;       
            }
        }

    }
}

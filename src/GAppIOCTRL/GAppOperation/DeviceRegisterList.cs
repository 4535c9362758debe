/*
 * Builds a text table of the reader's registers: for each table index it looks up the register's
 * name and address and reads its current value from the device. Rows go into one buffer sized from
 * the register table's count.
 */
using System;

namespace GAppIOCTRL.GAppOperation
{
    /// <summary>
    /// 暫存器列表
    /// </summary>
    class DeviceRegisterList
    {
        private string[] RegInfoList;
        private int RegCount;

        public DeviceRegisterList()
        {
            RegCount = GsmDevice.GDevRegister.DevRegCount;

            RegInfoList = new string[RegCount];
        }

        /// <summary>
        /// 更新暫存器訊息的list
        /// </summary>
        /// <param name="InfoList">輸出暫存器訊息的list</param>
        public void GetRegListInfo(ref string[] InfoList)
        {
            for (int i = 0; i < RegCount; i++)
            {
                UInt16 ReadRegValue = 0;
                string DevName = "";
                int DevLen=0;
                int DevAddress=0;


                GsmDevice.GDevRegister.GetRegInfo(i, ref DevName, ref DevAddress, ref DevLen);
                GsmDevice.GDevRegister.Read(i, ref ReadRegValue);

                // Each row is the address and the value as four hex digits, then the name; e.g.
                // ETU at 0xF434 holding 0x0010 gives " F434    ,    0010    ,    ETU".
                RegInfoList[i] = string.Format(" {0:X4}    ,    {1:X4}    ,    {2}",DevAddress,ReadRegValue,DevName);
            }

            // The caller gets a copy, so the next refresh does not change an array already handed
            // out.
            InfoList = (string[])RegInfoList.Clone();

        }
    }
}

/*
 * Declares entry points into the native usbsimdll.dll for opening a device, checking it, sending
 * to and receiving from it, and closing it. The send, receive, check and close calls take a device
 * handle such as the IntPtr that OpenDevice returns. Two static fields keep a shared device
 * handle, which starts as -1, and a connection flag.
 */
using System;
using System.Runtime.InteropServices;

namespace GAppIOCTRL.GsmUsbIoDriver
{
    class MA128_Dll
    {
        [DllImport("usbsimdll.dll", CharSet = CharSet.Auto)]
        public static extern UInt32 GetDllVer();

        [DllImport("usbsimdll.dll", CharSet = CharSet.Auto)]
        public static extern UInt64 GetLastErrorCode();

        /// <summary>
        /// The device is chosen by a single byte rather than a string. No declaration here has a
        /// string parameter, so CharSet.Auto changes nothing.
        /// </summary>
        [DllImport("usbsimdll.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr OpenDevice(byte device_name);

        [DllImport("usbsimdll.dll", CharSet = CharSet.Auto)]
        public static extern bool CloseDevice(IntPtr device_handle);

        [DllImport("usbsimdll.dll", CharSet = CharSet.Auto)]
        public static extern bool GalbenorDeviceCheck(IntPtr device_handle);

        [DllImport("usbsimdll.dll", CharSet = CharSet.Auto)]
        public static extern bool SendToSim(IntPtr device_handle, byte subcmd,
            byte ctrcodelen, int datalen, byte[] databuf, UInt64 timeout);

        /// <summary>
        /// byte[] is a blittable array, so it is pinned during the call and bytes the native side
        /// writes into databuf show up in the caller's array.
        /// </summary>
        [DllImport("usbsimdll.dll", CharSet = CharSet.Auto)]
        public static extern bool ReceiveFromSim(IntPtr device_handle, byte subcmd,
            byte ctrcodelen, int datalen, byte[] databuf, UInt64 timeout);

       
        /// <summary>
        /// USB Driver Function
        /// </summary>
        public static IntPtr DevM128_Handle = (System.IntPtr)(-1);
        public static int DevState = 0;         //0 - Disconnected, 1 - Connected
    }
}

/*
 * Contract that runs a command byte array, reports success as a bool, and exposes acknowledgement,
 * data and response-status values with their type codes.
 */
using System;

namespace GAppIOCTRL.GsmApduCmd
{
    interface IApduCmdRunMethod
    {
        bool RunCmd(byte[] bCMD);

        byte ACK
        {
            get;
        }

        Int32 AckType
        {
            get;
        }

        byte[] Data
        {
            get;
        }

        byte[] ResponseStatus
        {
            get;
        }
        Int32 ResponseStatusType
         {
             get;
         }
    }

}

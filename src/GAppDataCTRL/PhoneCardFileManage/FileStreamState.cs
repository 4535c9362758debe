/*
 * Flag values that mark a file stream as open or closed.
 */
using System;

namespace GAppDataCTRL.PhoneCardFileManage
{
    [Flags]
    enum FileStreamState : int
    {
        StateOpen = 0x01,
        StateClose = 0x02
    }
}

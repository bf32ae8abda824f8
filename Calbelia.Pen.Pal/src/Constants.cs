/*
 * Declares int-backed enumerations for charger sources, connections, error codes, LED state,
 * registration flags, request recipients and single constants.
 */
using System;

namespace Calbelia.Pen.Pal
{
    public enum BatteryCharger : int
    {
        Powerbrick = 0,
        Usb = 1
    }

    /// <summary>
    /// High byte 0x01 marks Usb and 0x02 marks Irda; low byte 0x01 marks Pen and 0x02 marks Dfu.
    /// </summary>
    public enum Connection : int
    {
        None = 0,
        UsbPen = 0x0101,
        UsbDfu = 0x0102,
        IrdaPen = 0x0201,
        IrdaDfu = 0x0202,
    }

    public enum Facility : int
    {
        Pal = 0x7ff,
    }

    /// <summary>
    /// Bits 16 to 26 of each code hold 0x7ff, as in Facility.Pal; unchecked lets these literals
    /// above int.MaxValue wrap to negative ints.
    /// </summary>
    public enum Error : int
    {
        OutputAborted = unchecked((int)0x87ff0003),
        InputAborted = unchecked((int)0x87ff0002),
        ConnectionRepaired = unchecked((int)0x87ff0005),
        ConnectionFailed = unchecked((int)0x87ff0004),
    }

    public enum LedColor : int
    {
        Off = 0,
        Green = 1,
        Yellow = 2,
        Red = 3,
    }

    public enum LedInstance : int
    {
        Battery = 0,
        Memory = 1,
    }

    public enum Password : int
    {
        HashSize = 32,
    }

    public enum PenStatus : int
    {
        Listening = 1,
    }

    /// <summary>
    /// NoRawDataDispatch and NoStatusPolling are separate bits that can be combined; All is 0, so
    /// it sets neither.
    /// </summary>
    public enum RegisterMask : int
    {
        NoRawDataDispatch = 1,
        NoStatusPolling = 2,
        All = 0,
    }

    public enum RequestRecipient : int
    {
        ClassDevice = 0x1a,
        ClassInterface = 0x1b,
        ClassEndpoint = 0x1c,
        ClassOther = 0x1f,
        VendorDevice = 0x17,
        VendorInterface = 0x18,
        VendorEndpoint = 0x19,
        VendorOther = 0x20,
        StdDevice = 0x30,
        StdInterface = 0x31,
        StdEndpoint = 0x32,
        StdOther = 0x33,
    }

    public enum Version : int
    {
        Version = 1,
    }
    
}

/*
 * Exposes a native phone library in GnokiiDLL_wrap.dll to managed and COM callers. Gnokii_static
 * holds the raw P/Invoke declarations, and Gnokii forwards each public call to its matching
 * declaration. Text results come back as native pointers and are copied into managed strings with
 * Marshal.PtrToStringAnsi. Neither class has fields, so any order between loading a profile,
 * opening, using and closing the phone is left to the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace GnokiiDLL_VB.LibGnokii
{
    /// <summary>
    /// Backed by int so that a code held as an int can be cast straight to this enum; GN_ERR_NONE
    /// is 0 and the named codes run without gaps up to 34.
    /// </summary>
    public enum GnokiiError :int
    {
        GN_ERR_NONE = 0,
        GN_ERR_FAILED = 1,
        GN_ERR_UNKNOWNMODEL = 2,
        GN_ERR_INVALIDSECURITYCODE = 3,
        GN_ERR_INTERNALERROR = 4,
        GN_ERR_NOTIMPLEMENTED = 5,
        GN_ERR_NOTSUPPORTED = 6,
        GN_ERR_USERCANCELED = 7,
        GN_ERR_UNKNOWN = 8,
        GN_ERR_MEMORYFULL = 9,
        GN_ERR_NOLINK = 10,
        GN_ERR_TIMEOUT = 11,
        GN_ERR_TRYAGAIN = 12,
        GN_ERR_WAITING = 13,
        GN_ERR_NOTREADY = 14,
        GN_ERR_BUSY = 15,
        GN_ERR_INVALIDLOCATION = 16,
        GN_ERR_INVALIDMEMORYTYPE = 17,
        GN_ERR_EMPTYLOCATION = 18,
        GN_ERR_ENTRYTOOLONG = 19,
        GN_ERR_WRONGDATAFORMAT = 20,
        GN_ERR_INVALIDSIZE = 21,
        GN_ERR_LINEBUSY = 22,
        GN_ERR_NOCARRIER = 23,
        GN_ERR_UNHANDLEDFRAME = 24,
        GN_ERR_UNSOLICITED = 25,
        GN_ERR_NONEWCBRECEIVED = 26,
        GN_ERR_SIMPROBLEM = 27,
        GN_ERR_CODEREQUIRED = 28,
        GN_ERR_NOTAVAILABLE = 29,
        GN_ERR_NOCONFIG = 30,
        GN_ERR_NOPHONE = 31,
        GN_ERR_NOLOG = 32,
        GN_ERR_NOMODEL = 33,
        GN_ERR_NOPORT = 34
    }

    class Gnokii_static
    {
        /// <summary>
        /// Every string parameter below carries an explicit LPStr, which overrides CharSet.Unicode,
        /// so strings reach the native side as null-terminated ANSI text.
        /// </summary>
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern int version();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern void library_free();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern int lasterror();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern int phoneprofile_load([MarshalAs(UnmanagedType.LPStr)]string configname);
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern int phoneprofile_free();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern int phone_open();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern int phone_close();
        /// <summary>
        /// These entry points return a raw pointer rather than a string, so the runtime neither
        /// copies nor frees the native buffer; the Gnokii wrappers copy the text out.
        /// </summary>
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr get_phone_model();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr get_phone_product_name();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr get_phone_manufacturer();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr get_phone_revision();
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr get_phone_imei();
        /// <summary>
        /// Each bool uses the default marshalling, a 4-byte Win32 BOOL where true is nonzero.
        /// </summary>
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern int sms_send([MarshalAs(UnmanagedType.LPStr)]string remoteNumber,[MarshalAs(UnmanagedType.LPStr)]string message,bool longMsg,bool eightBit,bool deliveryReport);
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern int wap_push_send([MarshalAs(UnmanagedType.LPStr)]string remoteNumber,[MarshalAs(UnmanagedType.LPStr)]string message,[MarshalAs(UnmanagedType.LPStr)]string wapURL,bool eightBit);
        [DllImport("GnokiiDLL_wrap.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr error_print(int e);
    }

    /// <summary>
    /// AutoDual generates a dual class interface, so COM clients can call these methods both by
    /// early binding and through IDispatch.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Gnokii
    {
        public int version()
        {
            return Gnokii_static.version();
        }

        public void library_free()
        {
            Gnokii_static.library_free();
        }

        public int lasterror()
        {
            return Gnokii_static.lasterror();
        }

        /// <summary>
        /// A null configname is passed to the native call as a null pointer, not as an empty
        /// string.
        /// </summary>
        public int phoneprofile_load(string configname)
        {
            return Gnokii_static.phoneprofile_load(configname);
        }

        public int phoneprofile_free()
        {
            return Gnokii_static.phoneprofile_free();
        }

        public int phone_open()
        {
            return Gnokii_static.phone_open();
        }

        public int phone_close()
        {
            return Gnokii_static.phone_close();
        }

        /// <summary>
        /// PtrToStringAnsi reads up to the first null byte and returns null when the native call
        /// returns a zero pointer, so callers must allow for a null model string.
        /// </summary>
        public string get_phone_model()
        {
            return Marshal.PtrToStringAnsi(Gnokii_static.get_phone_model());
        }

        public string get_phone_product_name()
        {
            return Marshal.PtrToStringAnsi(Gnokii_static.get_phone_product_name());
        }

        public string get_phone_manufacturer()
        {
            return Marshal.PtrToStringAnsi(Gnokii_static.get_phone_manufacturer());
        }

        public string get_phone_revision()
        {
            return Marshal.PtrToStringAnsi(Gnokii_static.get_phone_revision());
        }

        public string get_phone_imei()
        {
            return Marshal.PtrToStringAnsi(Gnokii_static.get_phone_imei());
        }

        /// <summary>
        /// The result is the native int passed through unchanged; it is not converted to
        /// GnokiiError here.
        /// </summary>
        public int sms_send(string remoteNumber, string message, bool longMsg, bool eightBit, bool deliveryReport)
        {
            return Gnokii_static.sms_send(remoteNumber, message, longMsg, eightBit, deliveryReport);
        }

        public int wap_push_send(string remoteNumber, string message, string wapURL, bool eightBit)
        {
            return Gnokii_static.wap_push_send(remoteNumber, message, wapURL, eightBit);
        }
        
        /// <summary>
        /// Turns a numeric code, such as a value from lasterror, into text through the same
        /// null-safe ANSI copy.
        /// </summary>
        public string error_print(int e)
        {
            return Marshal.PtrToStringAnsi(Gnokii_static.error_print(e));
        }

    }
}

/*
 * Declares the wrapper's exports so that tests can call them the way a native program would. The
 * exports are unmanaged entry points, so plain DllImport reaches them. Enums travel as ints, and
 * returned strings come back as IntPtr for Marshal.PtrToStringAnsi to read.
 */
using System;
using System.Runtime.InteropServices;

namespace GnokiiDLL.Tests
{
    /// <summary>
    /// Mirrors gn_timestamp field by field as seven sequential ints, so it can pass by value to
    /// timestamp_isvalid and return from get_pb_date.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Timestamp
    {
        public int Year, Month, Day, Hour, Minute, Second, Timezone;
    }

    /// <summary>GnokiiDLL_wrap's exports that GnokiiDLL_VB leaves out, as a native caller declares them.</summary>
    static class Wrap
    {
        const string Lib = "GnokiiDLL_wrap.dll";
        /// <summary>
        /// The memory type values the tests rely on; str2memory_type("SM") returning SM checks
        /// them.
        /// </summary>
        public const int ME = 0, SM = 1;

        [DllImport(Lib)] public static extern IntPtr cfg_get(string section, string key);
        /// <summary>
        /// libgnokii fills used and free through the out pointers.
        /// </summary>
        [DllImport(Lib)] public static extern int addressbook_memstat(int memoryType, out int used, out int free);
        [DllImport(Lib)] public static extern int phonebook_entry_isempty(int memoryType, int index);
        /// <summary>
        /// The read entry stays in the wrapper, where the get_pb_ functions below read its fields.
        /// </summary>
        [DllImport(Lib)] public static extern int phonebook_read_entry(int memoryType, int index);
        [DllImport(Lib)] public static extern IntPtr get_pb_name();
        [DllImport(Lib)] public static extern IntPtr get_pb_number();
        [DllImport(Lib)] public static extern int get_pb_caller_group();
        [DllImport(Lib)] public static extern int get_pb_memtype();
        [DllImport(Lib)] public static extern int get_pb_location();
        [DllImport(Lib)] public static extern Timestamp get_pb_date();
        [DllImport(Lib)] public static extern int get_pb_num_subentries();
        [DllImport(Lib)] public static extern int get_pb_subentry(int index, out int entryType, out int numberType, out IntPtr number);
        [DllImport(Lib)] public static extern int phonebook_entry_delete(int memoryType, int index);
        [DllImport(Lib)] public static extern IntPtr get_supported_phone_model(int num);
        [DllImport(Lib)] public static extern int str2memory_type(string s);
        [DllImport(Lib)] public static extern IntPtr memory_type2str(int memoryType);
        [DllImport(Lib)] public static extern int timestamp_isvalid(Timestamp dt);
        /// <summary>
        /// Each of these takes a caller-owned 19080-byte gn_sms block, and the wrapper does not
        /// free it.
        /// </summary>
        [DllImport(Lib)] public static extern int sms_save(IntPtr sms);
        [DllImport(Lib)] public static extern int sms_get(IntPtr sms);
        [DllImport(Lib)] public static extern int sms_get_no_validate(IntPtr sms);
        [DllImport(Lib)] public static extern int sms_get_folder_changes(int hasFolders);
        [DllImport(Lib)] public static extern int sms_delete(IntPtr sms);
        [DllImport(Lib)] public static extern int sms_delete_no_validate(IntPtr sms);

        /// <summary>libgnokii's own, to make a gn_sms ready for sms_save.</summary>
        [DllImport("gnokii")] public static extern void gn_sms_default_submit(IntPtr sms);
    }
}

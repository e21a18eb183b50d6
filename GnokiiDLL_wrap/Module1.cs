/*
 * Declares bindings to the gnokii library and to libc, then exports C-callable functions that
 * forward to them, so a native caller can drive a phone through one state machine without handling
 * its pointers. Each phone, phonebook and SMS export passes the pointer held in bk as the state
 * machine. The SMS exports also pass bj, the data block that phone_open derives from bk, and write
 * a pointer into that block before the native call. Because bj is set only by a successful
 * phone_open, that call must come before any SMS export. Results, including string pointers, are
 * handed back unchanged, with no copying, conversion or exceptions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Each binding below resolves by exact export name with the cdecl convention.
	/// SuppressUnmanagedCodeSecurity skips the security stack walk on each call. SetLastError makes
	/// the runtime save the native error number after each call, so Marshal.GetLastWin32Error can
	/// read it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static sbyte* gn_error_print(gn_error param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static gn_error gn_sms_delete_no_validate(gn_data* param0, gn_statemachine* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static gn_error gn_sms_delete(gn_data* param0, gn_statemachine* param1);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static gn_error gn_sms_get_folder_changes(gn_data* param0, gn_statemachine* param1, int param2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static gn_error gn_sms_get_no_validate(gn_data* param0, gn_statemachine* param1);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static gn_error gn_sms_get(gn_data* param0, gn_statemachine* param1);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static gn_error gn_sms_save(gn_data* param0, gn_statemachine* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* memcpy(void* param0, void* param1, uint param2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static gn_error gn_wap_push_encode(gn_wap_push* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static void gn_wap_push_init(gn_wap_push* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static gn_error gn_sms_send(gn_data* param0, gn_statemachine* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static int gn_char_def_alphabet(byte* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static uint strlen(sbyte* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static int strncpy_s(sbyte* param0, uint param1, sbyte* param2, uint param3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void free(void* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static int strcpy_s(sbyte* param0, uint param1, sbyte* param2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static gn_error gn_sm_functions(gn_operation param0, gn_data* param1, gn_statemachine* param2);

	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static void* calloc(uint param0, uint param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void gn_sms_default_submit(gn_sms* param0);

	/// <summary>
	/// The timestamp is passed by value and has no pointer parameter, so unlike its neighbours this
	/// binding needs no unsafe modifier.
	/// </summary>
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static int gn_timestamp_isvalid(gn_timestamp param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* gn_memory_type2str(gn_memory_type param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static gn_memory_type gn_str2memory_type(sbyte* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static sbyte* gn_lib_get_supported_phone_model(int param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static gn_error gn_lib_phonebook_entry_delete(gn_statemachine* param0, gn_memory_type param1, int param2);

	/// <summary>
	/// The last parameter is an out slot: the native side writes a string pointer into the sbyte*
	/// that the caller's sbyte** points at.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static gn_error gn_lib_get_pb_subentry(gn_statemachine* param0, int param1, gn_phonebook_entry_type* param2, gn_phonebook_number_type* param3, sbyte** param4);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static int gn_lib_get_pb_num_subentries(gn_statemachine* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static gn_timestamp gn_lib_get_pb_date(gn_statemachine* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int gn_lib_get_pb_location(gn_statemachine* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static gn_memory_type gn_lib_get_pb_memtype(gn_statemachine* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static gn_phonebook_group_type gn_lib_get_pb_caller_group(gn_statemachine* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static sbyte* gn_lib_get_pb_number(gn_statemachine* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static sbyte* gn_lib_get_pb_name(gn_statemachine* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static gn_error gn_lib_phonebook_read_entry(gn_statemachine* param0, gn_memory_type param1, int param2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static int gn_lib_phonebook_entry_isempty(gn_statemachine* param0, gn_memory_type param1, int param2);

	/// <summary>
	/// The two int pointers are out parameters for the used and free counts, so both must point at
	/// writable ints.
	/// </summary>
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static gn_error gn_lib_addressbook_memstat(gn_statemachine* param0, gn_memory_type param1, int* param2, int* param3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static sbyte* gn_lib_cfg_get(sbyte* param0, sbyte* param1);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static sbyte* gn_lib_get_phone_imei(gn_statemachine* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* gn_lib_get_phone_revision(gn_statemachine* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* gn_lib_get_phone_manufacturer(gn_statemachine* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static sbyte* gn_lib_get_phone_product_name(gn_statemachine* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* gn_lib_get_phone_model(gn_statemachine* param0);

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern unsafe static gn_error gn_lib_phone_close(gn_statemachine* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static gn_error gn_lib_phone_open(gn_statemachine* param0);

	/// <summary>
	/// Takes the address of the state-machine pointer rather than the pointer itself, which lets
	/// the native side update the caller's variable.
	/// </summary>
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static gn_error gn_lib_phoneprofile_free(gn_statemachine** param0);

	/// <summary>
	/// The second parameter receives the newly loaded state machine through a pointer to pointer,
	/// the same shape that gn_lib_phoneprofile_free takes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static gn_error gn_lib_phoneprofile_load(sbyte* param0, gn_statemachine** param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static gn_error gn_lib_lasterror(gn_statemachine* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void gn_lib_library_free();

	[DllImport("gnokii", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static uint gn_lib_version();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	public extern unsafe static void* memset(void* param0, int param1, uint param2);

	/// <summary>
	/// Methods marked UnmanagedCallersOnly can be called only from native code, through a function
	/// pointer or the EntryPoint name exported in a native build. Managed code cannot call them
	/// directly, and their parameters and return types must be blittable.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "version")]
	internal static uint version()
	{
		return gn_lib_version();
	}

	[UnmanagedCallersOnly(EntryPoint = "library_free")]
	internal static void library_free()
	{
		gn_lib_library_free();
	}

	/// <summary>
	/// Passes bk and returns the code the library reports for it, so the value depends on earlier
	/// native calls on that state machine rather than on anything in this method.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "lasterror")]
	internal unsafe static gn_error lasterror()
	{
		gn_error result = gn_lib_lasterror(bk);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "phone_open")]
	internal unsafe static gn_error phone_open()
	{
		// Opening uses the state machine already held in bk; this method does not load or create
		// one.
		gn_error result = gn_lib_phone_open(bk);
		if (result == gn_error.GN_ERR_NONE)
		{
			// The data block sits at a fixed byte offset of 992 inside the state machine that bk
			// points to, so bj is only set after a successful open; until then the SMS wrappers,
			// which all go through bj, have no block to use. The offset depends on the native
			// struct layout and must change with it.
			bj = (gn_data*)((nint)bk + 992);
		}
		// On any code other than GN_ERR_NONE, bj keeps whatever value it had before, for example
		// the block from an earlier successful open.
		return result;
	}

	/// <summary>
	/// Closes through bk but leaves bj as it is, so bj still holds the offset computed at open
	/// time.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "phone_close")]
	internal unsafe static gn_error phone_close()
	{
		return gn_lib_phone_close(bk);
	}

	/// <summary>
	/// The phone-information getters from here through get_phone_imei return the library's string
	/// pointer unchanged; this side neither copies nor frees it.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "get_phone_model")]
	internal unsafe static sbyte* get_phone_model()
	{
		sbyte* result = gn_lib_get_phone_model(bk);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "get_phone_product_name")]
	internal unsafe static sbyte* get_phone_product_name()
	{
		sbyte* result = gn_lib_get_phone_product_name(bk);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "get_phone_manufacturer")]
	internal unsafe static sbyte* get_phone_manufacturer()
	{
		sbyte* result = gn_lib_get_phone_manufacturer(bk);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "get_phone_revision")]
	internal unsafe static sbyte* get_phone_revision()
	{
		sbyte* result = gn_lib_get_phone_revision(bk);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "get_phone_imei")]
	internal unsafe static sbyte* get_phone_imei()
	{
		sbyte* result = gn_lib_get_phone_imei(bk);
		return result;
	}

	/// <summary>
	/// Uses no phone state: section and key are forwarded unchanged, so this works before
	/// phone_open.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "cfg_get")]
	internal unsafe static sbyte* cfg_get(sbyte* section, sbyte* key)
	{
		sbyte* result = gn_lib_cfg_get(section, key);
		return result;
	}

	/// <summary>
	/// num_used and num_free go straight to the native call, so the caller owns the ints that
	/// receive the counts.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "addressbook_memstat")]
	internal unsafe static gn_error addressbook_memstat(gn_memory_type memory_type, int* num_used, int* num_free)
	{
		gn_error result = gn_lib_addressbook_memstat(bk, memory_type, num_used, num_free);
		return result;
	}

	/// <summary>
	/// Returns a plain int rather than a gn_error, so the caller cannot test it against
	/// GN_ERR_NONE.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "phonebook_entry_isempty")]
	internal unsafe static int phonebook_entry_isempty(gn_memory_type memory_type, int index)
	{
		int result = gn_lib_phonebook_entry_isempty(bk, memory_type, index);
		return result;
	}

	/// <summary>
	/// The phonebook getters that follow take no memory type or index, only bk, so the entry they
	/// report is whatever the state machine holds, such as the result of this read.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "phonebook_read_entry")]
	internal unsafe static gn_error phonebook_read_entry(gn_memory_type memory_type, int index)
	{
		gn_error result = gn_lib_phonebook_read_entry(bk, memory_type, index);
		return result;
	}

	/// <summary>
	/// Returns the library's pointer as is; the text stays in native memory.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "get_pb_name")]
	internal unsafe static sbyte* get_pb_name()
	{
		sbyte* result = gn_lib_get_pb_name(bk);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "get_pb_number")]
	internal unsafe static sbyte* get_pb_number()
	{
		sbyte* result = gn_lib_get_pb_number(bk);
		return result;
	}

	/// <summary>
	/// Like the other getters, this reads only from bk and takes no entry index.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "get_pb_caller_group")]
	internal unsafe static gn_phonebook_group_type get_pb_caller_group()
	{
		gn_phonebook_group_type result = gn_lib_get_pb_caller_group(bk);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "get_pb_memtype")]
	internal unsafe static gn_memory_type get_pb_memtype()
	{
		gn_memory_type result = gn_lib_get_pb_memtype(bk);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "get_pb_location")]
	internal unsafe static int get_pb_location()
	{
		int result = gn_lib_get_pb_location(bk);
		return result;
	}

	/// <summary>
	/// The timestamp struct is returned by value, so the caller gets its own copy of the fields.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "get_pb_date")]
	internal unsafe static gn_timestamp get_pb_date()
	{
		gn_timestamp result = gn_lib_get_pb_date(bk);
		return result;
	}

	/// <summary>
	/// The count returned here is the number of subentries that get_pb_subentry can be asked for on
	/// the same entry.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "get_pb_num_subentries")]
	internal unsafe static int get_pb_num_subentries()
	{
		int result = gn_lib_get_pb_num_subentries(bk);
		return result;
	}

	/// <summary>
	/// The three pointer parameters are forwarded unchanged as out slots, and number receives a
	/// string pointer written by the native call.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "get_pb_subentry")]
	internal unsafe static gn_error get_pb_subentry(int index, gn_phonebook_entry_type* entry_type, gn_phonebook_number_type* number_type, sbyte** number)
	{
		gn_error result = gn_lib_get_pb_subentry(bk, index, entry_type, number_type, number);
		return result;
	}

	/// <summary>
	/// Deletes by memory type and index directly, with no prior read needed by this wrapper.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "phonebook_entry_delete")]
	internal unsafe static gn_error phonebook_entry_delete(gn_memory_type memory_type, int index)
	{
		gn_error result = gn_lib_phonebook_entry_delete(bk, memory_type, index);
		return result;
	}

	/// <summary>
	/// Needs no state machine: num is forwarded unchanged and the library's string pointer comes
	/// back as is.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "get_supported_phone_model")]
	internal unsafe static sbyte* get_supported_phone_model(int num)
	{
		sbyte* result = gn_lib_get_supported_phone_model(num);
		return result;
	}

	/// <summary>
	/// A stateless conversion that forwards the caller's string pointer unchanged.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "str2memory_type")]
	internal unsafe static gn_memory_type str2memory_type(sbyte* s)
	{
		gn_memory_type result = gn_str2memory_type(s);
		return result;
	}

	[UnmanagedCallersOnly(EntryPoint = "memory_type2str")]
	internal unsafe static sbyte* memory_type2str(gn_memory_type mt)
	{
		sbyte* result = gn_memory_type2str(mt);
		return result;
	}

	/// <summary>
	/// The timestamp is copied in by value, and the int result is returned as the library gives it.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "timestamp_isvalid")]
	internal static int timestamp_isvalid(gn_timestamp dt)
	{
		int result = gn_timestamp_isvalid(dt);
		return result;
	}

	/// <summary>
	/// Stores the caller's message pointer into the data block at byte offset 24 before the call,
	/// because the native save reads the message from the data block rather than from an argument.
	/// The caller keeps ownership of sms, and the pointer stays in the data block after the call
	/// returns.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "sms_save")]
	internal unsafe static gn_error sms_save(gn_sms* sms)
	{
		*(gn_sms**)((nint)bj + 24) = sms;
		// The store above writes through bj, so phone_open must already have succeeded. Argument
		// order is the data block first, then the state machine, as in every SMS binding here.
		gn_error result = gn_sms_save(bj, bk);
		return result;
	}

	/// <summary>
	/// Points the data block at the caller's message at offset 24, as sms_save does, so the native
	/// call reads the memory type and location that the caller set and fills that message, which
	/// must hold at least 19080 bytes and be zero elsewhere, as libgnokii reads more of it; the copy
	/// that follows is from that same message onto itself.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "sms_get")]
	internal unsafe static gn_error sms_get(gn_sms* sms)
	{
		*(gn_sms**)((nint)bj + 24) = sms;
		// Offset 24 is the same slot that sms_save and sms_delete write, so each SMS call replaces
		// the message pointer left by the one before.
		gn_error result = gn_sms_get(bj, bk);
		// The native call may fill the caller's buffer in part before it returns an error; check the
		// returned code before trusting the contents.
		memcpy(sms, *(gn_sms**)((nint)bj + 24), (uint)sizeof(gn_sms));
		// A failure code is returned, not thrown, so the caller must check it before using the
		// buffer.
		return result;
	}

	/// <summary>
	/// Same contract as sms_get: the offset-24 pointer is set to the caller's message, the caller's
	/// buffer must take 19080 bytes, and the copy happens whatever the result.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "sms_get_no_validate")]
	internal unsafe static gn_error sms_get_no_validate(gn_sms* sms)
	{
		*(gn_sms**)((nint)bj + 24) = sms;
		gn_error result = gn_sms_get_no_validate(bj, bk);
		// The length is sizeof(gn_sms) as laid out on the managed side, so a change to that struct
		// changes how many bytes are copied.
		memcpy(sms, *(gn_sms**)((nint)bj + 24), (uint)sizeof(gn_sms));
		return result;
	}

	/// <summary>
	/// Unlike the other SMS exports, this one writes no message pointer. It stores sms_status at
	/// byte offset 524344 of the data block, an offset tied to the native layout in the same way as
	/// the 992 in phone_open.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "sms_get_folder_changes")]
	internal unsafe static gn_error sms_get_folder_changes(int has_folders)
	{
		*(void**)((nint)bj + 524344) = sms_status;
		// has_folders is forwarded as a plain int flag; the write above must come before this call
		// so the block already holds sms_status when the native function runs.
		gn_error result = gn_sms_get_folder_changes(bj, bk, has_folders);
		return result;
	}

	/// <summary>
	/// The caller's message must carry whatever the native delete needs to find the message. This
	/// wrapper only stores its address at offset 24 and does not copy anything back.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "sms_delete")]
	internal unsafe static gn_error sms_delete(gn_sms* sms)
	{
		*(gn_sms**)((nint)bj + 24) = sms;
		// Returns the native code unchanged, and the message pointer stays in the data block after
		// the call.
		gn_error result = gn_sms_delete(bj, bk);
		return result;
	}

	/// <summary>
	/// Same order as sms_delete: the offset-24 pointer must be written before the native call reads
	/// it.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "sms_delete_no_validate")]
	internal unsafe static gn_error sms_delete_no_validate(gn_sms* sms)
	{
		*(gn_sms**)((nint)bj + 24) = sms;
		// The _no_validate variant uses the same slot and argument order as sms_delete; only the
		// native entry point differs.
		gn_error result = gn_sms_delete_no_validate(bj, bk);
		return result;
	}

	/// <summary>
	/// Needs no phone state: it maps any gn_error, including ones returned by the exports above, to
	/// the library's text pointer.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "error_print")]
	internal unsafe static sbyte* error_print(gn_error e)
	{
		sbyte* result = gn_error_print(e);
		return result;
	}
}

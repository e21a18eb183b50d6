using System.Runtime.InteropServices;

// libgnokii's types as Module1 passes them, with only the members that Module1 uses. Sizes are
// those of libgnokii 0.6.30 on 64-bit Linux; Module1 reaches their fields by byte offset.

internal enum gn_error
{
	GN_ERR_NONE = 0
}

internal enum gn_operation
{
	GN_OP_GetSMSCenter = 35
}

internal enum gn_memory_type
{
}

internal enum gn_phonebook_entry_type
{
}

internal enum gn_phonebook_number_type
{
}

internal enum gn_phonebook_group_type
{
}

[StructLayout(LayoutKind.Sequential)]
internal struct gn_timestamp
{
	public int year;
	public int month;
	public int day;
	public int hour;
	public int minute;
	public int second;
	public int timezone;
}

internal struct gn_statemachine
{
}

internal struct gn_data
{
}

internal unsafe struct gn_sms
{
	private fixed byte bytes[19080];
}

internal unsafe struct gn_wap_push
{
	private fixed byte bytes[40];
}

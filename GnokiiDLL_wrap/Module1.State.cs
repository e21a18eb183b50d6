internal partial class Module1
{
	/// <summary>
	/// The one state machine that phoneprofile_load fills and every wrapper passes on.
	/// </summary>
	internal unsafe static gn_statemachine* bk;

	/// <summary>
	/// The data block inside bk, set by phone_open.
	/// </summary>
	internal unsafe static gn_data* bj;

	/// <summary>
	/// The gn_sms_status (20 bytes) that sms_get_folder_changes points the data block at: libgnokii
	/// keeps the previous totals there between calls.
	/// </summary>
	internal unsafe static void* sms_status = calloc(1u, 20u);
}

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
}

using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Loads the profile [phone_configname] of gnokii's settings, or [global] for an empty name,
	/// into bk.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "phoneprofile_load")]
	internal unsafe static gn_error phoneprofile_load(sbyte* configname)
	{
		fixed (gn_statemachine** state = &bk)
		{
			return gn_lib_phoneprofile_load(configname, state);
		}
	}

	[UnmanagedCallersOnly(EntryPoint = "phoneprofile_free")]
	internal unsafe static gn_error phoneprofile_free()
	{
		fixed (gn_statemachine** state = &bk)
		{
			return gn_lib_phoneprofile_free(state);
		}
	}

	/// <summary>
	/// Sends message as text. Without longMsg only its first 160 (GN_SMS_MAX_LENGTH) characters
	/// go, so that it fits one SMS; with it the whole text up to 1600, which gnokii sends in as many
	/// concatenated parts as it needs. Needs a successful phone_open, like every wrapper that uses bj.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "sms_send")]
	internal unsafe static gn_error sms_send(sbyte* remoteNumber, sbyte* message, int longMsg, int eightBit, int deliveryReport)
	{
		gn_sms sms;
		sms_prepare(&sms, remoteNumber, eightBit);
		uint length = strlen(message);
		uint max = longMsg != 0 ? 1600u : 160u;
		if (length > max)
		{
			length = max;
		}
		*(int*)((nint)(&sms) + 4) = deliveryReport;
		// GN_SMS_DATA_Text
		return sms_deliver(&sms, 1, message, length);
	}

	/// <summary>
	/// Sends a WAP push of wapURL titled message: gnokii encodes it, and the encoded bytes go as the
	/// message's user data.
	/// </summary>
	[UnmanagedCallersOnly(EntryPoint = "wap_push_send")]
	internal unsafe static gn_error wap_push_send(sbyte* remoteNumber, sbyte* message, sbyte* wapURL, int eightBit)
	{
		gn_sms sms;
		sms_prepare(&sms, remoteNumber, eightBit);
		gn_wap_push wap_push;
		gn_wap_push_init(&wap_push);
		*(sbyte**)((nint)(&wap_push) + 8) = wapURL;
		*(sbyte**)((nint)(&wap_push) + 16) = message;
		gn_error result = gn_wap_push_encode(&wap_push);
		if (result != gn_error.GN_ERR_NONE)
		{
			return result;
		}
		void* data = *(void**)((nint)(&wap_push) + 24);
		// GN_SMS_DATA_WAPPush
		result = sms_deliver(&sms, 9, data, *(uint*)((nint)(&wap_push) + 32));
		free(data);
		return result;
	}

	/// <summary>
	/// A submit message to remoteNumber (international when it starts with '+'), through the SMSC
	/// that the phone reports, unknown type where it reports none.
	/// </summary>
	private unsafe static void sms_prepare(gn_sms* sms, sbyte* remoteNumber, int eightBit)
	{
		gn_sms_default_submit(sms);
		uint length = strlen(remoteNumber);
		if (length > 39u)
		{
			length = 39u;
		}
		*(int*)((nint)sms + 68) = *remoteNumber == '+' ? 145 : 129;
		memcpy((void*)((nint)sms + 72), remoteNumber, length);
		// data->message_center: a gn_sms_message_center with id 1; its smsc goes into the message.
		void* center = calloc(1u, 124u);
		*(int*)center = 1;
		*(void**)((nint)bj + 524864) = center;
		if (gn_sm_functions(gn_operation.GN_OP_GetSMSCenter, bj, bk) == gn_error.GN_ERR_NONE)
		{
			memcpy((void*)((nint)sms + 24), (void*)((nint)center + 36), 44u);
		}
		free(center);
		if (*(int*)((nint)sms + 24) == 0)
		{
			*(int*)((nint)sms + 24) = 129;
		}
		if (eightBit != 0)
		{
			// dcs.u.general.alphabet: GN_SMS_DCS_8bit
			*(int*)((nint)sms + 124) = 1;
		}
	}

	/// <summary>
	/// Puts length bytes of data into user_data[0] as the given type and ends user data there, points
	/// data->sms at the message, sends it and frees the reference array that gnokii allocates.
	/// </summary>
	private unsafe static gn_error sms_deliver(gn_sms* sms, int type, void* data, uint length)
	{
		*(int*)((nint)sms + 132) = type;
		*(uint*)((nint)sms + 136) = length;
		memcpy((void*)((nint)sms + 144), data, length);
		*(int*)((nint)sms + 6356) = 0;
		*(gn_sms**)((nint)bj + 24) = sms;
		gn_error result = gn_sms_send(bj, bk);
		free(*(void**)((nint)sms + 19072));
		return result;
	}
}

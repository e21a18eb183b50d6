/*
 * Runs the wrappers in the order they depend on one another: load a profile, open the phone, read
 * its identity, send an SMS and a WAP push, then close the phone, free the profile and free the
 * library. Each call that returns a status is printed through Report.
 */
using System;
using GnokiiDLL_VB.LibGnokii;

// Drives a phone through GnokiiDLL_VB: Example.exe [profile] [number] [text] [url].
// An empty profile loads [global] of gnokii's settings.
class Program
{
    static void Main(string[] args)
    {
        // Arguments are positional, and any missing one takes the default here, so a later
        // argument can't be given without those before it.
        string profile = args.Length > 0 ? args[0] : "";
        string number = args.Length > 1 ? args[1] : "+447700900999";
        string text = args.Length > 2 ? args[2] : "Hello from GnokiiDLL_VB";
        string url = args.Length > 3 ? args[3] : "http://example.com/";

        var gnokii = new Gnokii();
        Console.WriteLine("libgnokii version: 0x{0:X6}", gnokii.version());
        Report(gnokii, "phoneprofile_load", gnokii.phoneprofile_load(profile));
        Report(gnokii, "phone_open", gnokii.phone_open());
        Console.WriteLine("manufacturer: " + gnokii.get_phone_manufacturer());
        Console.WriteLine("model: " + gnokii.get_phone_model());
        Console.WriteLine("product name: " + gnokii.get_phone_product_name());
        Console.WriteLine("revision: " + gnokii.get_phone_revision());
        Console.WriteLine("IMEI: " + gnokii.get_phone_imei());
        // longMsg is set only for texts over 160 characters, so a longer text is split into parts
        // rather than cut.
        Report(gnokii, "sms_send", gnokii.sms_send(number, text, text.Length > 160, false, false));
        Report(gnokii, "wap_push_send", gnokii.wap_push_send(number, text, url, false));
        Report(gnokii, "phone_close", gnokii.phone_close());
        Report(gnokii, "phoneprofile_free", gnokii.phoneprofile_free());
        gnokii.library_free();
    }

    static void Report(Gnokii gnokii, string call, int result)
    {
        Console.WriteLine("{0}: {1} ({2}); lasterror: {3}", call, result, gnokii.error_print(result), gnokii.lasterror());
    }
}

/*
 * Runs the wrapper against the phone that PhoneFixture starts, then checks what reached it by
 * parsing the logged SMS-SUBMIT PDUs with Submit. Each test gets its own Gnokii. Tests that call
 * Open leave the teardown to Dispose, which closes the phone and frees the profile. Other tests
 * load and free the profile themselves. The message tests build gn_sms blocks by hand at the same
 * byte offsets that Module1 writes.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using GnokiiDLL_VB.LibGnokii;
using Xunit;

namespace GnokiiDLL.Tests
{
    /// <summary>
    /// Sharing the "phone" collection gives every test one PhoneFixture, and xUnit runs tests of
    /// one collection one at a time, so no two tests use the phone at once.
    /// </summary>
    [Collection("phone")]
    public class GnokiiTests : IDisposable
    {
        const string Number = "+447700900999";
        readonly PhoneFixture phone;
        readonly Gnokii gnokii = new Gnokii();
        /// <summary>
        /// Set only after both the profile load and phone_open have returned 0; Dispose closes only
        /// when it is set.
        /// </summary>
        bool open;

        public GnokiiTests(PhoneFixture phone)
        {
            this.phone = phone;
        }

        void Open()
        {
            Assert.Equal(0, gnokii.phoneprofile_load(""));
            Assert.Equal(0, gnokii.phone_open());
            open = true;
        }

        public void Dispose()
        {
            if (open)
            {
                gnokii.phone_close();
                gnokii.phoneprofile_free();
            }
        }

        [Fact]
        public void Version_is_libgnokii_0_6_30()
        {
            Assert.Equal(0x060100, gnokii.version());
        }

        [Fact]
        public void Phone_profiles_load_by_name_and_an_unknown_one_fails()
        {
            Assert.Equal(0, gnokii.phoneprofile_load(""));
            Assert.Equal(0, gnokii.phoneprofile_free());
            Assert.Equal(0, gnokii.phoneprofile_load("standin"));
            Assert.Equal(0, gnokii.phoneprofile_free());
            Assert.NotEqual(0, gnokii.phoneprofile_load("nosuchphone"));
            // No profile is left loaded after the failing load, so library_free ends the test
            // instead of phoneprofile_free.
            gnokii.library_free();
        }

        [Fact]
        public void Phone_opens_and_closes()
        {
            Assert.Equal(0, gnokii.phoneprofile_load(""));
            Assert.Equal(0, gnokii.phone_open());
            Assert.Equal(0, gnokii.phone_close());
            Assert.Equal(0, gnokii.phoneprofile_free());
        }

        [Fact]
        public void Identity_is_what_the_phone_reports()
        {
            Open();
            Assert.Equal("Stand-in", gnokii.get_phone_manufacturer());
            Assert.Equal("SP-100", gnokii.get_phone_model());
            Assert.Equal("SP-100", gnokii.get_phone_product_name());
            Assert.Equal("V 1.00", gnokii.get_phone_revision());
            Assert.Equal("356938035643809", gnokii.get_phone_imei());
        }

        [Fact]
        public void Sms_send_carries_number_and_text()
        {
            Open();
            Assert.Equal(0, gnokii.sms_send(Number, "Hello phone", false, false, false));
            var sent = new Submit(phone.Sent().Last());
            // The PDU holds the digits without '+', because sms_prepare turns a leading '+' into
            // number type 145 instead of copying it as a digit.
            Assert.Equal(Number.Substring(1), sent.Number);
            Assert.Equal(Septets("Hello phone"), sent.UserData);
            // Bit 0x20 of the first octet is the status report request, which stays clear when
            // deliveryReport is false.
            Assert.Equal(0, sent.FirstOctet & 0x20);
        }

        [Fact]
        public void Long_text_is_cut_without_longMsg_and_split_with_it()
        {
            Open();
            // 200 characters is over the 160 limit without longMsg and under the 1600 limit with
            // it.
            string text = new string('x', 200);
            int before = phone.Sent().Length;
            Assert.Equal(0, gnokii.sms_send(Number, text, false, false, false));
            Assert.Equal(before + 1, phone.Sent().Length);
            // Exactly one PDU went out, and its user-data length is 160 septets, so the text was
            // cut to 160.
            Assert.Equal(160, new Submit(phone.Sent().Last()).Length);
            Assert.Equal(0, gnokii.sms_send(Number, text, true, false, false));
            // Skipping before + 1 PDUs drops the cut message and everything sent earlier, leaving
            // only the parts of the long send.
            var parts = phone.Sent().Skip(before + 1).Select(pdu => new Submit(pdu)).ToArray();
            // A concatenation header leaves 153 septets per part, so 200 characters go as 153 +
            // 47, which is two parts.
            Assert.Equal(2, parts.Length);
            // 0x40 marks a user data header, which each part needs for its concatenation
            // information.
            Assert.All(parts, part => Assert.Equal(0x40, part.FirstOctet & 0x40));
        }

        [Fact]
        public void EightBit_and_deliveryReport_show_in_the_pdu()
        {
            Open();
            Assert.Equal(0, gnokii.sms_send(Number, "Bytes", false, true, true));
            var sent = new Submit(phone.Sent().Last());
            Assert.Equal(0x20, sent.FirstOctet & 0x20);
            // Bits 2 and 3 of the DCS set to 01 mean 8-bit data.
            Assert.Equal(0x04, sent.Dcs & 0x0C);
            // 8-bit user data holds the text's bytes as they are, with no septet packing.
            Assert.Equal(Hex("Bytes"), sent.UserData);
        }

        [Fact]
        public void Wap_push_send_carries_the_url()
        {
            Open();
            Assert.Equal(0, gnokii.wap_push_send(Number, "News", "http://example.com/news", false));
            var sent = new Submit(phone.Sent().Last());
            Assert.Equal(Number.Substring(1), sent.Number);
            // Contains and not Equal, because the WAP push encoding surrounds the URL's bytes in
            // the user data.
            Assert.Contains(Hex("http://example.com/news"), sent.UserData);
        }

        [Fact]
        public void Lasterror_keeps_a_failing_call_and_error_print_names_it()
        {
            Open();
            // Location 101 lies past the 100 ME locations that the phonebook test counts, so the
            // read fails.
            Assert.Equal((int)GnokiiError.GN_ERR_INVALIDLOCATION, Wrap.phonebook_read_entry(Wrap.ME, 101));
            Assert.Equal((int)GnokiiError.GN_ERR_INVALIDLOCATION, gnokii.lasterror());
            // error_print names any code it is given, not only the last one.
            Assert.Equal("The given location is empty.", gnokii.error_print((int)GnokiiError.GN_ERR_EMPTYLOCATION));
        }

        [Fact]
        public void Empty_phonebook_location_reads_as_empty()
        {
            Open();
            Assert.Equal(1, Wrap.phonebook_entry_isempty(Wrap.ME, 4));
            Assert.Equal(0, Wrap.phonebook_read_entry(Wrap.ME, 4));
            Assert.Equal("", Marshal.PtrToStringAnsi(Wrap.get_pb_name()));
        }

        [Fact]
        public void Cfg_get_reads_the_settings()
        {
            Assert.Equal(0, gnokii.phoneprofile_load(""));
            // cfg_get needs only a loaded profile, not an open phone.
            Assert.Equal("AT", Marshal.PtrToStringAnsi(Wrap.cfg_get("global", "model")));
            Assert.Equal(0, gnokii.phoneprofile_free());
        }

        [Fact]
        public void Phonebook_reads_and_deletes_entries()
        {
            Open();
            Assert.Equal(0, Wrap.addressbook_memstat(Wrap.ME, out int used, out int free));
            Assert.Equal(100, used + free);
            Assert.Equal(0, Wrap.phonebook_read_entry(Wrap.ME, 1));
            Assert.Equal("Alice", Marshal.PtrToStringAnsi(Wrap.get_pb_name()));
            Assert.Equal("+447700900123", Marshal.PtrToStringAnsi(Wrap.get_pb_number()));
            Assert.Equal(Wrap.ME, Wrap.get_pb_memtype());
            Assert.Equal(1, Wrap.get_pb_location());
            Assert.Equal(5, Wrap.get_pb_caller_group());
            // Year 0 means that the entry carries no date.
            Assert.Equal(0, Wrap.get_pb_date().Year);
            Assert.Equal(0, Wrap.get_pb_num_subentries());
            Assert.Equal(0, Wrap.get_pb_subentry(0, out _, out _, out _));
            Assert.Equal(0, Wrap.phonebook_entry_isempty(Wrap.ME, 3));
            Assert.Equal(0, Wrap.phonebook_entry_delete(Wrap.ME, 3));
            Assert.Equal(1, Wrap.phonebook_entry_isempty(Wrap.ME, 3));
            Assert.Equal(0, Wrap.addressbook_memstat(Wrap.ME, out int usedAfter, out _));
            // The delete lowers the used count by exactly one.
            Assert.Equal(used - 1, usedAfter);
        }

        [Fact]
        public void Sms_store_saves_reads_back_and_deletes()
        {
            Open();
            IntPtr sms = NewSms("Stored text");
            // 19080 bytes is the size of gn_sms in GnokiiTypes.
            IntPtr copy = Marshal.AllocHGlobal(19080);
            // libgnokii reads more of the message than its memory and location: a caller clears it first.
            Marshal.Copy(new byte[19080], 0, copy, 19080);
            try
            {
                // libgnokii's AT driver has no operation for the two no_validate variants.
                Assert.Equal((int)GnokiiError.GN_ERR_NOTIMPLEMENTED, Wrap.sms_get_no_validate(copy));
                Assert.Equal(0, Wrap.sms_save(sms));
                // sms_get reads the memory and location that its caller sets, not the saved message's.
                Marshal.WriteInt32(copy, 16, Wrap.ME);
                Marshal.WriteInt32(copy, 20, 1);
                Assert.Equal(0, Wrap.sms_get(copy));
                Assert.Equal("Hello from the phone", Text(copy));
                Marshal.WriteInt32(copy, 20, Marshal.ReadInt32(sms, 20));
                Assert.Equal(0, Wrap.sms_get(copy));
                Assert.Equal("Stored text", Text(copy));
                Assert.Equal((int)GnokiiError.GN_ERR_NOTIMPLEMENTED, Wrap.sms_delete_no_validate(sms));
                // 0 means the phone has no folders.
                Assert.Equal(0, Wrap.sms_get_folder_changes(0));
                Assert.Equal(0, Wrap.sms_delete(sms));
                // Once deleted, the saved location reads as invalid.
                Assert.Equal((int)GnokiiError.GN_ERR_INVALIDLOCATION, Wrap.sms_get(copy));
            }
            finally
            {
                Marshal.FreeHGlobal(sms);
                Marshal.FreeHGlobal(copy);
            }
        }

        [Fact]
        public void Helpers_answer_from_libgnokii()
        {
            // None of these helpers needs an open phone or a loaded profile.
            Assert.Equal("2711", Marshal.PtrToStringAnsi(Wrap.get_supported_phone_model(0)));
            Assert.Equal(Wrap.SM, Wrap.str2memory_type("SM"));
            Assert.Equal("ME", Marshal.PtrToStringAnsi(Wrap.memory_type2str(Wrap.ME)));
            var stamp = new Timestamp { Year = 2026, Month = 12, Day = 13, Hour = 20, Minute = 30, Second = 0 };
            Assert.Equal(1, Wrap.timestamp_isvalid(stamp));
            stamp.Month = 13;
            // Month 13 is out of range, so the same stamp turns invalid.
            Assert.Equal(0, Wrap.timestamp_isvalid(stamp));
        }

        /// <summary>A gn_sms (64-bit layout) to Number holding text, to be stored in ME.</summary>
        static IntPtr NewSms(string text)
        {
            IntPtr sms = Marshal.AllocHGlobal(19080);
            Wrap.gn_sms_default_submit(sms);
            // The offsets match Module1's: 16 memory type, 68 number type (145 is international),
            // 72 number digits, 132 user-data type (1 is text), 136 length, 144 the text.
            Marshal.WriteInt32(sms, 16, Wrap.ME);
            Marshal.WriteInt32(sms, 68, 145);
            Write(sms, 72, Number.Substring(1));
            Marshal.WriteInt32(sms, 132, 1);
            Marshal.WriteInt32(sms, 136, text.Length);
            Write(sms, 144, text);
            return sms;
        }

        static void Write(IntPtr at, int offset, string text)
        {
            // The trailing NUL ends the string fields that libgnokii reads.
            byte[] bytes = Encoding.ASCII.GetBytes(text + "\0");
            Marshal.Copy(bytes, 0, at + offset, bytes.Length);
        }

        /// <summary>
        /// Reads user_data[0]'s text at offset 144 up to its NUL.
        /// </summary>
        static string Text(IntPtr sms) => Marshal.PtrToStringAnsi(sms + 144);

        /// <summary>
        /// Uppercase hex with no separators, the same form as Submit.UserData.
        /// </summary>
        static string Hex(string text) => BitConverter.ToString(Encoding.ASCII.GetBytes(text)).Replace("-", "");

        /// <summary>text packed into GSM 7-bit septets, as hex.</summary>
        static string Septets(string text)
        {
            var bytes = new StringBuilder();
            int bits = 0, count = 0;
            foreach (char c in text)
            {
                // bits holds the bits not yet written out, and count says how many there are. Each
                // character adds 7 bits above them, and whole bytes leave from the bottom. For
                // "He": 0x48, then 0x65 << 7 gives 0x32C8, and 14 bits emit C8 and leave 0x32,
                // which the end writes, giving C832.
                bits |= c << count;
                for (count += 7; count >= 8; count -= 8, bits >>= 8)
                    bytes.Append((bits & 0xFF).ToString("X2"));
            }
            // A partial byte left over still fills one final octet.
            return count > 0 ? bytes.Append((bits & 0xFF).ToString("X2")).ToString() : bytes.ToString();
        }

        /// <summary>The fields of an SMS-SUBMIT PDU, as the phone logged it.</summary>
        sealed class Submit
        {
            public readonly int FirstOctet, Dcs, Length;
            public readonly string Number, UserData;

            public Submit(string pdu)
            {
                // The PDU is hex, two characters per octet. Octet 0 is the SMSC information
                // length, so that many octets after it are skipped.
                int at = 2 + 2 * Octet(pdu, 0);
                FirstOctet = Octet(pdu, at);
                // The octet at at + 2 is the message reference, at + 4 is the address length in
                // digits and at + 6 is its type, so the digits begin at at + 8.
                int digits = Octet(pdu, at + 4);
                at += 8;
                // Semi-octets store each pair of digits swapped, and d ^ 1 swaps them back.
                Number = new string(Enumerable.Range(0, digits).Select(d => pdu[at + (d ^ 1)]).ToArray());
                // An odd digit count is padded to whole octets, and the extra 2 skips the protocol
                // identifier.
                at += (digits + 1) / 2 * 2 + 2;
                Dcs = Octet(pdu, at);
                // A relative validity period (VPF 0x10) adds one octet after the DCS; otherwise
                // only the DCS is skipped.
                at += (FirstOctet & 0x18) == 0x10 ? 4 : 2;
                // The user-data length counts septets for 7-bit text and octets for 8-bit data.
                Length = Octet(pdu, at);
                UserData = pdu.Substring(at + 2);
            }

            static int Octet(string pdu, int at) => Convert.ToInt32(pdu.Substring(at, 2), 16);
        }
    }
}

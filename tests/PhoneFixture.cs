using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace GnokiiDLL.Tests
{
    /// <summary>
    /// Starts stubs/phone.py on the port that stubs/gnokii/config names, with a log of its own, and
    /// points libgnokii at those settings; stops the phone at the end.
    /// </summary>
    public sealed class PhoneFixture : IDisposable
    {
        readonly Process phone;
        public string SentLog { get; } = Path.GetTempFileName();

        public PhoneFixture()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(stubs, "stubs", "gnokii", "config")))
                stubs = Path.GetDirectoryName(stubs.TrimEnd(Path.DirectorySeparatorChar));
            stubs = Path.Combine(stubs, "stubs");
            string config = File.ReadAllText(Path.Combine(stubs, "gnokii", "config"));
            int port = int.Parse(Regex.Match(config, @"port = 127\.0\.0\.1:(\d+)").Groups[1].Value);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", stubs);
            phone = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(stubs, "phone.py")}\" {port} \"{SentLog}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            if (phone.StandardOutput.ReadLine() == null)
                throw new InvalidOperationException($"stubs/phone.py did not start on port {port}");
        }

        /// <summary>The PDUs that the phone logged, oldest first.</summary>
        public string[] Sent() => File.ReadAllLines(SentLog).Where(line => line.Length > 0).ToArray();

        public void Dispose()
        {
            phone.Kill();
            phone.WaitForExit();
            File.Delete(SentLog);
        }
    }

    [CollectionDefinition("phone")]
    public class PhoneCollection : ICollectionFixture<PhoneFixture>
    {
    }
}

using System;
using System.Diagnostics;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the built program as a user does: the exe under mono, in a temporary copy of its folder.
    /// </summary>
    public static class TestProgram
    {
        public static string Copy()
        {
            var source = AppDomain.CurrentDomain.BaseDirectory;
            var target = Path.Combine(Path.GetTempPath(), "talvarel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            return target + Path.DirectorySeparatorChar;
        }

        /// <summary>Exit code as the system reports it (0..255).</summary>
        public static int Run(string dir, string arguments, string deviceDir = null)
        {
            var info = new ProcessStartInfo("mono", "TALVAREL-Serwer.exe " + arguments)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["JMTP_DEVICE_DIR"] = deviceDir ?? "";
            using (var process = Process.Start(info))
            {
                if (!process.WaitForExit(120000)) { process.Kill(); throw new TimeoutException(arguments); }
                return process.ExitCode;
            }
        }
    }
}

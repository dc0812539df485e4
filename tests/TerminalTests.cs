/*
 * Builds a folder tree that the window uses as the terminal, named through JMTP_DEVICE_DIR. Each
 * test then raises a button or the timer and checks what arrived in the folder set by C16 or
 * C6_Path, and what stays on the device.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Jobs of the main window that reach the stand-in terminal: photos, files, automatic work.</summary>
    public class TerminalTests : IDisposable
    {
        readonly string dir = TestProgram.TempDir();
        readonly string device;

        public TerminalTests()
        {
            device = dir + "terminal";
            Directory.CreateDirectory(Path.Combine(device, "Download"));
            Directory.CreateDirectory(Path.Combine(device, "DCIM", "TALVARELPhoto"));
            // The window runs in an application domain of this process, so it reads this process's
            // environment; Dispose clears the variable after each test.
            Environment.SetEnvironmentVariable("JMTP_DEVICE_DIR", device);
        }

        static FormHost Open(params string[] settings)
        {
            var program = TestProgram.Copy();
            TestProgram.Settings(program, settings);
            return FormHost.Open(program);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("JMTP_DEVICE_DIR", null);
        }

        [Fact]
        public void Photos_are_downloaded_and_then_gone_from_the_terminal()
        {
            File.WriteAllText(Path.Combine(device, "DCIM", "TALVARELPhoto", "IMG_1.jpg"), "zdjęcie 1");
            Open("C16", dir + "zdjecia/").Raise("btn_GetPhotosFromDevice");

            Assert.Equal("zdjęcie 1", File.ReadAllText(dir + "zdjecia/IMG_1.jpg"));
            Assert.Empty(Directory.GetFiles(Path.Combine(device, "DCIM", "TALVARELPhoto")));
        }

        [Fact]
        public void Export_files_arrive_whole_and_only_those()
        {
            File.WriteAllText(Path.Combine(device, "Download", "Exp_1.csv"), "KOD;ILOSC\n5901;3\n");
            File.WriteAllText(Path.Combine(device, "Download", "Inny.csv"), "x");
            Open("C16", dir + "pliki/").Raise("button2");

            Assert.Equal("KOD;ILOSC\n5901;3\n", File.ReadAllText(dir + "pliki/Exp_1.csv"));
            // Only Exp_1.csv is moved off the device; Inny.csv stays where it was.
            Assert.Equal(new[] { "Inny.csv" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(device, "Download")), Path.GetFileName));
        }

        [Fact]
        public void Automatic_work_takes_the_documents_when_the_terminal_appears()
        {
            var terminalBase = Path.Combine(device, "Download", "JMobileInwDatabase3.5v4.db");
            // The empty base is made in a separate program copy, then moved into the device's
            // Download folder.
            File.Move(TestProgram.NewBase(TestProgram.Copy()), terminalBase);
            TestProgram.MarkedDocuments(terminalBase);

            // C10 is the automatic-work flag saved from CHBOX_AutomatWork; a single tick of timer1
            // must be enough for the export.
            Open("C10", "1", "C13", "0", "C6_Path", dir + "export/").Raise("timer1", "OnTick");

            Assert.Equal(new[] { "IloscLinii:1", "Linia:Kod{5903}Ilosc{4}" }, File.ReadAllLines(dir + "export/DocPZ2.txt"));
            // Every document, OLD included, must end with DocDoEksportu False, so only one
            // distinct value remains.
            Assert.Equal(new[] { "False" }, TestProgram.Rows(terminalBase, "select distinct DocDoEksportu from DocTable1"));
        }
    }
}

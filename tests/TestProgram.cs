using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;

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

        /// <summary>Writes the settings file the program loads at start; elements C1..C36 as the program names them.</summary>
        public static void Settings(string dir, params string[] elements)
        {
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Config>\n<C1>TALVAREL-Serwer</C1>\n<C2>v1.0</C2>\n";
            for (int i = 0; i < elements.Length; i += 2)
                xml += "<" + elements[i] + ">" + System.Security.SecurityElement.Escape(elements[i + 1]) + "</" + elements[i] + ">\n";
            File.WriteAllText(dir + "TALVAREL-Serwer.xml", xml + "</Config>\n");
        }

        /// <summary>Rows of an SQLite base, each as its values joined by '|'.</summary>
        public static List<string> Rows(string baseFile, string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + baseFile))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                var rows = new List<string>();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture))));
                return rows;
            }
        }

        public static void Execute(string baseFile, string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + baseFile))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Two documents marked for export (INW1, PZ2), one already taken (OLD), and their products.</summary>
        public static void MarkedDocuments(string baseFile)
        {
            Execute(baseFile, @"INSERT INTO Table1 (KodKreskowy, Nazwa, Indeks) VALUES ('5901','Mleko','A1'),('5902','Mleko 2','A1'),('5903','Ser','');
                INSERT INTO DocTable1 (DocOpis, DocTyp, DocDoEksportu) VALUES ('INW1','INW',1),('PZ2','PZ',1),('OLD','STD',0);
                INSERT INTO Table2 (KodKreskowy1, Ilosc, DocId1) VALUES ('5901',3,1),('5902',2.5,1),('5903',1,1),('5903',4,2),('5901',9,3);");
        }

        /// <summary>
        /// The terminal's empty base beside the program, made by the program itself: a test-mode
        /// products run (Tortarix files, none there) creates it.
        /// </summary>
        public static string NewBase(string dir)
        {
            Settings(dir, "C7", "7");
            Run(dir, "ImportProducts");
            return dir + "JMobileInwDatabase3.5v4.db";
        }

        /// <summary>A stand-in terminal folder holding the terminal's empty base.</summary>
        public static string Device(string dir)
        {
            var device = Path.Combine(dir, "terminal");
            Directory.CreateDirectory(Path.Combine(device, "Download"));
            File.Move(NewBase(dir), Path.Combine(device, "Download", "JMobileInwDatabase3.5v4.db"));
            return device;
        }

        public static string LastMessage(string dir)
        {
            return File.ReadAllText(dir + "TALVAREL-Serwer.LastMessage.txt");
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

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
        public static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "talvarel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir + Path.DirectorySeparatorChar;
        }

        /// <summary>The program and its libraries, without what earlier runs left beside them.</summary>
        public static string Copy()
        {
            var target = TempDir();
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (new[] { ".dll", ".exe", ".config" }.Contains(Path.GetExtension(file)))
                    File.Copy(file, target + Path.GetFileName(file));
            return target;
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

    /// <summary>
    /// The main window constructed as the program starts it without arguments, in an application
    /// domain of its own whose folder is a copy of the program (so its settings, base and static
    /// state are its own). Calls cross the domain by name.
    /// </summary>
    public class FormHost : MarshalByRefObject
    {
        CylaVan.CylaVanFrmMain form;

        public static FormHost Open(string dir)
        {
            var domain = AppDomain.CreateDomain("form-" + Guid.NewGuid().ToString("N"), null, new AppDomainSetup { ApplicationBase = dir });
            var host = (FormHost)domain.CreateInstanceAndUnwrap(typeof(FormHost).Assembly.FullName, typeof(FormHost).FullName);
            host.Open();
            return host;
        }

        void Open()
        {
            form = new CylaVan.CylaVanFrmMain(new string[0]);
        }

        object Field(string name)
        {
            return typeof(CylaVan.CylaVanFrmMain).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Raises a control's event as the user does (OnClick of a button, OnTick of the timer).</summary>
        public void Raise(string control, string method = "OnClick")
        {
            var target = Field(control);
            target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null)
                .Invoke(target, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks a button as the user does, on the shown window with the button focused; returns the page then shown, or null if the window is gone.</summary>
        public string ClickFocused(string control)
        {
            form.Show();
            form.WindowState = System.Windows.Forms.FormWindowState.Normal;
            var button = (System.Windows.Forms.Button)Field(control);
            button.Focus();
            button.PerformClick();
            return form.Visible ? ((System.Windows.Forms.TabControl)Field("tabControl1")).SelectedTab.Name : null;
        }

        /// <summary>Raises a click and returns the text of the message box it shows (text and caption), closing it.</summary>
        public string RaiseAndReadMessage(string control)
        {
            string message = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (System.Windows.Forms.Form open in System.Windows.Forms.Application.OpenForms)
                    if (open != form)
                    {
                        timer.Stop();
                        message = string.Join("|", open.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)
                            .Where(field => field.FieldType == typeof(string)).Select(field => field.GetValue(open)));
                        open.Close();
                        return;
                    }
            };
            timer.Start();
            Raise(control);
            timer.Dispose();
            return message;
        }

        /// <summary>A text box's or label's text, a check box's "True"/"False".</summary>
        public string Get(string control)
        {
            var target = Field(control);
            return target is System.Windows.Forms.CheckBox box ? box.Checked.ToString() : ((System.Windows.Forms.Control)target).Text;
        }

        /// <summary>Ticks a check box ("True"), picks a combo box item, or types a text.</summary>
        public void Set(string control, string value)
        {
            var target = Field(control);
            if (target is System.Windows.Forms.CheckBox box) box.Checked = value == "True";
            else if (target is System.Windows.Forms.ComboBox combo && combo.Items.Contains(value)) combo.SelectedItem = value;
            else ((System.Windows.Forms.Control)target).Text = value;
        }

        /// <summary>Changes a value in the table a grid shows, as an edit in the grid does.</summary>
        public void SetGridValue(string grid, int row, string column, object value)
        {
            ((System.Data.DataTable)((System.Windows.Forms.DataGridView)Field(grid)).DataSource).Rows[row][column] = value;
        }

        /// <summary>The names of the pages tabControl1 shows, in order.</summary>
        public string Pages()
        {
            return string.Join(",", ((System.Windows.Forms.TabControl)Field("tabControl1")).TabPages.Cast<System.Windows.Forms.TabPage>().Select(page => page.Name));
        }

        /// <summary>Calls a method of the window, returning its result as text.</summary>
        public string Call(string method, params object[] arguments)
        {
            return Convert.ToString(typeof(CylaVan.CylaVanFrmMain).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, arguments));
        }
    }
}

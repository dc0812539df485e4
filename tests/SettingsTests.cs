/*
 * Drives the main window in an application domain of its own over a fresh copy of the program,
 * saving through BT_Save and then reading the controls back. Saving fills controls in name and
 * value pairs, picks a profile and requires the status label to confirm the save, so each later
 * check starts from a save that succeeded.
 */
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Settings saved from the main window's controls, loaded at start, profiles and document types.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Alternating control name and value; every loop over it steps by two, so an odd length
        /// would index past the end.
        /// </summary>
        static readonly string[] Saved =
        {
            "TB_Server", "serwer-1",                     // C3, encrypted
            "TB_Database", "baza",
            "TB_UserId", "sa",
            "TB_ParCustomerName", "Sklep Żabka",         // C11, plain
            "ParCSV2_SplitChar", "|",                    // C9, '@'-joined
            "ParTextLength7_MoveFileAfterImport", "True", // C35, '@'-joined flag
            "TB_PasswordOdbc", "tajne",                  // C30, encrypted
            "TB_ToDeviceFileBasePasswordKCFirma", "kc",  // C19, '@'-joined with an encrypted part
            "CHBOX_AutomatWork", "True",                 // C10
        };

        static FormHost Saving(string dir, string profile, params string[] values)
        {
            var form = FormHost.Open(dir);
            for (int i = 0; i < values.Length; i += 2) form.Set(values[i], values[i + 1]);
            // A profile name not yet among the combo box's items is typed as its text rather than
            // selected (see FormHost.Set).
            form.Set("cBox_Profiles", profile);
            form.Raise("BT_Save");
            Assert.EndsWith("Zapisano parametry.", form.Get("lab_info2"));
            return form;
        }

        [Fact]
        public void Saved_values_come_back_after_a_restart()
        {
            var dir = TestProgram.Copy();
            Saving(dir, "Sklep", Saved);

            var restarted = FormHost.Open(dir);

            for (int i = 0; i < Saved.Length; i += 2) Assert.Equal(Saved[i + 1], restarted.Get(Saved[i]));
            Assert.Equal("Sklep", restarted.Get("cBox_Profiles"));
            Assert.True(File.Exists(dir + "UserFiles/Profiles/Sklep.xml"));
        }

        [Fact]
        public void Choosing_a_profile_loads_its_settings()
        {
            var dir = TestProgram.Copy();
            Saving(dir, "A", "TB_Server", "s", "TB_Database", "d", "TB_UserId", "u", "TB_ParCustomerName", "Sklep A");
            Saving(dir, "B", "TB_Server", "s", "TB_Database", "d", "TB_UserId", "u", "TB_ParCustomerName", "Sklep B");
            var form = FormHost.Open(dir);
            // B was saved last, so it is the profile the new window opens with.
            Assert.Equal("Sklep B", form.Get("TB_ParCustomerName"));

            form.Set("cBox_Profiles", "A");

            Assert.Equal("Sklep A", form.Get("TB_ParCustomerName"));
        }

        [Fact]
        public void Pc_market_needs_its_server_and_another_system_does_not()
        {
            var dir = TestProgram.Copy();
            var form = FormHost.Open(dir);

            // This copy has no settings file, so the save is refused with a message box and leaves
            // no LastProfile.xml behind.
            Assert.Contains("Brak wymaganych danych", form.RaiseAndReadMessage("BT_Save"));
            Assert.False(Directory.Exists(dir + "UserFiles/Profiles") && File.Exists(dir + "UserFiles/Profiles/LastProfile.xml"));

            // Another product system ticks CHBOX_CSV and lets the same empty server fields pass.
            form.Set("cBox_ImportProductsSystem", "Plik CSV");
            Assert.Equal("True", form.Get("CHBOX_CSV"));
            form.Raise("BT_Save");
            Assert.EndsWith("Zapisano parametry.", form.Get("lab_info2"));
        }

        [Fact]
        public void Document_types_grid_is_written_back_as_xml_after_an_edit_and_the_default_rows()
        {
            var dir = TestProgram.Copy();
            // An empty C12 should make the window fill the grid with default rows, STD among them.
            TestProgram.Settings(dir, "C12", "");
            var form = FormHost.Open(dir);
            Assert.Contains("<Nazwa>STD</Nazwa>", form.Get("TB_ParDocTypes_XML"));

            form.SetGridValue("DGV_DocTypes", 0, "Opis", "Sprzedaż");
            // This button rebuilds the XML text box from the grid's table, as the next assertion
            // shows.
            form.Raise("BT_SetTableFromXML");
            Assert.Contains("<Opis>Sprzedaż</Opis>", form.Get("TB_ParDocTypes_XML"));

            form.Set("TB_ParDocTypes_XML", "<dokumenty><dokument><Nazwa>ZW</Nazwa><Opis>Zwrot</Opis></dokument></dokumenty>");
            // Loads the grid from the text box. The default rows are then added beside ZW, not in
            // place of it, since ZW, STD and PZ all appear in the XML written back.
            form.Call("LoadDocTypeTableFromXML", "");
            form.Raise("BT_SetTableFromDefaultXML");
            form.Raise("BT_SetTableFromXML");
            var xml = form.Get("TB_ParDocTypes_XML");
            Assert.Contains("<Nazwa>ZW</Nazwa>", xml);
            Assert.Contains("<Nazwa>STD</Nazwa>", xml);
            Assert.Contains("<Nazwa>PZ</Nazwa>", xml);
        }
    }
}

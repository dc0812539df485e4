/*
 * Drives the settings form through FormHost. For each row it may choose a system in a combo box by
 * its shown text, raises the page's button, and expects exactly one page added after Main and
 * ParMain. Clicking the back button on the focused window must return to tPage2_ParMain and remove
 * that page again, so each row starts from the same two pages.
 */
using Xunit;

namespace Tests
{
    /// <summary>Every settings page opens from its button (for the system chosen) and closes with its back button, clicked on the shown window.</summary>
    public class NavigationTests
    {
        [Fact]
        public void Each_settings_page_opens_from_its_button_and_closes_with_its_back_button()
        {
            var form = FormHost.Open(TestProgram.Copy());
            // A null combo box means the button opens its page whatever system is chosen. The back
            // button names differ in case, as in btn_Back3 and btn_back5, and are used exactly as
            // the form names them.
            string[][] pages =
            {
                // combo box, system, button, page, back button
                new[] { null, null, "BT_ParSQL", "tPage3_ParSql", "btn_Back3" },
                new[] { "cBox_ImportProductsSystem", "Plik CSV", "BT_ParProductsToDevice", "tPage4_ParImpCsv", "btn_Back4" },
                new[] { null, null, "BT_ParDocTypes", "tPage5_ParDocTypes", "btn_back5" },
                new[] { null, null, "BT_ParDocFromDeviceCSV", "tPage6_ParImpCsvFromDevice", "btn_back6" },
                new[] { "cBox_ImportProductsSystem", "Cegid Y2 (Excel)", "BT_ParProductsToDevice", "tPage7_ParCegidY2", "btn_back7" },
                new[] { "cBox_ExportDocumentsSystem", "Plik Winshop", "BT_ParDocFromDevice", "tPage8_ParImpWinshopFromDevice", "btn_back8" },
                new[] { "cBox_ImportProductsSystem", "Baza KC-Firma", "BT_ParProductsToDevice", "tPage9_ParImpBaseFile", "btn_back9" },
                new[] { "cBox_ImportDocumentsCCSystem", "Pliki CSV", "BT_ParDocTypesCC", "tPage10_ParImpCCCsv", "btn_back10" },
                new[] { "cBox_ImportDocumentsCCSystem", "Pliki EDI", "BT_ParDocTypesCC", "tPage11_ParImpCCEdi", "btn_back11" },
                new[] { "cBox_ExportDocumentsSystem", "Plik EDI", "BT_ParDocFromDevice", "tPage12_ParImpEdiFromDevice", "btn_back12" },
                new[] { "cBox_ImportProductsSystem", "Plik tekstowy o stałej szerokości", "BT_ParProductsToDevice", "tPage13_ParImpTextLength", "btn_Back13" },
            };
            // Before any button is raised, only the main page and the parameter page are present.
            Assert.Equal("tPage1_Main,tPage2_ParMain", form.Pages());

            foreach (var page in pages)
            {
                if (page[0] != null) form.Set(page[0], page[1]);
                form.Raise(page[2]);
                Assert.Equal("tPage1_Main,tPage2_ParMain," + page[3], form.Pages());
                // The expected return, tPage2_ParMain, is the page the back button leads to.
                Assert.Equal("tPage2_ParMain", form.ClickFocused(page[4]));
                Assert.Equal("tPage1_Main,tPage2_ParMain", form.Pages());
            }
        }
    }
}

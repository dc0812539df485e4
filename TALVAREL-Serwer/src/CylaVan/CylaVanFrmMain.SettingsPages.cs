/*
 * Drives the main form's settings navigation. Picking a product, document-export or
 * collector-document system in a combo box calls its Set method, and each settings button opens or
 * closes the parameter tab page that goes with the chosen system. ProductsSettingsPage maps a
 * product system to its page, and that mapping serves both the button that opens the page and the
 * visibility of the ParSQL button. Pages are flipped through TabPageShow, using the
 * par_tab_Is_Show flags indexed by the ParEnum_tab value. Choosing a profile loads its config
 * file, then reloads the form settings and the document type table.
 */
using Models;
using Services;
using System;
using System.Windows.Forms;

namespace CylaVan
{
    public partial class CylaVanFrmMain : Form
    {
        /// <summary>
        /// Zaznacza check box wybranego systemu i pokazuje tylko ustawienia, które go dotyczą.
        /// </summary>
        private void ShowHideSpecialSettingsSystemImportProducts(int system)
        {
            // The box whose index equals the system value is checked and every other box is
            // cleared, so a value outside the array leaves all boxes unchecked.
            for (int i = 0; i < ParametrSystemNo.Length; i++)
            {
                ParametrSystemNo[i].Checked = i == system;
            }

            // Fields that belong only to PcM7SQL are hidden again as soon as another system is
            // chosen.
            bool isPcM = system == (int)SystemImportProductsEnum.PcM7SQL;
            lab_Mag_warunek.Visible = TB_Mag_warunek.Visible = isPcM;
            LB_ParPcMarket7_ProductStatusCondition.Visible = TB_ParPcMarket7_ProductStatusCondition.Visible = isPcM;
            LB_ParPcMarket7_ProductSecondUnit.Visible = TB_ParPcMarket7_ProductSecondUnit.Visible = isPcM;
            CHB_ParPcMarket7_IsSpecialForJShopper.Visible = CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.Visible = isPcM;
            // The ParSQL button shows for every system that ProductsSettingsPage sends to ParSQL,
            // i.e. any system not listed there; for example, CSV8 maps to ParCSV, so only
            // BT_ParCSV is shown.
            BT_ParSQL.Visible = ProductsSettingsPage(system) == ParEnum_tab.ParSQL;
            BT_ParCSV.Visible = system == (int)SystemImportProductsEnum.CSV8;
            BT_ParCegidY2.Visible = system == (int)SystemImportProductsEnum.EWID_Cegid;
            BT_ParSQLWinshop.Visible = system == (int)SystemImportProductsEnum.Winshop_MSSQL12;
        }

        /// <summary>
        /// Strona ustawień systemu, z którego towary są wysyłane do terminala; Main gdy system nie ma własnej.
        /// </summary>
        private static ParEnum_tab ProductsSettingsPage(int system)
        {
            // The int is cast without a range check, so any unknown value falls to the default
            // ParSQL.
            switch ((SystemImportProductsEnum)system)
            {
                case SystemImportProductsEnum.CSV8: return ParEnum_tab.ParCSV;
                case SystemImportProductsEnum.EWID_Cegid: return ParEnum_tab.ParCegidY2;
                case SystemImportProductsEnum.KC_Firma_Base: return ParEnum_tab.ParBaseFile;
                case SystemImportProductsEnum.TXT_Length: return ParEnum_tab.ParTextLength;
                // Main is ignored by TabPageShowToggle, so for Tortarix_Files the settings button
                // opens nothing.
                case SystemImportProductsEnum.Tortarix_Files: return ParEnum_tab.Main;
                default: return ParEnum_tab.ParSQL;
            }
        }

        /// <summary>
        /// The enum value is used directly as the index into par_tab_Is_Show and TabPageShow; Main
        /// is never hidden or shown here.
        /// </summary>
        private void TabPageShowToggle(ParEnum_tab tab)
        {
            if (tab != ParEnum_tab.Main) TabPageShow((int)tab, !par_tab_Is_Show[(int)tab]);
        }

        private void cBox_ImportProductsSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            SystemTypesImportProductsSet();
        }

        private void cBox_ExportDocumentsSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            SystemTypesExportDocumentsSet();
        }

        private void cBox_ImportDocumentsCCSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            SystemTypesImportDocumentsCCSet();
        }

        private void cBox_Profiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A name typed for a new profile selects nothing: it is only saved under that name.
            if (cBox_Profiles.SelectedIndex < 0) return;
            // The file path is the profiles directory plus the profile name plus the config
            // extension; configService loads that file before LoadConfig runs.
            CurrentProfile = cBox_Profiles.SelectedItem.ToString();
            configService.LoadConfig(ProfilesService.ProjectDirUserProfiles + CurrentProfile + ProfilesService.ProjectConfigFileExtension);
            LoadConfig();
            LoadDocTypeTableFromXML("");
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Walks up the parents from the clicked button to its TabPage; a button outside any
            // TabPage would reach a null parent and throw.
            Control page = (Control)sender;
            while (!(page is TabPage)) page = page.Parent;
            // Mono looks up the old index when the selected page is removed while its button has the focus.
            tabControl1.SelectedTab = my_all_Steps[(int)ParEnum_tab.ParMain];
            // The page's position in my_all_Steps is passed as the tab number, the same index
            // space TabPageShowToggle uses.
            TabPageShow(my_all_Steps.IndexOf((TabPage)page), false);
        }

        private void BT_ParProductsToDevice_Click(object sender, EventArgs e)
        {
            TabPageShowToggle(ProductsSettingsPage(systemTypesExchange.SystemComboBoxGet<SystemImportProductsEnum>(cBox_ImportProductsSystem)));
        }

        private void BT_ParDocFromDevice_Click(object sender, EventArgs e)
        {
            // EwidSymfoniaTXT shares the ParSQL page, and every system not listed opens the EDI
            // page.
            switch ((SystemExportDocumentsEnum)systemTypesExchange.SystemComboBoxGet<SystemExportDocumentsEnum>(cBox_ExportDocumentsSystem))
            {
                case SystemExportDocumentsEnum.CSV: TabPageShowToggle(ParEnum_tab.ParDocFromDeviceCSV); break;
                case SystemExportDocumentsEnum.CegidY2: TabPageShowToggle(ParEnum_tab.ParCegidY2); break;
                case SystemExportDocumentsEnum.WinshopFileTXT: TabPageShowToggle(ParEnum_tab.ParDocForWinshop); break;
                case SystemExportDocumentsEnum.EwidSymfoniaTXT: TabPageShowToggle(ParEnum_tab.ParSQL); break;
                default: TabPageShowToggle(ParEnum_tab.ParDocFromDeviceEDI); break;
            }
        }

        private void BT_ParDocTypesCC_Click(object sender, EventArgs e)
        {
            int system = systemTypesExchange.SystemComboBoxGet<SystemImportDocumentsCCEnum>(cBox_ImportDocumentsCCSystem);
            // For any other collector-document system the button does nothing.
            if (system == (int)SystemImportDocumentsCCEnum.CSV_Files) TabPageShowToggle(ParEnum_tab.ParCCCsv);
            else if (system == (int)SystemImportDocumentsCCEnum.Edi_Files) TabPageShowToggle(ParEnum_tab.ParCCEdi);
        }

        private void BT_TestConnectKCFirmaBase_Click(object sender, EventArgs e)
        {
            // Replace is ordinal and case-sensitive and changes every occurrence; a file name that
            // itself contains USERNAME or PSWD would also be substituted by the later calls.
            string connectionString = TB_ToDeviceConnectionStringKCFirma.Text.Replace("FILENAME", TB_ToDeviceFileBaseKCFirma.Text)
                .Replace("USERNAME", TB_ToDeviceFileBaseUserKCFirma.Text).Replace("PSWD", TB_ToDeviceFileBasePasswordKCFirma.Text);
            try
            {
                // Any exception from the test is caught and its message shown; a success only
                // tells the user to save, as nothing is saved here.
                new JBaseReader.Services.BaseConnectTest().ConnectionTest(connectionString);
                MessageBox.Show(GetTimeNow() + "KC-Firma - Połączenie prawidłowe. Zapisz konfigurację.", ParametryGlobal.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(GetTimeNow() + "KC-Firma - Błąd połączenia: " + ex.Message, ParametryGlobal.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            GetFilesFromDevice_AndroidToPcM();
        }
    }
}

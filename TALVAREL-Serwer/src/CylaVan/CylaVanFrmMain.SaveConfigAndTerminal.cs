/*
 * Keeps the settings form and the stored Config in step, and moves files between the PC and a
 * docked terminal. ParametersCheckChanges compares controls with Config and returns a list of
 * changed setting labels. SaveConfig runs only after isValidationControls passes; it then copies
 * the controls into Config, rebuilds each group's combined parameter string through the SetPar*
 * helpers, and saves through configService under the chosen profile. The rapi-based Mobile*
 * methods open and close the shared rapi connection around a single operation and return "1", a
 * caller-supplied message, or "Błąd: " plus the exception text. Android devices are located
 * through JMTP_Device and kept in myGoodDevice, while tray balloons and a last-message file report
 * status.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenNETCF.Desktop.Communication;
using Models;
using CylaVan.Properties;
using JMTPUtilities;

namespace CylaVan {
    public partial class CylaVanFrmMain:Form {
        //========================================================================================
        //SPRAWDZAM ZMIANĘ PARAMETRÓW
        //========================================================================================
        private string ParametersCheckChanges() {
            // An empty result means nothing differs, so callers can simply test for emptiness.
            // Each changed item appends its label followed by "; ". For example, changing only the
            // server and the password yields "Serwer; Hasło; ".
            string result = "";
            if( Config.Server != TB_Server.Text ) result += "Serwer; ";
            if( Config.Database != TB_Database.Text ) result += "Baza danych; ";
            if( Config.UserId != TB_UserId.Text ) result += "Użytkownik bazy; ";
            if( Config.PasswordDB != TB_Password.Text ) result += "Hasło; ";
            if( Config.MobilePCInsoftEDIPath != TB_Path.Text ) result += "Katalog (z terminala); ";

            int sel = 0;
            // sel is reused for all three combo boxes. SystemComboBoxGet turns the selected entry
            // into the int that Config stores for that enum, so the comparison is int against int.
            sel = systemTypesExchange.SystemComboBoxGet<SystemImportProductsEnum>(cBox_ImportProductsSystem);
            if( Config.ParametrSystemMagazynowyNo != sel ) result += "Sposób tworzenia danych dla urządzenia; ";
            if( Config.ParPcMarketSQLWarunekMag != TB_Mag_warunek.Text ) result += "Warunek magazynu dla PcM; ";
            // Comparing the stored combined string with a freshly built one detects a change in
            // any field of the CSV import group without checking each field. The same pattern is
            // used for the other *_ParAll groups below.
            if( Config.ImportCSV_ParAll != this.SetParTowFromCsv() ) result += "Parametry importu towarów z CSV; ";
            if( Config.Par_UploadDocAutomatic != CHBOX_AutomatWork.Checked ) result += "Praca automatyczna; ";
            if( Config.Par14_CustomerName != TB_ParCustomerName.Text ) result += "Opis użytkownika programu; ";
            if( Config.Par14_DocTypes_XML != TB_ParDocTypes_XML.Text ) result += "Typy dokumentów; ";
            if( Config.ImportTextLength_ParAll != this.SetParTowFromTextLength() ) result += "Parametry importu towarów z TXT o stałej długości kolumn; ";

            sel = systemTypesExchange.SystemComboBoxGet<SystemExportDocumentsEnum>(cBox_ExportDocumentsSystem);
            if( Config.ParametrSystemMagazynowyNoFileFromDevice != sel ) result += "Sposób tworzenia dokumentów z urządzenia; ";
            if( Config.Par_FileFromDeviceCSV_ParAll != this.SetParDocToCsv() ) result += "Parametry tworzenia CSV na PC; ";
            if( Config.Par_FileFromDeviceEDI_ParAll != this.SetParDocToEdi() ) result += "Parametry tworzenia EDI na PC; ";
            if( Config.MobilePCInsoftEDIPath_PcToDevice != TB_Path_ToDevice.Text ) result += "Katalog (do terminala); ";
            if( Config.MobilePCInsoftEDIPath_Photos != TB_Path_Photos.Text ) result += "Katalog (zdjęcia z terminala); ";
            if( Config.Par_ForCegidY2_ParAll != SetParForCegidY2() ) result += "Parametry wymiany danych z systemem Cegid; ";
            if( Config.Par_FileFromDeviceWinshop_ParAll != SetParDocToWinshop() ) result += "Parametry tworzenia plików dla systemu Winshop; ";
            // The four connection fields count as one setting, so a change in any of them adds a
            // single label.
            if( Config.ParKCFirmaToDevice_BaseFile != TB_ToDeviceFileBaseKCFirma.Text ||
                Config.ParKCFirmaToDevice_BaseFileConnectionString != TB_ToDeviceConnectionStringKCFirma.Text ||
                Config.ParKCFirmaToDevice_BaseFileUser != TB_ToDeviceFileBaseUserKCFirma.Text ||
                Config.ParKCFirmaToDevice_BaseFilePassword != TB_ToDeviceFileBasePasswordKCFirma.Text )
                result += "Parametry importu danych dla KCFirma PRO; ";
            // Checkbox states are compared as bools against the bool Config properties.
            if( Config.Par_ZPL_Change_To_CI28 != CHBOX_ChangeZPL_Country_ToUTF8.Checked ) result += "Parametry kodwania UTF-8 dla szablonu zpl; ";

            sel = systemTypesExchange.SystemComboBoxGet<SystemImportDocumentsCCEnum>(cBox_ImportDocumentsCCSystem);
            if( Config.ParametrSystemMagazynowyDocCCToDevice != sel ) result += "Sposób importu dokumentów Click & Collect do urządzenia; ";
            if( Config.ImportCC_CSV_ParAll != SetParDocCCFromCsv() ) result += "Parametry importu Click & Collect z CSV; ";

            if( Config.ImportCC_EDI_ParAll != SetParDocCCFromEdi() ) result += "Parametry importu Click & Collect z EDI; ";

            // Ten ODBC-related fields, including the two checkboxes, are reported under one label,
            // so the message does not say which one changed.
            if( Config.ParPcMarket7_IsOdbc != this.CheckBox_Pcm7_Odbc.Checked
                || Config.ParPcMarket7_ConnectionStringOdbcFormat != this.TB_ConnectionStringOdbc.Text
                || Config.ParPcMarket7_ServerOdbc != this.TB_ServerOdbc.Text
                || Config.ParPcMarket7_DatabaseOdbc != this.TB_DatabaseOdbc.Text
                || Config.ParPcMarket7_PortOdbc != this.TB_PortOdbc.Text
                || Config.ParPcMarket7_UserIdOdbc != this.TB_UserIdOdbc.Text
                || Config.ParPcMarket7_PasswordDBOdbc != this.TB_PasswordOdbc.Text
                || Config.ParPcMarket7_ProductStatusCondition != this.TB_ParPcMarket7_ProductStatusCondition.Text
                || Config.ParPcMarket7_IsSpecialForJShopper != CHB_ParPcMarket7_IsSpecialForJShopper.Checked
                || Config.ParPcMarket7_IsSpecialForJShopperWithTandem != CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.Checked
            ) result += "Parametry połączenia z bazą PcM7 MariaDB/Odbc; ";

            // This label is appended last, so the order of labels in the result follows the order
            // of the checks in this method.
            if( Config.ParPcMarket7_ProductSecondUnit != TB_ParPcMarket7_ProductSecondUnit.Text ) result += "Warunek dodatkowej jednostki dla PcM; ";

            return result;
        }

        //========================================================================================
        //ZAPISUJĘ KONFIGURAJCE
        //========================================================================================
        private void SaveConfig() {
            // When validation fails, Config is left completely untouched, and the user sees only
            // the message box and the yellow fields.
            if( isValidationControls() ) {
                Config.Server = TB_Server.Text;
                Config.Database = TB_Database.Text;
                Config.UserId = TB_UserId.Text;
                Config.PasswordDB = TB_Password.Text;
                Config.MobilePCInsoftEDIPath = TB_Path.Text;

                // The stored value is the int mapped from the combo box. This is the same value
                // ParametersCheckChanges compares, so an unchanged selection is not reported after
                // a save.
                Config.ParametrSystemMagazynowyNo = systemTypesExchange.SystemComboBoxGet<SystemImportProductsEnum>(cBox_ImportProductsSystem);
                Config.ParPcMarketSQLWarunekMag = TB_Mag_warunek.Text;

                Config.ParCSV1_DefaultFilter = ParCSV1_DefaultFilter.Text;
                Config.ParCSV2_SplitChar = ParCSV2_SplitChar.Text;
                Config.ParCSV3_CharDelay = ParCSV3_CharDelay.Text;
                Config.ParCSV4_HeadRow = ParCSV4_HeadRow.Text;
                Config.ParCSV_Col1_Barcode = ParCSV_Col1_Barcode.Text;
                Config.ParCSV_Col2_Name = ParCSV_Col2_Name.Text;
                Config.ParCSV_Col3_CenaZakupuNetto = ParCSV_Col3_CenaZakupuNetto.Text;
                Config.ParCSV_Col3_Dzielnik = ParCSV_Col3_Dzielnik.Text;
                Config.ParCSV_Col4_CenaBruttoSprzedazy = ParCSV_Col4_CenaBruttoSprzedazy.Text;
                Config.ParCSV_Col4_Dzielnik = ParCSV_Col4_Dzielnik.Text;
                Config.ParCSV_Col41_IloscPC = ParCSV_Col41_IloscPC.Text;
                Config.ParCSV_Col41_Dzielnik = ParCSV_Col41_Dzielnik.Text;
                Config.ParCSV_Col5_Indeks = ParCSV_Col5_Indeks.Text;
                Config.ParCSV_Col6_Jednostka = ParCSV_Col6_Jednostka.Text;
                Config.ParCSV_Col7_CenaZaJednostke = ParCSV_Col7_CenaZaJednostke.Text;
                Config.ParCSV_Col7_Dzielnik = ParCSV_Col7_Dzielnik.Text;
                Config.ParCSV_Col9_DzielnikCenyJednostkowej = ParCSV_Col9_DzielnikCenyJednostkowej.Text;
                Config.ParCSV_Col9_DzielnikDzielnik = ParCSV_Col9_DzielnikDzielnik.Text;
                // The UTF-8 checkbox is stored as the text "1" or "0", not as a bool, as are the
                // other TextLength checkboxes below.
                Config.ParCSV5_CodePage = Par_CSV_CodePage_UTF8.Checked ? "1" : "0";
                // The combined string is produced by the same helper that ParametersCheckChanges
                // calls. Saving its output here makes a later comparison with unchanged controls
                // come out equal.
                Config.ImportCSV_ParAll = this.SetParTowFromCsv();

                Config.ParTextLength1_DefaultFilter = ParTextLength1_DefaultFilter.Text;
                Config.ParTextLength2_DodatkowyKodText = ParTextLength2_DodatkowyKodText.Text;
                Config.ParTextLength3_CharDelay = ParTextLength3_CharDelay.Text;
                Config.ParTextLength4_HeadRow = ParTextLength4_HeadRow.Text;
                Config.ParTextLength_Col1_BarcodeStart = ParTextLength_Col1_BarcodeStart.Text;
                Config.ParTextLength_Col1_BarcodeLength = ParTextLength_Col1_BarcodeLength.Text;
                Config.ParTextLength_Col2_NameStart = ParTextLength_Col2_NameStart.Text;
                Config.ParTextLength_Col2_NameLength = ParTextLength_Col2_NameLength.Text;
                Config.ParTextLength_Col3_CenaZakupuNettoStart = ParTextLength_Col3_CenaZakupuNettoStart.Text;
                Config.ParTextLength_Col3_CenaZakupuNettoLength = ParTextLength_Col3_CenaZakupuNettoLength.Text;
                Config.ParTextLength_Col3_Dzielnik = ParTextLength_Col3_Dzielnik.Text;
                Config.ParTextLength_Col4_CenaBruttoSprzedazyStart = ParTextLength_Col4_CenaBruttoSprzedazyStart.Text;
                Config.ParTextLength_Col4_CenaBruttoSprzedazyLength = ParTextLength_Col4_CenaBruttoSprzedazyLength.Text;
                Config.ParTextLength_Col4_Dzielnik = ParTextLength_Col4_Dzielnik.Text;
                Config.ParTextLength_Col41_IloscPCStart = ParTextLength_Col41_IloscPCStart.Text;
                Config.ParTextLength_Col41_IloscPCLength = ParTextLength_Col41_IloscPCLength.Text;
                Config.ParTextLength_Col41_Dzielnik = ParTextLength_Col41_Dzielnik.Text;
                Config.ParTextLength_Col5_IndeksStart = ParTextLength_Col5_IndeksStart.Text;
                Config.ParTextLength_Col5_IndeksLength = ParTextLength_Col5_IndeksLength.Text;
                Config.ParTextLength_Col6_JednostkaStart = ParTextLength_Col6_JednostkaStart.Text;
                Config.ParTextLength_Col6_JednostkaLength = ParTextLength_Col6_JednostkaLength.Text;
                Config.ParTextLength_Col6_JednostkaDictionary = ParTextLength_Col6_JednostkaDictionary.Text;
                Config.ParTextLength_Col7_CenaZaJednostkeStart = ParTextLength_Col7_CenaZaJednostkeStart.Text;
                Config.ParTextLength_Col7_CenaZaJednostkeLength = ParTextLength_Col7_CenaZaJednostkeLength.Text;
                Config.ParTextLength_Col7_Dzielnik = ParTextLength_Col7_Dzielnik.Text;
                Config.ParTextLength_Col9_DzielnikCenyJednostkowejStart = ParTextLength_Col9_DzielnikCenyJednostkowejStart.Text;
                Config.ParTextLength_Col9_DzielnikCenyJednostkowejLength = ParTextLength_Col9_DzielnikCenyJednostkowejLength.Text;
                Config.ParTextLength_Col9_DzielnikDzielnik = ParTextLength_Col9_DzielnikDzielnik.Text;
                Config.ParTextLength5_CodePage = ParTextLength_CodePage_UTF8.Checked ? "1" : "0";
                Config.ParTextLength6_UseUpdateBase = ParTextLength6_UseUpdateBase.Checked ? "1" : "0";
                Config.ParTextLength7_MoveFileAfterImport = ParTextLength7_MoveFileAfterImport.Checked ? "1" : "0";
                // This combined string is stored together with the fixed-width fields, and it is
                // the only value ParametersCheckChanges checks for this group.
                Config.ImportTextLength_ParAll = this.SetParTowFromTextLength();

                Config.Par_UploadDocAutomatic = CHBOX_AutomatWork.Checked;
                Config.Par14_CustomerName = TB_ParCustomerName.Text;
                Config.Par14_DocTypes_XML = TB_ParDocTypes_XML.Text;

                /* par FileFromDevice */
                Config.ParametrSystemMagazynowyNoFileFromDevice = systemTypesExchange.SystemComboBoxGet<SystemExportDocumentsEnum>(cBox_ExportDocumentsSystem);

                Config.Par_FileFromDeviceCSV1_NameFilter = TB_FileFromDeviceCSV_NameFilter.Text;
                Config.Par_FileFromDeviceCSV2_LineStructure = TB_FileFromDeviceCSV_LineStructure.Text;
                Config.Par_FileFromDeviceCSV3_CharComma = TB_FileFromDeviceCSV_CharComma.Text;
                Config.Par_FileFromDeviceCSV4_Mnoznik = TB_FileFromDeviceCSV_Mnoznik.Text;
                Config.Par_FileFromDeviceCSV5_GroupByIndex = CHBOX_FileFromDeviceCSV_GroupByIndex.Checked;
                // The GroupByIndex checkbox above is stored as a bool, unlike the "1"/"0" text
                // used for the import code-page flags.
                Config.Par_FileFromDeviceCSV_ParAll = this.SetParDocToCsv();

                Config.MobilePCInsoftEDIPath_PcToDevice = TB_Path_ToDevice.Text;
                Config.MobilePCInsoftEDIPath_Photos = TB_Path_Photos.Text;

                Config.ParCegidY2ToDevice_DefaultFilter = TB_ParCegidY2ToDevice_DefaultFilter.Text;
                Config.ParCegidY2FromDevice_NameFilter = TB_ParCegidY2FromDevice_NameFilter.Text;
                Config.ParCegidY2FromDevice_NameMagazyn = TB_ParCegidY2FromDevice_NameMagazyn.Text;
                Config.ParCegidY2FromDevice_LineStructure = TB_ParCegidY2FromDevice_LineStructure.Text;
                // Four fields are copied and then summarised into one combined string, which is
                // the single value compared for this exchange group.
                Config.Par_ForCegidY2_ParAll = this.SetParForCegidY2();

                Config.Par_FileFromDeviceWinshop1_NameFilter = TB_FileFromDeviceWinshop_NameFilter.Text;
                Config.Par_FileFromDeviceWinshop2_LineStructure = TB_FileFromDeviceWinshop_LineStructure.Text;
                Config.Par_FileFromDeviceWinshop3_CharComma = TB_FileFromDeviceWinshop_CharComma.Text;
                Config.Par_FileFromDeviceWinshop4_Mnoznik = TB_FileFromDeviceWinshop_Mnoznik.Text;
                Config.Par_FileFromDeviceWinshop5_CharFill = TB_FileFromDeviceWinshop_CharFill.Text;
                Config.Par_FileFromDeviceWinshop6_CharFillLength = TB_FileFromDeviceWinshop_CharFillLength.Text;
                Config.Par_FileFromDeviceWinshop7_ShowDialogNewOrAppend = CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend.Checked;
                // The seven Winshop-style fields feed SetParDocToWinshop, whose output is the
                // value checked for changes.
                Config.Par_FileFromDeviceWinshop_ParAll = this.SetParDocToWinshop();

                Config.ParKCFirmaToDevice_BaseFile = TB_ToDeviceFileBaseKCFirma.Text;
                Config.ParKCFirmaToDevice_BaseFileConnectionString = TB_ToDeviceConnectionStringKCFirma.Text;
                Config.ParKCFirmaToDevice_BaseFileUser = TB_ToDeviceFileBaseUserKCFirma.Text;
                Config.ParKCFirmaToDevice_BaseFilePassword = TB_ToDeviceFileBasePasswordKCFirma.Text;

                Config.Par_ZPL_Change_To_CI28 = CHBOX_ChangeZPL_Country_ToUTF8.Checked;

                // par from DocCC
                Config.ParametrSystemMagazynowyDocCCToDevice = systemTypesExchange.SystemComboBoxGet<SystemImportDocumentsCCEnum>(cBox_ImportDocumentsCCSystem);

                Config.ParCC_CSV1_DefaultFilter = ParCC_CSV1_DefaultFilter.Text;
                Config.ParCC_CSV2_SplitChar = ParCC_CSV2_SplitChar.Text;
                Config.ParCC_CSV3_CharTrim = ParCC_CSV3_CharTrim.Text;
                Config.ParCC_CSV4_HeadRow = ParCC_CSV4_HeadRow.Text;
                Config.ParCC_CSV5_DefaultDocType = ParCC_CSV5_DefaultDocType.Text;
                Config.ParCC_CSV_Col1_Barcode = ParCC_CSV_Col1_Barcode.Text;
                Config.ParCC_CSV_Col11_IloscZad = ParCC_CSV_Col11_IloscZad.Text;
                Config.ParCC_CSV_Col11_Dzielnik = ParCC_CSV_Col11_Dzielnik.Text;
                Config.ParCC_CSV_Col2_Name = ParCC_CSV_Col2_Name.Text;
                Config.ParCC_CSV_Col3_CenaZakupuNetto = ParCC_CSV_Col3_CenaZakupuNetto.Text;
                Config.ParCC_CSV_Col3_Dzielnik = ParCC_CSV_Col3_Dzielnik.Text;
                Config.ParCC_CSV_Col4_CenaBruttoSprzedazy = ParCC_CSV_Col4_CenaBruttoSprzedazy.Text;
                Config.ParCC_CSV_Col4_Dzielnik = ParCC_CSV_Col4_Dzielnik.Text;
                Config.ParCC_CSV_Col41_IloscPC = ParCC_CSV_Col41_IloscPC.Text;
                Config.ParCC_CSV_Col41_Dzielnik = ParCC_CSV_Col41_Dzielnik.Text;
                Config.ParCC_CSV_Col5_Indeks = ParCC_CSV_Col5_Indeks.Text;
                Config.ParCC_CSV_Col6_Jednostka = ParCC_CSV_Col6_Jednostka.Text;
                Config.ParCC_CSV_Col7_CenaZaJednostke = ParCC_CSV_Col7_CenaZaJednostke.Text;
                Config.ParCC_CSV_Col7_Dzielnik = ParCC_CSV_Col7_Dzielnik.Text;
                Config.ParCC_CSV_Col9_DzielnikCenyJednostkowej = ParCC_CSV_Col9_DzielnikCenyJednostkowej.Text;
                Config.ParCC_CSV_Col9_DzielnikDzielnik = ParCC_CSV_Col9_DzielnikDzielnik.Text;
                Config.ParCC_CSV6_CombinationOfSameItems = this.ParCC_CSV6_CombinationOfSameItems.Checked;
                // The CSV combination flag is saved as a bool before the combined import string is
                // built.
                Config.ImportCC_CSV_ParAll = this.SetParDocCCFromCsv();

                Config.ParCC_EDI1_DefaultFilter = ParCC_EDI1_DefaultFilter.Text;
                Config.ParCC_EDI5_DefaultDocType = ParCC_EDI5_DefaultDocType.Text;
                Config.ParCC_EDI6_CombinationOfSameItems = ParCC_EDI6_CombinationOfSameItems.Checked;
                // The EDI import group has three stored fields and one combined string, mirroring
                // the CSV group above.
                Config.ImportCC_EDI_ParAll = this.SetParDocCCFromEdi();

                // The ODBC connection group that ParametersCheckChanges compares field by field is
                // handled by this call rather than by assignments in this method.
                this.SetParPcM7_FormMariaDBOdbc();

                // export FileFromDevice to edi
                Config.Par_FileFromDeviceEDI1_NameFilter = TB_FileFromDeviceEDI_NameFilter.Text;
                // Only the name filter is copied for EDI export, and the rest of that group is
                // represented by the combined string.
                Config.Par_FileFromDeviceEDI_ParAll = this.SetParDocToEdi();

                Config.ParPcMarket7_ProductStatusCondition = this.TB_ParPcMarket7_ProductStatusCondition.Text;
                Config.ParPcMarket7_IsSpecialForJShopper = CHB_ParPcMarket7_IsSpecialForJShopper.Checked;
                Config.ParPcMarket7_IsSpecialForJShopperWithTandem = CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.Checked;
                Config.ParPcMarket7_ProductSecondUnit = TB_ParPcMarket7_ProductSecondUnit.Text;

                // The profile combo text goes through profilesService first, and its return value
                // is what UpdateConfig receives. Saving therefore depends on the profile name
                // currently shown in cBox_Profiles.
                IResult<bool> result = this.configService.UpdateConfig(this.profilesService.SetLastProfileFileName(this.cBox_Profiles.Text));

                // A message of any type other than Success is shown with a timestamp and stops
                // here. A null message, or a Success message, falls through to the Item check.
                if( result.MessageM != null && result.MessageM.TypeMessage != TypeMessageEnum.Success ) {
                    lab_info2.Text = GetTimeNow() + result.MessageM.Text;
                    return;
                }

                // When Item is false and there is no failing message, the info label is left as it
                // was.
                if( result.Item ) {
                    lab_info2.Text = GetTimeNow() + "Zapisano parametry.";
                }

            }
        }

        //========================================================================================
        private bool isValidationControls() {
            // Fields are checked only when CHBOX_PcM is ticked; with it unticked, validation
            // always passes.
            bool result = true;

            if( CHBOX_PcM.Checked ) {
                // The trimmed text is written back into the text boxes, so the values SaveConfig
                // later copies are already trimmed, password included.
                TB_Server.Text = TB_Server.Text.Trim();
                TB_Database.Text = TB_Database.Text.Trim();
                TB_UserId.Text = TB_UserId.Text.Trim();
                TB_Password.Text = TB_Password.Text.Trim();

                // Every empty field is marked, so several missing fields turn yellow at once. The
                // password may be empty. This method never resets the yellow background.
                if( string.IsNullOrEmpty(TB_Server.Text) ) { TB_Server.BackColor = Color.Yellow; result = false; }
                if( string.IsNullOrEmpty(TB_Database.Text) ) { TB_Database.BackColor = Color.Yellow; result = false; }
                if( string.IsNullOrEmpty(TB_UserId.Text) ) { TB_UserId.BackColor = Color.Yellow; result = false; }
            }

            // One message box is shown however many fields are missing.
            if( !result ) MessageBox.Show("Brak wymaganych danych");

            return result;
        }

        //========================================================================================
        private void GetAndroidDevices() {
            // Each of the three search methods creates a fresh JMTP_Device and replaces
            // myGoodDevice, whether or not a device was found. They differ only in the search call
            // and the folder arguments passed.
            GC.Collect();
            JMTP_Device myDevice = new JMTP_Device();
            myDevice.MTP_SearchGoodDevice("Download");
            myGoodDevice = myDevice;
        }
        private void GetAndroidDevicesAndPhotos() {
            GC.Collect();
            JMTP_Device myDevice = new JMTP_Device();
            // The device search also receives the photo folder names used for this variant.
            myDevice.MTP_SearchGoodDeviceAndPhotos("DCIM", "TALVARELPhoto");
            myGoodDevice = myDevice;
        }
        private void GetAndroidDevicesAndFiles() {
            GC.Collect();
            JMTP_Device myDevice = new JMTP_Device();
            // The search is given the folder, a file-name prefix and an extension for the exported
            // files.
            myDevice.MTP_SearchGoodDeviceAndFiles("Download", "Exp_", ".csv");
            myGoodDevice = myDevice;
        }

        /// <summary>
        /// For Android devices, timer1 is stopped while the form is visible and restarted when it
        /// is hidden. The tray-only state is therefore the one in which the timer runs.
        /// </summary>
        private void ShowThis(bool show) {
            if( show ) {
                Show();
                this.WindowState = FormWindowState.Normal;
                if( Par_device_Android ) {
                    //when open form, disable timer
                    this.timer1.Enabled = false;
                }
            } else {
                this.Hide();
                this.WindowState = FormWindowState.Minimized;
                // Test mode is cleared on hide only when the program was started with no
                // arguments. With arguments, the checkbox keeps its state.
                if( my_args == null || my_args?.Length == 0 ) CHBOX_TrybTestowy.Checked = false;
                if( Par_device_Android ) {
                    //when close form, enable timer
                    this.timer1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// All three LastMessage methods overwrite the same file in the application base directory.
        /// This variant writes the message and its type on two lines, while the others write a
        /// single text, with null written as an empty file.
        /// </summary>
        private static void LastMessageSaveFromToolTip(string message, string type) {
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "TALVAREL-Serwer.LastMessage.txt",
                message + Environment.NewLine + type);
        }

        private void LastMessageSaveFromLabelInfo() {
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "TALVAREL-Serwer.LastMessage.txt", this.lab_info.Text ?? "");
        }

        private void LastMessageSaveFromString(string message) {
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "TALVAREL-Serwer.LastMessage.txt", message ?? "");
        }

        //========================================================================================
        public void TerminalInfoNoStatic(string naglowek, string informacja, ToolTipIcon typ) {
            // Both TerminalInfo variants use the static my_notifyIcon, not the notifyIcon instance
            // field used by the docking handlers. The static one lets code without a form instance
            // raise a balloon.
            my_notifyIcon.ShowBalloonTip(50, naglowek, informacja, typ);
        }

        public static void TerminalInfo(string naglowek, string informacja, ToolTipIcon typ) {
            my_notifyIcon.ShowBalloonTip(50, naglowek, informacja, typ);
        }

        private void TerminalUndocked() {
            // Swapping the tray icon shows the terminal's absence even after the balloon has gone.
            notifyIcon.Icon = Resources.IcoAbsent;
            notifyIcon.ShowBalloonTip(50, Resources.Uwaga, Resources.TerminalUndocked, ToolTipIcon.Info);
        }

        private void TerminalDocked() {
            notifyIcon.Icon = Resources.IcoPresent;
            notifyIcon.BalloonTipText = Resources.TerminalDocked;
            notifyIcon.ShowBalloonTip(50, Resources.Uwaga, Resources.TerminalDocked, ToolTipIcon.Info);

            // The form is shown before the presence check. For a non-Android terminal that rapi
            // reports as absent, the user then also gets a warning box with the undocked text.
            this.ShowThis(true);
            if( !this.Par_device_Android && !rapi.DevicePresent ) {
                MessageBox.Show(Resources.TerminalUndocked, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        //========================================================================================
        private string GetDeviceName() {
            string result = string.Empty;
            // This method connects with the arguments (true, -1), whereas the other Mobile*
            // methods use (false, 1).
            rapi.Connect(true, -1);
            try {
                // The device name is read from the Name value under the "Elea" key of the device
                // registry's local machine hive. A missing key or value leaves the empty string,
                // and any exception also yields an empty string.
                var key = CERegistry.LocalMachine.OpenSubKey("Elea");
                if( key != null ) {
                    var value = key.GetValue("Name");
                    if( value != null ) result = value.ToString();
                }
            } catch {
                result = "";
            }
            // Disconnect sits outside the try, so it runs after both success and a caught failure.
            rapi.Disconnect();
            return result;
        }

        private string MobileSprawdzObecnoscAplikacji(string file, string komunikat) {
            // The result is "1" when the file exists on the device, otherwise the caller's
            // komunikat, or "Błąd: " plus the exception message. Connect is outside the try, so an
            // exception from Connect reaches the caller instead of becoming a result string.
            string result = "0";
            rapi.Connect(false, 1);
            try {
                if( rapi.DeviceFileExists(file) ) {
                    result = "1";
                } else {
                    result = komunikat;
                }
            } catch( Exception ex ) {
                result = "Błąd: " + ex.Message;
            }
            rapi.Disconnect();
            return result;
        }

        /// <summary>
        /// Same result convention as MobileSprawdzObecnoscAplikacji. Success is judged by the local
        /// destination file existing after the copy, so the old file is deleted first when
        /// overwriting is requested; otherwise a stale earlier copy would count as success.
        /// </summary>
        private string MobileCopyFileFromDevice(string filesource, string filedest, bool czy_nadpisac, string komunikat) {
            string result = "0";

            rapi.Connect(false, 1);
            try {
                if( czy_nadpisac ) if( File.Exists(filedest) ) File.Delete(filedest);

                // The TALVARELWait.exe START/STOP pair brackets the transfer when enabled; the catch
                // sends STOP as well when the copy throws.
                if( Config.MobileUruchamiacWait )
                    rapi.CreateProcess("\\Program Files\\JMobileInw\\TALVARELWait.exe", "START");
                // The argument order is local destination first, then device source, which is the
                // reverse of CopyFileToDevice below.
                rapi.CopyFileFromDevice(filedest, filesource);
                if( File.Exists(filedest) ) {
                    result = "1";
                } else {
                    result = komunikat;
                }
                if( Config.MobileUruchamiacWait )
                    rapi.CreateProcess("\\Program Files\\JMobileInw\\TALVARELWait.exe", "STOP");
            } catch( Exception ex ) {
                // The STOP call is wrapped in its own empty catch, so a second failure cannot
                // replace the original error text in result.
                result = "Błąd: " + ex.Message;
                if( Config.MobileUruchamiacWait )
                    try { rapi.CreateProcess("\\Program Files\\JMobileInw\\TALVARELWait.exe", "STOP"); } catch { }
            }
            rapi.Disconnect();
            return result;
        }

        private string MobileCopyFileToDevice(string filesource, string filedest, bool czy_nadpisac, string komunikat) {
            string result = "0";
            rapi.Connect(false, 1);
            try {
                // The progress text is appended to lab_info, and DoEvents lets the label repaint
                // before the copy blocks the UI thread.
                this.lab_info.Text += GetTimeNow() + "Rozpoczynam odsyłać bazę do terminala. Czekaj...";
                Application.DoEvents();

                if( Config.MobileUruchamiacWait )
                    rapi.CreateProcess("\\Program Files\\JMobileInw\\TALVARELWait.exe", "START");

                // The overwrite flag goes straight to rapi. Success is judged by the file existing
                // on the device afterwards, so an existing older device file also reports "1".
                rapi.CopyFileToDevice(filesource, filedest, czy_nadpisac);
                if( rapi.DeviceFileExists(filedest) ) {
                    this.lab_info.Text += GetTimeNow() + "Zakończono odsyłać bazę do terminala.";
                    result = "1";
                } else {
                    result = komunikat;
                }
                if( Config.MobileUruchamiacWait )
                    rapi.CreateProcess("\\Program Files\\JMobileInw\\TALVARELWait.exe", "STOP");
            } catch( Exception ex ) {
                // As in the download method, STOP is sent here as well, and a failure of that call
                // is ignored so the original error text is kept.
                result = "Błąd: " + ex.Message;
                if( Config.MobileUruchamiacWait )
                    try { rapi.CreateProcess("\\Program Files\\JMobileInw\\TALVARELWait.exe", "STOP"); } catch { }
            }
            rapi.Disconnect();
            return result;
        }

        /// <summary>
        /// Fills the prepared MobileSDFInsertTow command from one split record. It returns "1" only
        /// when exactly one row is affected, "0" for any other count, and "Błąd: " plus the message
        /// on an exception, such as a column number beyond the record length.
        /// </summary>
        private string MobileMyConnectSDF_UpdateBase(string[] line_rekord) {
            string result = "0";
            try {
                // The configured field numbers are 1-based, hence the -1. For example,
                // ImportzCSV_Par_NrPolaKod = 1 reads line_rekord[0]. Leading and trailing quote
                // characters are stripped from the code only, and the name is stored as read.
                this.MobileSDFInsertTow.Parameters[0].Value =
                    line_rekord[Config.ImportzCSV_Par_NrPolaKod - 1].TrimStart('"').TrimEnd('"');

                this.MobileSDFInsertTow.Parameters[1].Value = line_rekord[Config.ImportzCSV_Par_NrPolaNazwa - 1];
                // The remaining three parameters are always set to DBNull, so this insert stores
                // only the code and the name.
                this.MobileSDFInsertTow.Parameters[2].Value = DBNull.Value;
                this.MobileSDFInsertTow.Parameters[3].Value = DBNull.Value;
                this.MobileSDFInsertTow.Parameters[4].Value = DBNull.Value;
                if( this.MobileSDFInsertTow.ExecuteNonQuery() == 1 ) result = "1";
            } catch( Exception ex ) {
                result = "Błąd: " + ex.Message;
            }
            return result;
        }
        //========================================================================================
    }
}

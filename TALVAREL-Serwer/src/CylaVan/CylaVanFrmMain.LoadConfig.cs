/*
 * Connects the main form to the persisted settings and to unattended command-line runs.
 * CheckRunParameters reads my_args and, for a recognised command, runs one transfer on the form's
 * thread, logs the result, saves the last message and ends the process with a count as the exit
 * code. LoadConfig copies values from the static Config into the settings controls, step by step.
 * After each group of controls is filled, a SetPar… helper joins those same controls into one
 * "@"-separated string and stores it back in Config, so each helper must run after its controls
 * are set. The enum helpers share one lazily created SystemTypesExchange for filling and reading
 * the system combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Services;
using Models;
using CylaVan.Properties;

namespace CylaVan
{
    ///<summary>
    /// klasa główna programu TALVARELDataBoss, będąca oknem głównym i zawierająca wszystkie klasy
    /// potrzebne do obsługi głównego okna.
    ///</summary>
    public partial class CylaVanFrmMain : Form
    {
        /// <summary>
        /// With null or empty my_args this does nothing and returns. Any non-empty argument list
        /// ends the process through Environment.Exit, so code after the call never runs in that
        /// case. Commands are matched as whole array elements. If several are present,
        /// ImportProducts is checked first, then ExportDocuments, then ImportDocumentsCC. The
        /// logged command is always my_args[0], even when the matched command is at another
        /// position.
        /// </summary>
        private void CheckRunParameters()
        {
            if (my_args != null && my_args.Length > 0)
            {
                // Logs the start of command mode with the first argument, before it is known
                // whether that argument is a valid command.
                HelperMethodsService.SaveLog(new Logs() { LOG_Description = "Start -> tryb CommandMode: ( " + "Command = " + my_args[0] + " )" });
            }

            // Contains here is LINQ's Enumerable.Contains on the string array, so it needs an
            // exact, case-sensitive element match, not a substring. "-ImportProducts" or
            // "importproducts" falls through to the unknown-command branch.
            if (my_args != null && my_args.Length > 0 && my_args.Contains("ImportProducts"))
            {
                // CHBOX_TrybTestowy is switched on unless the exact argument "CheckTerminal=1" is
                // also passed. A value such as "CheckTerminal=0" or "checkterminal=1" leaves it
                // checked.
                if (!my_args.Contains("CheckTerminal=1"))
                {
                    CHBOX_TrybTestowy.Checked = true;
                }
                // Control.Invoke runs the delegate synchronously on the thread that owns the
                // form's handle. The handle must already exist, so this method can only be called
                // once the form has been created.
                this.Invoke(new Action(SendProductsToDevice));
                notifyIcon.Visible = false;
                // Config.MobileUpdateOKQty is read after the import returns, so it holds whatever
                // count that run left there.
                HelperMethodsService.SaveLog(new Logs() { LOG_Description = string.Format("End -> tryb CommandMode: ( Command = {0}, Return = Zaimportowanych produktów {1} )", my_args[0], Config.MobileUpdateOKQty) });
                // The log entry and the last label message are saved first, because
                // Environment.Exit on the next line ends the process immediately.
                LastMessageSaveFromLabelInfo();
                // The process exit code carries the product count. For example, 25 imported
                // products gives exit code 25, so a calling script reads the result from the exit
                // status.
                Environment.Exit(Config.MobileUpdateOKQty);
            }
            else if (my_args != null && my_args.Length > 0 && my_args.Contains("ExportDocuments"))
            {
                if (!my_args.Contains("CheckTerminal=1"))
                {
                    CHBOX_TrybTestowy.Checked = true;
                }
                // Passes false as the only argument to GetDocsFromDevice_AndroidToPcM. The call
                // blocks until the export finishes, so Par10_pobranych_plikow is read afterwards.
                this.Invoke(new Action<bool>(GetDocsFromDevice_AndroidToPcM), false);

                notifyIcon.Visible = false;
                HelperMethodsService.SaveLog(new Logs() { LOG_Description = string.Format("End -> tryb CommandMode: ( Command = {0}, Return = Wyeksportowanych dokumentów {1} )", my_args[0], Par10_pobranych_plikow) });
                LastMessageSaveFromLabelInfo();
                // The exit code is the value of Par10_pobranych_plikow after the export.
                Environment.Exit(Par10_pobranych_plikow);
            }
            else if (my_args != null && my_args.Length > 0 && my_args.Contains("ImportDocumentsCC"))
            {
                if (!my_args.Contains("CheckTerminal=1"))
                {
                    CHBOX_TrybTestowy.Checked = true;
                }

                // The Click & Collect send only runs when a preparation system other than
                // SystemImportDocumentsCCEnum.None is configured.
                if (Config.ParametrSystemMagazynowyDocCCToDevice != (int)SystemImportDocumentsCCEnum.None)
                {
                    this.Invoke(new Action(SendDocumentsCCToDevice));
                }
                else 
                {
                    // Only a timestamped message is appended to lab_info. The process still exits
                    // below, with whatever value Par10_pobranych_plikow holds.
                    lab_info.Text += GetTimeNow() + "Nie określono sposobu przygotowania dokumentów Click &Collect";
                }

                notifyIcon.Visible = false;
                HelperMethodsService.SaveLog(new Logs() { LOG_Description = string.Format("End -> tryb CommandMode: ( Command = {0}, Return = Zaimportowanych dokumentów {1} )", my_args[0], Par10_pobranych_plikow) });
                LastMessageSaveFromLabelInfo();
                Environment.Exit(Par10_pobranych_plikow);
            }
            else if (my_args != null && my_args.Length > 0)
            {
                notifyIcon.Visible = false;
                HelperMethodsService.SaveLog(new Logs() { LOG_Description = "End -> tryb CommandMode: ( " + "Command = " + my_args[0] + ", Return = Nieznana komenda -1 )" });
                LastMessageSaveFromString("Nieznane parametry wywołania: " + string.Join(" ", my_args));
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Creates one hidden ComboBox as a child control of DGV_DocTypes and subscribes the grid's
        /// begin-edit and end-edit handlers. Each call adds another combo box and another pair of
        /// subscriptions, so it belongs in one-time setup.
        /// </summary>
        private void Load_ComboBox_On_DGV()
        {
            combobox_dgv_popup = new ComboBox();
            combobox_dgv_popup.Visible = false;

            DGV_DocTypes.Controls.Add(combobox_dgv_popup);
            DGV_DocTypes.CellBeginEdit += new DataGridViewCellCancelEventHandler(DGV_DocTypes_CellBeginEdit);
            DGV_DocTypes.CellEndEdit += new DataGridViewCellEventHandler(DGV_DocTypes_CellEndEdit);
        }

        /// <summary>
        /// no_step indexes both par_tab_Is_Show and my_all_Steps, so both arrays must cover every
        /// step value. par_UsingTabPageShow is true only while the tab collection and selection are
        /// being changed, and it is reset at the end.
        /// </summary>
        private void TabPageShow(int no_step, bool show)
        {
            par_UsingTabPageShow = true;
            if (show)
            {
                par_tab_Is_Show[no_step] = show;
                // TabPages.Add appends the page at the end of the tab strip, so the visible order
                // follows the order in which pages are shown, not their step number.
                tabControl1.TabPages.Add(my_all_Steps[no_step]);
                tabControl1.SelectedTab = my_all_Steps[no_step];
            }
            else
            {
                par_tab_Is_Show[no_step] = show;
                tabControl1.TabPages.Remove(my_all_Steps[no_step]);
                // After a page is hidden, selection returns to the ParMain page from my_all_Steps.
                tabControl1.SelectedTab = my_all_Steps[(int)ParEnum_tab.ParMain];
            }
            par_UsingTabPageShow = false;
        }

        private void ShowScroll()
        {
        }

        #region each enumerate/constant

        /// <summary>
        /// Przygotuj pivota z Enum typami systemów obsługiwanych przez program, dla importów
        /// </summary>
        private void SystemTypesImportProductsSet()
        {
            // Each of the six enum helpers creates systemTypesExchange on first use, so any of
            // them can be the first one called.
            if (systemTypesExchange == null)
            {
                systemTypesExchange = new SystemTypesExchange();
            }
            // Only the products variant uses the int returned by SystemComboBoxGet. It passes it
            // on to show or hide the system-specific product import settings.
            int chboxChecked = systemTypesExchange.SystemComboBoxGet<SystemImportProductsEnum>(cBox_ImportProductsSystem);
            ShowHideSpecialSettingsSystemImportProducts(chboxChecked);
        }

        /// <summary>
        /// Przygotuj pivota z Enum typami systemów obsługiwanych przez program, dla eksportów
        /// </summary>
        private void SystemTypesExportDocumentsSet()
        {
            if (systemTypesExchange == null)
            {
                systemTypesExchange = new SystemTypesExchange();
            }
            // The value returned by SystemComboBoxGet is not used here.
            systemTypesExchange.SystemComboBoxGet<SystemExportDocumentsEnum>(cBox_ExportDocumentsSystem);
        }

        /// <summary>
        /// Przygotuj pivota z Enum typami systemów obsługiwanych przez program, dla eksportów click&collect
        /// </summary>
        private void SystemTypesImportDocumentsCCSet()
        {
            if (systemTypesExchange == null)
            {
                systemTypesExchange = new SystemTypesExchange();
            }
            systemTypesExchange.SystemComboBoxGet<SystemImportDocumentsCCEnum>(cBox_ImportDocumentsCCSystem);
        }

        /// <summary>
        /// Przygotuj pivota z Enum typami systemów obsługiwanych przez program żeby wczytać w ComboBox
        /// </summary>
        private void SystemTypesImportProductsLoadToCB()
        {
            if (systemTypesExchange == null)
            {
                systemTypesExchange = new SystemTypesExchange();
            }
            // The Load variants fill the combo box from the given enum type. The Get variants read
            // the selection back from the same combo box.
            systemTypesExchange.SystemComboBoxLoad<SystemImportProductsEnum>(cBox_ImportProductsSystem);
        }

        /// <summary>
        /// Przygotuj pivota z Enum typami systemów obsługiwanych przez program żeby wczytać w ComboBox
        /// </summary>
        private void SystemTypesExportDocumentsLoadToCB()
        {
            if (systemTypesExchange == null)
            {
                systemTypesExchange = new SystemTypesExchange();
            }
            systemTypesExchange.SystemComboBoxLoad<SystemExportDocumentsEnum>(cBox_ExportDocumentsSystem);
        }

        /// <summary>
        /// Przygotuj pivota z Enum typami systemów obsługiwanych przez program żeby wczytać w ComboBox
        /// </summary>
        private void SystemTypesImportDocumentsCCLoadToCB()
        {
            if (systemTypesExchange == null)
            {
                systemTypesExchange = new SystemTypesExchange();
            }
            systemTypesExchange.SystemComboBoxLoad<SystemImportDocumentsCCEnum>(cBox_ImportDocumentsCCSystem);
        }

        #endregion each enumerate/constant

        /// <summary>
        /// The steps follow the krok_ markers: connection (3), product import (4), document export
        /// (5), and Click &amp; Collect plus PcMarket7 settings (6). Within each step the controls
        /// are filled before the matching SetPar… call, because those calls read the controls, not
        /// Config.
        /// </summary>
        private void LoadConfig()
        {
            //krok_3
            TB_Server.Text = Config.Server;
            TB_Database.Text = Config.Database;
            TB_UserId.Text = Config.UserId;
            TB_Password.Text = Config.PasswordDB;
            TB_Path.Text = Config.MobilePCInsoftEDIPath;

            //krok_4 
            SystemTypesImportProductsLoadToCB();
            // The combo box for the product import system is filled just above, before this step's
            // other product import fields.
            TB_Mag_warunek.Text = Config.ParPcMarketSQLWarunekMag;

            ParCSV1_DefaultFilter.Text = Config.ParCSV1_DefaultFilter;
            ParCSV2_SplitChar.Text = Config.ParCSV2_SplitChar;
            ParCSV3_CharDelay.Text = Config.ParCSV3_CharDelay;
            ParCSV4_HeadRow.Text = Config.ParCSV4_HeadRow;

            ParCSV_Col1_Barcode.Text = Config.ParCSV_Col1_Barcode;
            ParCSV_Col2_Name.Text = Config.ParCSV_Col2_Name;
            ParCSV_Col3_CenaZakupuNetto.Text = Config.ParCSV_Col3_CenaZakupuNetto;
            ParCSV_Col3_Dzielnik.Text = Config.ParCSV_Col3_Dzielnik;
            ParCSV_Col4_CenaBruttoSprzedazy.Text = Config.ParCSV_Col4_CenaBruttoSprzedazy;
            ParCSV_Col4_Dzielnik.Text = Config.ParCSV_Col4_Dzielnik;
            ParCSV_Col41_IloscPC.Text = Config.ParCSV_Col41_IloscPC;
            ParCSV_Col41_Dzielnik.Text = Config.ParCSV_Col41_Dzielnik;
            ParCSV_Col5_Indeks.Text = Config.ParCSV_Col5_Indeks;
            ParCSV_Col6_Jednostka.Text = Config.ParCSV_Col6_Jednostka;
            ParCSV_Col7_CenaZaJednostke.Text = Config.ParCSV_Col7_CenaZaJednostke;
            ParCSV_Col7_Dzielnik.Text = Config.ParCSV_Col7_Dzielnik;
            ParCSV_Col9_DzielnikCenyJednostkowej.Text = Config.ParCSV_Col9_DzielnikCenyJednostkowej;
            ParCSV_Col9_DzielnikDzielnik.Text = Config.ParCSV_Col9_DzielnikDzielnik;
            // The checkbox is checked only when the stored value is exactly "1". Any other value,
            // including null or "true", leaves it unchecked.
            Par_CSV_CodePage_UTF8.Checked = Config.ParCSV5_CodePage == "1" ? true : false;
            // This rebuilds the composite CSV import string from the controls just filled. Moving
            // it above those assignments would store stale or empty fields.
            Config.ImportCSV_ParAll = SetParTowFromCsv();

            ParTextLength1_DefaultFilter.Text = Config.ParTextLength1_DefaultFilter;
            ParTextLength2_DodatkowyKodText.Text = Config.ParTextLength2_DodatkowyKodText;
            ParTextLength3_CharDelay.Text = Config.ParTextLength3_CharDelay;
            ParTextLength4_HeadRow.Text = Config.ParTextLength4_HeadRow;

            ParTextLength_Col1_BarcodeStart.Text = Config.ParTextLength_Col1_BarcodeStart;
            ParTextLength_Col1_BarcodeLength.Text = Config.ParTextLength_Col1_BarcodeLength;
            ParTextLength_Col2_NameStart.Text = Config.ParTextLength_Col2_NameStart;
            ParTextLength_Col2_NameLength.Text = Config.ParTextLength_Col2_NameLength;
            ParTextLength_Col3_CenaZakupuNettoStart.Text = Config.ParTextLength_Col3_CenaZakupuNettoStart;
            ParTextLength_Col3_CenaZakupuNettoLength.Text = Config.ParTextLength_Col3_CenaZakupuNettoLength;
            ParTextLength_Col3_Dzielnik.Text = Config.ParTextLength_Col3_Dzielnik;
            ParTextLength_Col4_CenaBruttoSprzedazyStart.Text = Config.ParTextLength_Col4_CenaBruttoSprzedazyStart;
            ParTextLength_Col4_CenaBruttoSprzedazyLength.Text = Config.ParTextLength_Col4_CenaBruttoSprzedazyLength;
            ParTextLength_Col4_Dzielnik.Text = Config.ParTextLength_Col4_Dzielnik;
            ParTextLength_Col41_IloscPCStart.Text = Config.ParTextLength_Col41_IloscPCStart;
            ParTextLength_Col41_IloscPCLength.Text = Config.ParTextLength_Col41_IloscPCLength;
            ParTextLength_Col41_Dzielnik.Text = Config.ParTextLength_Col41_Dzielnik;
            ParTextLength_Col5_IndeksStart.Text = Config.ParTextLength_Col5_IndeksStart;
            ParTextLength_Col5_IndeksLength.Text = Config.ParTextLength_Col5_IndeksLength;
            ParTextLength_Col6_JednostkaStart.Text = Config.ParTextLength_Col6_JednostkaStart;
            ParTextLength_Col6_JednostkaLength.Text = Config.ParTextLength_Col6_JednostkaLength;
            ParTextLength_Col6_JednostkaDictionary.Text = Config.ParTextLength_Col6_JednostkaDictionary;
            ParTextLength_Col7_CenaZaJednostkeStart.Text = Config.ParTextLength_Col7_CenaZaJednostkeStart;
            ParTextLength_Col7_CenaZaJednostkeLength.Text = Config.ParTextLength_Col7_CenaZaJednostkeLength;
            ParTextLength_Col7_Dzielnik.Text = Config.ParTextLength_Col7_Dzielnik;
            ParTextLength_Col9_DzielnikCenyJednostkowejStart.Text = Config.ParTextLength_Col9_DzielnikCenyJednostkowejStart;
            ParTextLength_Col9_DzielnikCenyJednostkowejLength.Text = Config.ParTextLength_Col9_DzielnikCenyJednostkowejLength;
            ParTextLength_Col9_DzielnikDzielnik.Text = Config.ParTextLength_Col9_DzielnikDzielnik;
            // The three fixed-width flags use the same rule: checked only for the exact string
            // "1".
            ParTextLength_CodePage_UTF8.Checked = Config.ParTextLength5_CodePage == "1" ? true : false;
            ParTextLength6_UseUpdateBase.Checked = Config.ParTextLength6_UseUpdateBase == "1" ? true : false;
            ParTextLength7_MoveFileAfterImport.Checked = Config.ParTextLength7_MoveFileAfterImport == "1" ? true : false;
            // The fixed-width composite is rebuilt here, after all of its controls are set.
            Config.ImportTextLength_ParAll = SetParTowFromTextLength();

            //krok_5
            CHBOX_AutomatWork.Checked = Config.Par_UploadDocAutomatic;
            TB_ParCustomerName.Text = Config.Par14_CustomerName;
            // A null or empty document-type XML is replaced by the doc_type_Android_v5_6 resource.
            // The default is written into Config itself, not only into the text box.
            if (string.IsNullOrEmpty(Config.Par14_DocTypes_XML))
                Config.Par14_DocTypes_XML = Resources.doc_type_Android_v5_6;
            TB_ParDocTypes_XML.Text = Config.Par14_DocTypes_XML;
            SystemTypesExportDocumentsLoadToCB();

            TB_FileFromDeviceCSV_NameFilter.Text = Config.Par_FileFromDeviceCSV1_NameFilter;
            TB_FileFromDeviceCSV_LineStructure.Text = Config.Par_FileFromDeviceCSV2_LineStructure;
            TB_FileFromDeviceCSV_CharComma.Text = Config.Par_FileFromDeviceCSV3_CharComma;
            TB_FileFromDeviceCSV_Mnoznik.Text = Config.Par_FileFromDeviceCSV4_Mnoznik;
            CHBOX_FileFromDeviceCSV_GroupByIndex.Checked = Config.Par_FileFromDeviceCSV5_GroupByIndex;
            // Composite for CSV files from the device, built from the five controls above.
            Config.Par_FileFromDeviceCSV_ParAll = SetParDocToCsv();

            TB_Path_ToDevice.Text = Config.MobilePCInsoftEDIPath_PcToDevice;
            TB_Path_Photos.Text = Config.MobilePCInsoftEDIPath_Photos;
            TB_ParCegidY2ToDevice_DefaultFilter.Text = Config.ParCegidY2ToDevice_DefaultFilter;
            TB_ParCegidY2FromDevice_NameFilter.Text = Config.ParCegidY2FromDevice_NameFilter;
            TB_ParCegidY2FromDevice_NameMagazyn.Text = Config.ParCegidY2FromDevice_NameMagazyn;
            TB_ParCegidY2FromDevice_LineStructure.Text = Config.ParCegidY2FromDevice_LineStructure;
            // Composite for the CegidY2 filters and line structure, built from the four text boxes
            // just set.
            Config.Par_ForCegidY2_ParAll = SetParForCegidY2();

            TB_FileFromDeviceWinshop_NameFilter.Text = Config.Par_FileFromDeviceWinshop1_NameFilter;
            TB_FileFromDeviceWinshop_LineStructure.Text = Config.Par_FileFromDeviceWinshop2_LineStructure;
            TB_FileFromDeviceWinshop_CharComma.Text = Config.Par_FileFromDeviceWinshop3_CharComma;
            TB_FileFromDeviceWinshop_Mnoznik.Text = Config.Par_FileFromDeviceWinshop4_Mnoznik;
            TB_FileFromDeviceWinshop_CharFill.Text = Config.Par_FileFromDeviceWinshop5_CharFill;
            TB_FileFromDeviceWinshop_CharFillLength.Text = Config.Par_FileFromDeviceWinshop6_CharFillLength;
            CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend.Checked = Config.Par_FileFromDeviceWinshop7_ShowDialogNewOrAppend;
            // Composite for Winshop files from the device, built after all seven of its controls
            // are filled.
            Config.Par_FileFromDeviceWinshop_ParAll = SetParDocToWinshop();

            // These connection settings go into their own text boxes and are not folded into any
            // composite string.
            TB_ToDeviceFileBaseKCFirma.Text = Config.ParKCFirmaToDevice_BaseFile;
            TB_ToDeviceConnectionStringKCFirma.Text = Config.ParKCFirmaToDevice_BaseFileConnectionString;
            TB_ToDeviceFileBaseUserKCFirma.Text = Config.ParKCFirmaToDevice_BaseFileUser;
            TB_ToDeviceFileBasePasswordKCFirma.Text = Config.ParKCFirmaToDevice_BaseFilePassword;
            CHBOX_ChangeZPL_Country_ToUTF8.Checked = Config.Par_ZPL_Change_To_CI28;

            //krok_6
            SystemTypesImportDocumentsCCLoadToCB();

            // The Click & Collect combo box is filled just above, before these CSV fields.
            ParCC_CSV1_DefaultFilter.Text = Config.ParCC_CSV1_DefaultFilter;
            ParCC_CSV2_SplitChar.Text = Config.ParCC_CSV2_SplitChar;
            ParCC_CSV3_CharTrim.Text = Config.ParCC_CSV3_CharTrim;
            ParCC_CSV4_HeadRow.Text = Config.ParCC_CSV4_HeadRow;
            ParCC_CSV5_DefaultDocType.Text = Config.ParCC_CSV5_DefaultDocType;

            ParCC_CSV_Col1_Barcode.Text = Config.ParCC_CSV_Col1_Barcode;
            ParCC_CSV_Col11_IloscZad.Text = Config.ParCC_CSV_Col11_IloscZad;
            ParCC_CSV_Col11_Dzielnik.Text = Config.ParCC_CSV_Col11_Dzielnik;
            ParCC_CSV_Col2_Name.Text = Config.ParCC_CSV_Col2_Name;
            ParCC_CSV_Col3_CenaZakupuNetto.Text = Config.ParCC_CSV_Col3_CenaZakupuNetto;
            ParCC_CSV_Col3_Dzielnik.Text = Config.ParCC_CSV_Col3_Dzielnik;
            ParCC_CSV_Col4_CenaBruttoSprzedazy.Text = Config.ParCC_CSV_Col4_CenaBruttoSprzedazy;
            ParCC_CSV_Col4_Dzielnik.Text = Config.ParCC_CSV_Col4_Dzielnik;
            ParCC_CSV_Col41_IloscPC.Text = Config.ParCC_CSV_Col41_IloscPC;
            ParCC_CSV_Col41_Dzielnik.Text = Config.ParCC_CSV_Col41_Dzielnik;
            ParCC_CSV_Col5_Indeks.Text = Config.ParCC_CSV_Col5_Indeks;
            ParCC_CSV_Col6_Jednostka.Text = Config.ParCC_CSV_Col6_Jednostka;
            ParCC_CSV_Col7_CenaZaJednostke.Text = Config.ParCC_CSV_Col7_CenaZaJednostke;
            ParCC_CSV_Col7_Dzielnik.Text = Config.ParCC_CSV_Col7_Dzielnik;
            ParCC_CSV_Col9_DzielnikCenyJednostkowej.Text = Config.ParCC_CSV_Col9_DzielnikCenyJednostkowej;
            ParCC_CSV_Col9_DzielnikDzielnik.Text = Config.ParCC_CSV_Col9_DzielnikDzielnik;
            ParCC_CSV6_CombinationOfSameItems.Checked = Config.ParCC_CSV6_CombinationOfSameItems;
            // The Click & Collect CSV composite is rebuilt only after every ParCC_CSV control,
            // including the merge checkbox, has been set.
            Config.ImportCC_CSV_ParAll = SetParDocCCFromCsv();

            ParCC_EDI1_DefaultFilter.Text = Config.ParCC_EDI1_DefaultFilter;
            ParCC_EDI5_DefaultDocType.Text = Config.ParCC_EDI5_DefaultDocType;
            ParCC_EDI6_CombinationOfSameItems.Checked = Config.ParCC_EDI6_CombinationOfSameItems;
            // The EDI composite uses only the filter, the default document type and the merge
            // checkbox.
            Config.ImportCC_EDI_ParAll = SetParDocCCFromEdi();

            // The ODBC settings are only loaded into controls here. No composite is built for
            // them; SetParPcM7_FormMariaDBOdbc copies them back into Config individually.
            CheckBox_Pcm7_Odbc.Checked = Config.ParPcMarket7_IsOdbc;
            TB_ConnectionStringOdbc.Text = Config.ParPcMarket7_ConnectionStringOdbcFormat;
            TB_ServerOdbc.Text = Config.ParPcMarket7_ServerOdbc;
            TB_DatabaseOdbc.Text = Config.ParPcMarket7_DatabaseOdbc;
            TB_PortOdbc.Text = Config.ParPcMarket7_PortOdbc;
            TB_UserIdOdbc.Text = Config.ParPcMarket7_UserIdOdbc;
            TB_PasswordOdbc.Text = Config.ParPcMarket7_PasswordDBOdbc;

            TB_FileFromDeviceEDI_NameFilter.Text = Config.Par_FileFromDeviceEDI1_NameFilter;
            // The EDI composite is just the name filter, so it contains no "@" separator.
            Config.Par_FileFromDeviceEDI_ParAll = SetParDocToEdi();

            TB_ParPcMarket7_ProductStatusCondition.Text = Config.ParPcMarket7_ProductStatusCondition;
            CHB_ParPcMarket7_IsSpecialForJShopper.Checked = Config.ParPcMarket7_IsSpecialForJShopper;
            CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.Checked = Config.ParPcMarket7_IsSpecialForJShopperWithTandem;
            TB_ParPcMarket7_ProductSecondUnit.Text = Config.ParPcMarket7_ProductSecondUnit;
        }

        /// <summary>
        /// Joins 18 text fields and a trailing "1"/"0" UTF-8 flag with "@", 19 positional fields in
        /// all. Inserting or reordering a field shifts every later position for any code that
        /// splits this string. With all boxes empty and the checkbox cleared, the result is 18 "@"
        /// characters followed by "0".
        /// </summary>
        private string SetParTowFromCsv()
        {
            var checkBox_StringUTF8 = Par_CSV_CodePage_UTF8.Checked ? "1" : "0";
            return ParCSV1_DefaultFilter.Text + "@" + ParCSV2_SplitChar.Text + "@" + ParCSV3_CharDelay.Text + "@" + ParCSV4_HeadRow.Text +
                              "@" + ParCSV_Col1_Barcode.Text + "@" + ParCSV_Col2_Name.Text + "@" + ParCSV_Col3_CenaZakupuNetto.Text + "@" + ParCSV_Col3_Dzielnik.Text +
                              "@" + ParCSV_Col4_CenaBruttoSprzedazy.Text + "@" + ParCSV_Col4_Dzielnik.Text + "@" + ParCSV_Col41_IloscPC.Text + "@" + ParCSV_Col41_Dzielnik.Text +
                              "@" + ParCSV_Col5_Indeks.Text + "@" + ParCSV_Col6_Jednostka.Text + "@" + ParCSV_Col7_CenaZaJednostke.Text + "@" + ParCSV_Col7_Dzielnik.Text +
                              "@" + ParCSV_Col9_DzielnikCenyJednostkowej.Text + "@" + ParCSV_Col9_DzielnikDzielnik.Text + "@" + checkBox_StringUTF8;
        }

        private string SetParTowFromTextLength()
        {
            var par_StringUTF8 = ParTextLength_CodePage_UTF8.Checked ? "1" : "0";
            var par_UseUpdateBase = ParTextLength6_UseUpdateBase.Checked ? "1" : "0";
            var par_MoveFileAfterImport = ParTextLength7_MoveFileAfterImport.Checked ? "1" : "0";
            return ParTextLength1_DefaultFilter.Text + "@" + ParTextLength2_DodatkowyKodText.Text + "@" + ParTextLength3_CharDelay.Text + "@" + ParTextLength4_HeadRow.Text +
                              "@" + ParTextLength_Col1_BarcodeStart.Text + "@" + ParTextLength_Col1_BarcodeLength.Text + "@" + ParTextLength_Col2_NameStart.Text + "@" + ParTextLength_Col2_NameLength.Text +
                              "@" + ParTextLength_Col3_CenaZakupuNettoStart.Text + "@" + ParTextLength_Col3_CenaZakupuNettoLength.Text + "@" + ParTextLength_Col3_Dzielnik.Text + "@" +
                              ParTextLength_Col4_CenaBruttoSprzedazyStart.Text + "@" + ParTextLength_Col4_CenaBruttoSprzedazyLength.Text + "@" + ParTextLength_Col4_Dzielnik.Text + "@" +
                              ParTextLength_Col41_IloscPCStart.Text + "@" + ParTextLength_Col41_IloscPCLength.Text + "@" + ParTextLength_Col41_Dzielnik.Text + "@" + ParTextLength_Col5_IndeksStart.Text + "@" +
                              ParTextLength_Col5_IndeksLength.Text + "@" + ParTextLength_Col6_JednostkaStart.Text + "@" + ParTextLength_Col6_JednostkaLength.Text + "@" + ParTextLength_Col6_JednostkaDictionary.Text + "@" +
                              ParTextLength_Col7_CenaZaJednostkeStart.Text + "@" + ParTextLength_Col7_CenaZaJednostkeLength.Text + "@" + ParTextLength_Col7_Dzielnik.Text + "@" +
                              ParTextLength_Col9_DzielnikCenyJednostkowejStart.Text + "@" + ParTextLength_Col9_DzielnikCenyJednostkowejLength.Text + "@" + ParTextLength_Col9_DzielnikDzielnik.Text + "@" +
                              par_StringUTF8 + "@" + par_UseUpdateBase + "@" + par_MoveFileAfterImport;
        }

        private string SetParDocToCsv()
        {
            var par_CheckBoxMergDoc = CHBOX_FileFromDeviceCSV_GroupByIndex.Checked ? "1" : "0";
            return TB_FileFromDeviceCSV_NameFilter.Text + "@" + TB_FileFromDeviceCSV_LineStructure.Text + "@" + TB_FileFromDeviceCSV_CharComma.Text + "@" + TB_FileFromDeviceCSV_Mnoznik.Text + "@" + par_CheckBoxMergDoc;
        }

        /// <summary>
        /// A single field: the text of the name filter, returned as is.
        /// </summary>
        private string SetParDocToEdi()
        {
            return TB_FileFromDeviceEDI_NameFilter.Text;
        }

        /// <summary>
        /// Four text fields with no flag: the to-device filter, then the from-device name filter,
        /// warehouse name and line structure.
        /// </summary>
        private string SetParForCegidY2()
        {
            return TB_ParCegidY2ToDevice_DefaultFilter.Text + "@" + TB_ParCegidY2FromDevice_NameFilter.Text + "@" + TB_ParCegidY2FromDevice_NameMagazyn.Text + "@" + TB_ParCegidY2FromDevice_LineStructure.Text;
        }

        /// <summary>
        /// Seven fields: six text boxes, then the show-dialog flag as "1" or "0" in last position.
        /// </summary>
        private string SetParDocToWinshop()
        {
            var par_CheckBoxShowDialogNewOrAppend = CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend.Checked ? "1" : "0";
            return TB_FileFromDeviceWinshop_NameFilter.Text + "@" + TB_FileFromDeviceWinshop_LineStructure.Text + "@" + TB_FileFromDeviceWinshop_CharComma.Text + "@" + TB_FileFromDeviceWinshop_Mnoznik.Text
                  + "@" + TB_FileFromDeviceWinshop_CharFill.Text + "@" + TB_FileFromDeviceWinshop_CharFillLength.Text + "@" + par_CheckBoxShowDialogNewOrAppend;
        }

        /// <summary>
        /// Twenty-two fields. The layout differs from the product CSV string: the default document
        /// type comes fifth, the ordered quantity and its divisor follow the barcode, and the last
        /// field is the merge-same-items flag rather than a code page flag.
        /// </summary>
        private string SetParDocCCFromCsv()
        {
            var ParCC_CSV6_Combination = ParCC_CSV6_CombinationOfSameItems.Checked ? "1" : "0";
            return ParCC_CSV1_DefaultFilter.Text + "@" + ParCC_CSV2_SplitChar.Text + "@" + ParCC_CSV3_CharTrim.Text + "@" + ParCC_CSV4_HeadRow.Text
                  + "@" + ParCC_CSV5_DefaultDocType.Text + "@" + ParCC_CSV_Col1_Barcode.Text + "@" + ParCC_CSV_Col11_IloscZad.Text + "@" + ParCC_CSV_Col11_Dzielnik.Text
                  + "@" + ParCC_CSV_Col2_Name.Text + "@" + ParCC_CSV_Col3_CenaZakupuNetto.Text + "@" + ParCC_CSV_Col3_Dzielnik.Text
                  + "@" + ParCC_CSV_Col4_CenaBruttoSprzedazy.Text + "@" + ParCC_CSV_Col4_Dzielnik.Text + "@" + ParCC_CSV_Col41_IloscPC.Text + "@" + ParCC_CSV_Col41_Dzielnik.Text
                  + "@" + ParCC_CSV_Col5_Indeks.Text + "@" + ParCC_CSV_Col6_Jednostka.Text + "@" + ParCC_CSV_Col7_CenaZaJednostke.Text + "@" + ParCC_CSV_Col7_Dzielnik.Text
                  + "@" + ParCC_CSV_Col9_DzielnikCenyJednostkowej.Text + "@" + ParCC_CSV_Col9_DzielnikDzielnik.Text + "@" + ParCC_CSV6_Combination;
        }

        /// <summary>
        /// Three fields (filter, default document type, merge flag), even though the control names
        /// are numbered 1, 5 and 6.
        /// </summary>
        private string SetParDocCCFromEdi()
        {
            var ParCC_EDI6_Combination = ParCC_EDI6_CombinationOfSameItems.Checked ? "1" : "0";
            return ParCC_EDI1_DefaultFilter.Text + "@" + ParCC_EDI5_DefaultDocType.Text
                  + "@" + ParCC_EDI6_Combination;
        }

        /// <summary>
        /// Works in the opposite direction from the other SetPar… helpers. It writes each ODBC
        /// control straight into its own Config property instead of building a composite, then
        /// returns an empty string.
        /// </summary>
        private string SetParPcM7_FormMariaDBOdbc()
        {
            Config.ParPcMarket7_IsOdbc = CheckBox_Pcm7_Odbc.Checked;
            Config.ParPcMarket7_ConnectionStringOdbcFormat = TB_ConnectionStringOdbc.Text;
            Config.ParPcMarket7_ServerOdbc = TB_ServerOdbc.Text;
            Config.ParPcMarket7_DatabaseOdbc = TB_DatabaseOdbc.Text;
            Config.ParPcMarket7_PortOdbc = TB_PortOdbc.Text;
            Config.ParPcMarket7_UserIdOdbc = TB_UserIdOdbc.Text;
            Config.ParPcMarket7_PasswordDBOdbc = TB_PasswordOdbc.Text;

            return "";
        }
    }
}

/*
 * Handles the main form's actions that move data between a connected device and this PC, test
 * database connections, and edit the table of document types. Product and Click & Collect
 * transfers follow one pattern. They disable the buttons and read the test-mode checkbox into
 * tryb_testowy. They then either list the devices and copy the device database to the PC, or, in
 * test mode, create the local database file if it is missing. Finally they dispatch on a combo-box
 * choice to an importer that fills that file. The document-type grid is loaded from XML, and each
 * finished cell edit writes it back as XML into the parameter text box. Shared state includes
 * lab_info as a running log, myGoodDevice's lists, combobox_dgv_popup and the two first_confirm
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using Models;
using JMTPUtilities;
using NPOI.XSSF.UserModel;
using NPOI.XSSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF;
using NPOI.SS.UserModel;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using Services;
using System.ServiceProcess;

namespace CylaVan
{
    public partial class CylaVanFrmMain : Form
    {
        
        /// <summary>
        /// Outside test mode, lists devices and copies the files named in myGoodDevice.list_files
        /// from the first listed device. In test mode it only clears the log label and toggles the
        /// buttons. The par_Usuwać argument is not read in this body.
        /// </summary>
        private void GetPhotosFromDevice_AndroidToPcM(bool par_Usuwać = false)
        {
            ButtonsEnabledDisabled(false);
            string errormsg = "";

            lab_info.Text = "";
            // The checkbox is read again on every run, so switching test mode takes effect without
            // saving the configuration.
            tryb_testowy = CHBOX_TrybTestowy.Checked;

            if (!tryb_testowy)
            {
                GetAndroidDevices();
                GetInfoFromDevice_list();

                // Work continues only when the device list holds exactly five entries after
                // GetInfoFromDevice_list. Entry 0 is then used as the device name for the copy.
                if (myGoodDevice.list_devices.Count() == 5)
                {
                    //pobieramy zdjęcia 
                    string devicename = myGoodDevice.list_devices[0];

                    // Refreshes myGoodDevice.list_files. The count logged next and the list handed
                    // to the service both come from this refresh.
                    GetAndroidDevicesAndPhotos();

                    lab_info.Text += GetTimeNow() + "Zdjęć do pobrania:" + myGoodDevice.list_files.Count().ToString();

                    // With no files, the service is never created, errormsg stays empty and
                    // nothing beyond the count is logged.
                    if (myGoodDevice.list_files.Count() > 0)
                    {
                        //troche zajmie
                        Services.IJM_EDIServiceFrm jm_ediServiceFrm;
                        jm_ediServiceFrm = new Services.JM_EDIServiceFrm();
                        // The service returns an error text; an empty string is treated as success
                        // by the check below.
                        errormsg = jm_ediServiceFrm.GetAndroidFilesFromDevice(devicename,
                            myGoodDevice.list_files);
                    }

                    if (errormsg != "" )
                    {
                        lab_info.Text += GetTimeNow() + errormsg;
                    }
                }
            }

            // Re-enabled on every path through the method, including test mode and a wrong device
            // count.
            ButtonsEnabledDisabled(true);
        }


        private void btn_GetDocsFromDevice_Click(object sender, EventArgs e)
        {
            GetDocsFromDevice_AndroidToPcM();
        }

        private void btn_GetDocsFromDeviceByDelivery_Click(object sender, EventArgs e)
        {
            // IsEnableWgDostawcy shows its own message when it returns false, so nothing more is
            // needed here on refusal.
            if (IsEnableWgDostawcy())
            {
                GetDocsFromDevice_AndroidToPcM(true);
            }
        }

        private void btn_GetPhotosFromDevice_Click(object sender, EventArgs e)
        {
            GetPhotosFromDevice_AndroidToPcM();
        }

        /// <summary>
        /// Creates an empty SQLite database at baseFile only when no file exists there; an existing
        /// file is left as it is. Before creating it, the shared SQLite connection string is set
        /// and the form's unit-of-work and SQLite service fields are replaced, so later SQLite
        /// calls in the form use these new instances.
        /// </summary>
        private void CreateBaseInTestOrCommandMode(string baseFile)
        {
            if (!File.Exists(baseFile))
            {
                // The path is MobilePCPath joined directly to MobileBaseFileSQLite, so
                // MobilePCPath must end with a separator. For example, "C:\m\" and "a.db" give
                // "Data Source =C:\m\a.db;Version=3".
                Models.Config.ConnectionStringSQLite = String.Format("Data Source ={0};Version=3", (Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite));
                unitOfWorkSQLite = new Services.UnitOfWorkSQLite();
                jm_ediServiceSQLite = new Services.JM_EDIServiceSQLite();
                jm_ediServiceSQLite.SQLite_SQL_CreateBase(baseFile);
            }
        }

        /// <summary>
        /// Loads products from the source system chosen in cBox_ImportProductsSystem into the local
        /// database file in the application directory. Outside test mode it needs five device
        /// entries, an empty error from GetAndroidBaseFromDevice and the file present afterwards.
        /// In test mode the file is created when missing. Both branches run the same dispatch
        /// chain, and a choice that matches no branch does nothing and logs nothing.
        /// </summary>
        private void SendProductsToDevice()
        {
            ButtonsEnabledDisabled(false);
            Cursor.Current = Cursors.WaitCursor;
            // The counter is reset before any import, so importers that add to it start from zero
            // on each run.
            Par10_pobranych_plikow = 0;

            string errormsg = "";

            lab_info.Text = "";
            tryb_testowy = CHBOX_TrybTestowy.Checked;
            // The combo-box selection is turned into the int value of a SystemImportProductsEnum
            // member, which the chain below compares against.
            int wybor = systemTypesExchange.SystemComboBoxGet<SystemImportProductsEnum>(cBox_ImportProductsSystem);

            if (!tryb_testowy)
            {
                GetAndroidDevices();
                GetInfoFromDevice_list();

                if (myGoodDevice.list_devices.Count() == 5)
                {
                    // The device database must be copied first, because the importers below write
                    // into that local file.
                    errormsg = GetAndroidBaseFromDevice();

                    if (errormsg == "")
                    {
                        // If the copy reported no error but the file is still absent, the run ends
                        // silently with only the cleared log.
                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"JMobileInwDatabase3.5v4.db"))
                        {
                            // Some choices are handled by methods of this form. The rest use
                            // service importers that receive tryb_testowy, the log label and the
                            // form, so they can write progress into lab_info.
                            if (wybor == (int)SystemImportProductsEnum.PcM7SQL)
                            {
                                GetProductsFromPcM7();
                            }
                            else
                            {
                                if (wybor == (int)SystemImportProductsEnum.RMS_MySQL)
                                {
                                    GetProductsFromRMS();
                                }
                                else if (wybor == (int)SystemImportProductsEnum.SubiektGT)
                                {
                                    GetProductsFromSubiektGT();
                                }
                                else
                                {
                                    if (wybor == (int)SystemImportProductsEnum.CSV8)
                                    {
                                        GetProductsFromCSV();
                                    }
                                    else
                                    {
                                        if (wybor == (int)SystemImportProductsEnum.EWID_Cegid)
                                        {
                                            GetProductsFromCegidY2();
                                        }
                                        else
                                        {
                                            if (wybor == (int)SystemImportProductsEnum.Winshop_MSSQL12)
                                            {
                                                // A new importer is created on each run, so no
                                                // importer state carries over between runs.
                                                Services.ImporterFromWinshopMSSQL importer = new Services.ImporterFromWinshopMSSQL();
                                                importer.GetProductsFromWinshopMSSQLFull(tryb_testowy, lab_info, this);
                                            }
                                            else
                                            {
                                                if (wybor == (int)SystemImportProductsEnum.Tortarix_Files)
                                                {
                                                    // This choice in the product list calls a document
                                                    // importer, which gets the form both in its
                                                    // constructor and in the call.
                                                    Services.ImporterDocsFromTortarixFiles importer = new Services.ImporterDocsFromTortarixFiles(this);
                                                    importer.GetDocsFromFilesAndInsertToBase(tryb_testowy, lab_info, this);
                                                }
                                                else
                                                {
                                                    if (wybor == (int)SystemImportProductsEnum.KC_Firma_Base)
                                                    {
                                                        Services.ImporterProductsFormKCFirmaBase importer = new Services.ImporterProductsFormKCFirmaBase(this);
                                                        importer.GetProductsFromFileBaseAndInsertToBase(tryb_testowy, lab_info, this);
                                                    }
                                                    else
                                                    {
                                                        if (wybor == (int)SystemImportProductsEnum.EWID_SQLite)
                                                        {
                                                            Services.ImporterFromEwidSTMSSQL importer = new Services.ImporterFromEwidSTMSSQL();
                                                            importer.GetProductsFromEwidSTMSSQLFull(tryb_testowy, lab_info, this);
                                                        }
                                                        else if (wybor == (int)SystemImportProductsEnum.TXT_Length)
                                                        {
                                                            GetProductsFromTxtLength();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }                           
                        }
                    }
                    else
                    {
                        // A failed copy of the device database is logged with a timestamp, and no
                        // import is attempted.
                        lab_info.Text += GetTimeNow() + errormsg;
                    }
                }
            }
            else
            {
                // Test mode skips every device step and works only on the local file.
                lab_info.Text += GetTimeNow() + "Ładowanie towarów do bazy w trybie testowym";
                string baseFile = AppDomain.CurrentDomain.BaseDirectory + @"JMobileInwDatabase3.5v4.db";
                CreateBaseInTestOrCommandMode(baseFile);

                // Checked again because CreateBaseInTestOrCommandMode does nothing when the file
                // exists and may fail to create it. Either way, the import runs only when a file
                // is present.
                if (File.Exists(baseFile))
                {
                    if (wybor == (int)SystemImportProductsEnum.PcM7SQL)
                    {
                        GetProductsFromPcM7();
                    }
                    else
                    {
                        if (wybor == (int)SystemImportProductsEnum.RMS_MySQL)
                        {
                            GetProductsFromRMS();
                        }
                        else if (wybor == (int)SystemImportProductsEnum.SubiektGT)
                        {
                            GetProductsFromSubiektGT();
                        }
                        else
                        {
                            if (wybor == (int)SystemImportProductsEnum.CSV8)
                            {
                                GetProductsFromCSV();
                            }
                            else
                            {
                                if (wybor == (int)SystemImportProductsEnum.EWID_Cegid)
                                {
                                    GetProductsFromCegidY2();
                                }
                                else
                                {
                                    if (wybor == (int)SystemImportProductsEnum.Winshop_MSSQL12)
                                    {
                                        Services.ImporterFromWinshopMSSQL importer = new Services.ImporterFromWinshopMSSQL();
                                        importer.GetProductsFromWinshopMSSQLFull(tryb_testowy, lab_info, this);
                                    }
                                    else
                                    {
                                        if (wybor == (int)SystemImportProductsEnum.Tortarix_Files)
                                        {
                                            Services.ImporterDocsFromTortarixFiles importer = new Services.ImporterDocsFromTortarixFiles(this);
                                            importer.GetDocsFromFilesAndInsertToBase(tryb_testowy, lab_info, this);
                                        }
                                        else
                                        {
                                            if (wybor == (int)SystemImportProductsEnum.KC_Firma_Base)
                                            {
                                                Services.ImporterProductsFormKCFirmaBase importer = new Services.ImporterProductsFormKCFirmaBase(this);
                                                importer.GetProductsFromFileBaseAndInsertToBase(tryb_testowy, lab_info, this);
                                            }
                                            else
                                            {
                                                if (wybor == (int)SystemImportProductsEnum.EWID_SQLite)
                                                {
                                                    Services.ImporterFromEwidSTMSSQL importer = new Services.ImporterFromEwidSTMSSQL();
                                                    importer.GetProductsFromEwidSTMSSQLFull(tryb_testowy, lab_info, this);
                                                }
                                                else if (wybor == (int)SystemImportProductsEnum.TXT_Length)
                                                {
                                                    GetProductsFromTxtLength();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the file is still absent after the creation attempt; the
                    // full path is logged to show where it was expected.
                    lab_info.Text += GetTimeNow() + "Brak pliku bazy: " + baseFile;
                }
            }

            // Cursor and buttons are restored on every path that reaches the end, whichever branch
            // ran.
            Cursor.Current = Cursors.Default;
            ButtonsEnabledDisabled(true);
        }

        /// <summary>
        /// Loads Click &amp; Collect documents into the local database file, following the same
        /// device-copy or test-mode flow as SendProductsToDevice. Only two choices are acted on,
        /// CSV files and EDI files. Any other value, None included, leaves the file untouched
        /// without a message.
        /// </summary>
        private void SendDocumentsCCToDevice()
        {
            ButtonsEnabledDisabled(false);
            Cursor.Current = Cursors.WaitCursor;
            Par10_pobranych_plikow = 0;

            string errormsg = "";

            lab_info.Text = "";
            tryb_testowy = CHBOX_TrybTestowy.Checked;
            // Unlike the gate in the click handler, which checks the saved configuration, this
            // reads the current combo-box choice.
            int wybor = systemTypesExchange.SystemComboBoxGet<SystemImportDocumentsCCEnum>(cBox_ImportDocumentsCCSystem);

            if (!tryb_testowy)
            {
                GetAndroidDevices();
                GetInfoFromDevice_list();

                if (myGoodDevice.list_devices.Count() == 5)
                {
                    errormsg = GetAndroidBaseFromDevice();

                    if (errormsg == "")
                    {
                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"JMobileInwDatabase3.5v4.db"))
                        {
                            if (wybor == (int)SystemImportDocumentsCCEnum.CSV_Files)
                            {
                                // Both document importers get the form in the constructor and
                                // again in the call, together with tryb_testowy and the log label.
                                Services.ImporterDocsCcFromCsvFiles importer = new  Services.ImporterDocsCcFromCsvFiles(this);
                                importer.GetDocsFromFilesAndInsertToBase(tryb_testowy, lab_info, this);
                            }
                            else if (wybor == (int)SystemImportDocumentsCCEnum.Edi_Files)
                            {
                                Services.ImporterDocsCcFromEdiFiles importer = new Services.ImporterDocsCcFromEdiFiles(this);
                                importer.GetDocsFromFilesAndInsertToBase(tryb_testowy, lab_info, this);                  
                            }
                        }
                    }
                    else
                    {
                        lab_info.Text += GetTimeNow() + errormsg;
                    }
                }
            }
            else
            {
                // The logged text is the same as the product loader's test-mode message.
                lab_info.Text += GetTimeNow() + "Ładowanie towarów do bazy w trybie testowym";
                string baseFile = AppDomain.CurrentDomain.BaseDirectory + @"JMobileInwDatabase3.5v4.db";
                CreateBaseInTestOrCommandMode(baseFile);

                if (File.Exists(baseFile))
                {
                    if (wybor == (int)SystemImportDocumentsCCEnum.CSV_Files)
                    {
                        Services.ImporterDocsCcFromCsvFiles importer = new Services.ImporterDocsCcFromCsvFiles(this);
                        importer.GetDocsFromFilesAndInsertToBase(tryb_testowy, lab_info, this);
                    }
                    else if (wybor == (int)SystemImportDocumentsCCEnum.Edi_Files)
                    {
                        Services.ImporterDocsCcFromEdiFiles importer = new Services.ImporterDocsCcFromEdiFiles(this);
                        importer.GetDocsFromFilesAndInsertToBase(tryb_testowy, lab_info, this);
                    }
                }
                else
                {
                    lab_info.Text += GetTimeNow() + "Brak pliku bazy: " + baseFile;
                }
            }

            Cursor.Current = Cursors.Default;
            ButtonsEnabledDisabled(true);
        }

        private void btn_SendProductsToDevice_Click(object sender, EventArgs e)
        {
            SendProductsToDevice();
        }

        private void btn_SendDocumentsCCToDevice_Click(object sender, EventArgs e)
        {
            // The gate checks Models.Config.ParametrSystemMagazynowyDocCCToDevice, which is the
            // saved value and not the combo box. A choice made on screen but not yet saved can
            // therefore still be refused here.
            if (IsEnableSendCCToDevice())
            {
                SendDocumentsCCToDevice();
            }
        }

        private void BT_Save_Click(object sender, EventArgs e)
        {
            SaveConfig();
        }

        private void BT_TestConnectionString_Click(object sender, EventArgs e)
        {

            // The checkbox selects which builder is used: a connection string from four text
            // boxes, or an ODBC template with placeholders filled in.
            if (!CheckBox_Pcm7_Odbc.Checked)
            {
                TestConnectionStringPCM7();
            }
            else
            {
                TestConnectionStringPCM7_Odbc();
            }
        }

        private void BT_TestConnectionStringRMS_Click(object sender, EventArgs e)
        {
            TestConnectionStringRMS();
        }

        #region TestConnection

        /// <summary>
        /// Tests the connection described by the RMS parameters by opening it, running a select on
        /// sys_barcode and reporting the row count. infomsg always holds the step reached, so an
        /// exception message is prefixed with that step. Success or failure is shown in a message
        /// box, and the outcome depends only on errormsg being empty.
        /// </summary>
        private void TestConnectionStringRMS()
        {
            // Processes pending window messages before the blocking database work begins.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            string infomsg = "";
            string errormsg = "";
            try
            {
                infomsg = "Pobieramy parametry dla RMS";
                rms.parametry.parametry objParametry = new rms.parametry.parametry();
                infomsg = "Sprawdzam połączenie z MySQL";

                MySql.Data.MySqlClient.MySqlConnection mConn = null;
                // The connection object is taken from the parameters before polaczLocal runs. The
                // command and the final Close both use this same object.
                mConn = objParametry.objConnectionLocal;

                // An empty connection string is reported as an error without throwing, and no
                // query is tried.
                if (string.IsNullOrEmpty(objParametry.localConnectionString()))
                {
                    errormsg = "Błąd. Nie wykryto definicji połączeń dla RMS w rejestrze.";
                }
                else
                {
                    objParametry.polaczLocal();

                    infomsg = "Sprawdzam zapytanie do MySQL";

                    MySql.Data.MySqlClient.MySqlCommand selectMyCmnd;
                    selectMyCmnd = new MySql.Data.MySqlClient.MySqlCommand("select * from sys_barcode", mConn);

                    System.Data.DataTable mytable = new System.Data.DataTable();
                    MySql.Data.MySqlClient.MySqlDataAdapter myAdapter;
                    myAdapter = new MySql.Data.MySqlClient.MySqlDataAdapter(selectMyCmnd);
                    myAdapter.Fill(mytable);

                    if (mytable != null)
                    {
                        infomsg = "Połączenie OK. Wierszy w tablicy: " + mytable.Rows.Count.ToString() + ".";
                    }

                    mConn.Close();
                }

            }
            catch (Exception ex)
            {
                // For example, a failure inside Fill produces the step text about checking the
                // query, followed by " Błąd: " and the exception message.
                errormsg = infomsg + " Błąd: " + ex.Message;

            }

            GC.Collect();
            Cursor.Current = Cursors.Default;



            // Success is decided only by errormsg being empty; infomsg then carries the row count
            // into the message.
            if (errormsg == "")
            {
                MessageBox.Show(GetTimeNow() + infomsg + "\r\nRMS - Połączenie prawidłowe. Zapisz konfigurację.",
                                               ParametryGlobal.AppName,
                                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(GetTimeNow() + "RMS - Błąd połączenia: " + errormsg,
                                                       ParametryGlobal.AppName,
                                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Builds a SQL Server-style connection string from the four text boxes and hands it to
        /// UnitOfWork.TestConnectionString. An empty returned string is shown as success. The
        /// entered values are tested directly, without saving them first.
        /// </summary>
        private void TestConnectionStringPCM7()
        {
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            UnitOfWork UOW = new UnitOfWork();
            // For example, server "srv", database "db", user "u" and password "p" give
            // "Server=srv;Database=db;User Id=u;Password=p;".
            string connectionString = String.Format("Server={0};Database={1};User Id={2};Password={3};",
                                            TB_Server.Text, TB_Database.Text,
                                            TB_UserId.Text, TB_Password.Text);

            string errormsg = UOW.TestConnectionString(connectionString);

            GC.Collect();
            Cursor.Current = Cursors.Default;

            if (errormsg == "")
            {
                MessageBox.Show(GetTimeNow() + "PCM - Połączenie prawidłowe. Zapisz konfigurację.",
                                               ParametryGlobal.AppName,
                                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(GetTimeNow() + "PCM - Błąd połączenia: " + errormsg,
                                                       ParametryGlobal.AppName,
                                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the ODBC template from TB_ConnectionStringOdbc by replacing the placeholder tokens
        /// with the text-box values, then tests it. Replace changes every occurrence. The
        /// replacements run in order, so a value that contains a later token, such as a server name
        /// containing "vDB", is itself changed by the later step.
        /// </summary>
        private void TestConnectionStringPCM7_Odbc()
        {
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            UnitOfWorkOdbc UOW = new UnitOfWorkOdbc();

            string connectionString = TB_ConnectionStringOdbc.Text;
            // For example, the template "Server=vServer;Port=vPort" with server "h" and port "5"
            // becomes "Server=h;Port=5". A token missing from the template simply leaves that
            // value out.
            connectionString = connectionString.Replace("vServer", TB_ServerOdbc.Text);
            connectionString = connectionString.Replace("vDB", TB_DatabaseOdbc.Text);
            connectionString = connectionString.Replace("vUID", TB_UserIdOdbc.Text);
            connectionString = connectionString.Replace("vPWD", TB_PasswordOdbc.Text);
            connectionString = connectionString.Replace("vPort", TB_PortOdbc.Text);

            string errormsg = UOW.TestConnectionString(connectionString);

            GC.Collect();
            Cursor.Current = Cursors.Default;

            if (errormsg == "")
            {
                MessageBox.Show(GetTimeNow() + "PCM - Połączenie prawidłowe. Zapisz konfigurację.",
                                               ParametryGlobal.AppName,
                                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(GetTimeNow() + "PCM - Błąd połączenia: " + errormsg,
                                                       ParametryGlobal.AppName,
                                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Testowanie parametrów

        private void btn_ProgramHide_Click(object sender, EventArgs e)
        {
            ShowThis(false);
        }

        /// <summary>
        /// Returns true when the saved Click &amp; Collect setting is anything other than None.
        /// Otherwise it shows a message and returns false.
        /// </summary>
        private bool IsEnableSendCCToDevice()
        {
            bool ok = false;

            if (Models.Config.ParametrSystemMagazynowyDocCCToDevice != (int)SystemImportDocumentsCCEnum.None)
            {
                ok = true;
            }
            else
            {
                MessageBox.Show("Nie określono sposobu przygotowania dokumentów Click & Collect",
                    ParametryGlobal.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }

            return ok;
        }

        /// <summary>
        /// The by-delivery download is allowed only for one pairing: the PcM7SQL product system
        /// together with the EDI_ORDER export of files from the device. Every other combination
        /// shows a message and returns false.
        /// </summary>
        private bool IsEnableWgDostawcy()
        {
            bool ok = false;

            if (Models.Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.PcM7SQL &&
                Models.Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
            {
                ok = true;
            }
            else
            {
                MessageBox.Show("Dostępne tylko dla importu EDI i wspołpracy z PcM.",
                    ParametryGlobal.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }

            return ok;
        }

        /// <summary>
        /// Returns false when the saved file-from-device format is CSV, EDI, CegidY2 or Winshop and
        /// that format's name filter lacks the DOK_NAZWA token. Any other format returns true
        /// without a check, and ok itself is never changed.
        /// </summary>
        public bool IsEnablePobranieWieluDokumentow()
        {
            bool ok = true;

            // The test uses a case-sensitive substring match. For example, a filter
            // "{DOK_NAZWA}_{DATA}" passes and "dok_nazwa" fails.
            string JMobileFileSTR = "DOK_NAZWA";
            int wybor = Models.Config.ParametrSystemMagazynowyNoFileFromDevice;

            //EDI1 CSV1 CegidY2 Winshop
            if (wybor == (int)SystemFileFromDeviceEnum.CSV)
            {
                if (!Models.Config.Par_FileFromDeviceCSV1_NameFilter.Contains(JMobileFileSTR))
                {
                    return false;
                }
            }

            if (wybor == (int)SystemFileFromDeviceEnum.EDI)
            {
                if (!Models.Config.Par_FileFromDeviceEDI1_NameFilter.Contains(JMobileFileSTR))
                {
                    return false;
                }
            }

            if (wybor == (int)SystemFileFromDeviceEnum.CegidY2)
            {
                if (!Models.Config.ParCegidY2FromDevice_NameFilter.Contains(JMobileFileSTR))
                {
                    return false;
                }
            }

            if (wybor == (int)SystemFileFromDeviceEnum.Winshop)
            {
                if (!Models.Config.Par_FileFromDeviceWinshop1_NameFilter.Contains(JMobileFileSTR))
                {
                    return false;
                }
            }

            return ok;
        }


        /// <summary>
        /// Makes the ParametrSystemNo checkboxes behave like radio buttons. The clicked box is
        /// checked and every other box in the array is cleared. Clicking a box that is already
        /// checked leaves it checked, so one always stays selected. A sender that is not a CheckBox
        /// makes chbox null, which clears them all.
        /// </summary>
        private void CHBOX_PcM_Click(object sender, EventArgs e)
        {
            CheckBox chbox = sender as CheckBox;
            for (int i = 0; i < ParametrSystemNo.Length; i++)
            {
                if (ParametrSystemNo[i] == chbox)
                {
                    ParametrSystemNo[i].Checked = true;
                }
                else
                {
                    ParametrSystemNo[i].Checked = false;
                }
            }

        }

        /// <summary>
        /// Same radio-style rule as CHBOX_PcM_Click, applied to ParametrSystemNoDocFromDevice.
        /// </summary>
        private void CHBOX_FileFromDevice_Click(object sender, EventArgs e)
        {
            CheckBox chbox = sender as CheckBox;
            for (int i = 0; i < ParametrSystemNoDocFromDevice.Length; i++)
            {
                if (ParametrSystemNoDocFromDevice[i] == chbox)
                {
                    ParametrSystemNoDocFromDevice[i].Checked = true;
                }
                else
                {
                    ParametrSystemNoDocFromDevice[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// The dialog starts at the current path, or at the application directory when the box is
        /// empty. The chosen folder is stored with a trailing backslash, so "D:\Dane" becomes
        /// "D:\Dane\".
        /// </summary>
        private void BT_SelectDirectory_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog folder = new FolderBrowserDialog();

            if (string.IsNullOrEmpty(TB_Path.Text))
                folder.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;
            else
                folder.SelectedPath = TB_Path.Text;

            DialogResult result = folder.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Cancelling the dialog leaves the text box unchanged.
                TB_Path.Text = folder.SelectedPath + @"\";
            }
        }

        /// <summary>
        /// Same folder-picking rule as BT_SelectDirectory_Click, for the photos path.
        /// </summary>
        private void BT_SelectDirectoryPhotos_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();

            if (string.IsNullOrEmpty(TB_Path_Photos.Text))
                folder.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;
            else
                folder.SelectedPath = TB_Path_Photos.Text;

            DialogResult result = folder.ShowDialog();
            if (result == DialogResult.OK)
            {
                TB_Path_Photos.Text = folder.SelectedPath + @"\";
            }
        }

        /// <summary>
        /// Same folder-picking rule, for the path of files sent to the device.
        /// </summary>
        private void BT_SelectDirectoryToDevice_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();

            if (string.IsNullOrEmpty(TB_Path_ToDevice.Text))
                folder.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;
            else
                folder.SelectedPath = TB_Path_ToDevice.Text;

            DialogResult result = folder.ShowDialog();
            if (result == DialogResult.OK)
            {
                TB_Path_ToDevice.Text = folder.SelectedPath + @"\";
            }
        }

        /// <summary>
        /// Toggles a parameter tab. The par_tab_Is_Show entry at the tab's ParEnum_tab index
        /// decides whether TabPageShow hides or shows it; the handlers below repeat this for their
        /// own tabs.
        /// </summary>
        private void BT_ParSQL_Click(object sender, EventArgs e)
        {
            if (par_tab_Is_Show[(int)ParEnum_tab.ParSQL])
            {
                TabPageShow((int)ParEnum_tab.ParSQL, false);
            }
            else
            {
                TabPageShow((int)ParEnum_tab.ParSQL, true);
            }

        }

        private void BT_ParCSV_Click(object sender, EventArgs e)
        {
            if (par_tab_Is_Show[(int)ParEnum_tab.ParCSV])
            {
                TabPageShow((int)ParEnum_tab.ParCSV, false);
            }
            else
            {
                TabPageShow((int)ParEnum_tab.ParCSV, true);
            }
        }

        private void BT_ParDocTypes_Click(object sender, EventArgs e)
        {
            if (par_tab_Is_Show[(int)ParEnum_tab.ParDocTypes])
            {
                TabPageShow((int)ParEnum_tab.ParDocTypes, false);
            }
            else
            {
                TabPageShow((int)ParEnum_tab.ParDocTypes, true);
            }
        }

        private void BT_DocFromDeviceCSV_Click(object sender, EventArgs e)
        {
            if (par_tab_Is_Show[(int)ParEnum_tab.ParDocFromDeviceCSV])
            {
                TabPageShow((int)ParEnum_tab.ParDocFromDeviceCSV, false);
            }
            else
            {
                TabPageShow((int)ParEnum_tab.ParDocFromDeviceCSV, true);
            }
        }

        private void BT_ParCegidY2_Click(object sender, EventArgs e)
        {
            if (par_tab_Is_Show[(int)ParEnum_tab.ParCegidY2])
            {
                TabPageShow((int)ParEnum_tab.ParCegidY2, false);
            }
            else
            {
                TabPageShow((int)ParEnum_tab.ParCegidY2, true);
            }
        }

        private void BT_ParDocForWinshop_Click(object sender, EventArgs e)
        {
            if (par_tab_Is_Show[(int)ParEnum_tab.ParDocForWinshop])
            {
                TabPageShow((int)ParEnum_tab.ParDocForWinshop, false);
            }
            else
            {
                TabPageShow((int)ParEnum_tab.ParDocForWinshop, true);
            }
        }

        /// <summary>
        /// Runs three steps chained by the return value "1": import the CSV into list_dane, clear
        /// the products in SQLite, then export the list to SQLite. errormsg starts as "1", so the
        /// first step always runs, and any other return value stops the chain.
        /// </summary>
        private void btn_ImpTowFromCSV_Click(object sender, EventArgs e)
        {
            lab_info.ForeColor = System.Drawing.Color.Black;
            lab_info.Text = GetTimeNow() + "Rozpoczynam proces...";
            Cursor.Current = Cursors.WaitCursor;
            string errormsg = "1";

            if (errormsg == "1")
            {
                errormsg = MobileImportTowarow_z_CSV(list_dane);
            }
            if (errormsg == "1")
            {
                errormsg = MobileTowaryClearSQLite();
            }

            if (errormsg == "1")
            {
                errormsg = MobileEksportTowarow_z_listyDoSQLite();
            }       
        }

        #endregion

        #region Tablica

        /// <summary>
        /// Merges two XML sources into one "dokument" table and binds it to the grid. result
        /// receives the parameter text and bufor_doctype receives par_add_default_xml. Each default
        /// row is then imported into result. When ImportRow throws for a row, the user chooses
        /// whether to overwrite. A read error is shown, and the grid is still bound to whatever
        /// result holds by then.
        /// </summary>
        private void LoadDocTypeTableFromXML(string par_add_default_xml = "")
        {
            Models.DocType bufor = new Models.DocType();
            DataSet result = bufor.SetDataTable();
            DataSet bufor_doctype = bufor.SetDataTable();
            MemoryStream stream;

            // With neither the parameter text nor default XML given, the grid is bound to the
            // empty table that SetDataTable builds.
            if (!string.IsNullOrEmpty(TB_ParDocTypes_XML.Text) || !string.IsNullOrEmpty(par_add_default_xml))
            {
                try
                {
                    if (!string.IsNullOrEmpty(par_add_default_xml))
                    {
                        stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(par_add_default_xml));
                        stream.Position = 0;
                        bufor_doctype.ReadXml(stream);
                    }

                    if (!string.IsNullOrEmpty(TB_ParDocTypes_XML.Text))
                    {
                        stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(TB_ParDocTypes_XML.Text));
                        stream.Position = 0;
                        result.ReadXml(stream);
                    }

                    // With only the parameter text given, bufor_doctype stays empty and this loop
                    // adds nothing.
                    foreach (DataRow bufor_row in bufor_doctype.Tables["dokument"].Rows)
                    {
                        try
                        {
                            //rzuci wyjątek przy ponownym dodawaniu
                            result.Tables["dokument"].ImportRow(bufor_row);
                        }
                        catch (Exception)
                        {
                            if (MessageBox.Show("Czy nadpisać typ: " + bufor_row["Nazwa"].ToString() + " ?",
                                                    Models.ParametryGlobal.AppName,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                                    == DialogResult.Yes)
                            {
                                // Single quotes are doubled for the Select filter; a name O'Neil
                                // becomes Nazwa = 'O''Neil'. Only the first match is replaced.
                                DataRow[] datarow = result.Tables["dokument"].Select("Nazwa = '" + bufor_row["Nazwa"].ToString().Replace("'", "''") + "'");

                                if (datarow != null && datarow.Length > 0)
                                {
                                    // The old row is removed before the default row is imported,
                                    // so the name appears once afterwards.
                                    result.Tables["dokument"].Rows.Remove(datarow[0]);
                                    result.Tables["dokument"].ImportRow(bufor_row);
                                }

                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Błąd odczytu XML: " + ex.Message);
                }
            }

            DGV_DocTypes.DataSource = result.Tables["dokument"];
        }

        /// <summary>
        /// Copies column captions from a freshly built table into the grid's tooltips by column
        /// position. This assumes the grid's columns are in the same order as the SetDataTable
        /// columns.
        /// </summary>
        private void LoadDocTypeTableFromXML_ShowTips()
        {
            Models.DocType bufor = new Models.DocType();
            DataSet result = bufor.SetDataTable();

            DataTable savetyp = result.Tables["dokument"];

            for (int i = 0; i < DGV_DocTypes.ColumnCount; i++)
            {
                DGV_DocTypes.Columns[i].ToolTipText = savetyp.Columns[i].Caption;
            }
        }

        /// <summary>
        /// Serializes the grid's bound DataTable to XML with a UTF-8 declaration prepended. Returns
        /// an empty string when there are no rows or when writing throws, and reports the outcome
        /// in LB_info_doctype. Callers put the result into TB_ParDocTypes_XML, so an empty table
        /// also clears that parameter text.
        /// </summary>
        private string SetXMLFromTable()
        {
            string xmlData = "";

            DataTable savetyp = (DataTable)DGV_DocTypes.DataSource;

            MemoryStream stream = new MemoryStream();

            try
            {
                savetyp.WriteXml(stream);

                //jeżeli jest co to do parametrów zostanie wpisany XML
                if (savetyp.Rows.Count > 0 && stream.Length > 0)
                {
                    // The stream bytes are decoded as UTF-8 so the declaration in front matches
                    // the stated encoding.
                    xmlData = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + System.Text.Encoding.UTF8.GetString(stream.ToArray());
                    LB_info_doctype.Text = "Utworzono parametr z typami dokumentów. Należy zapisać parametry.";
                }
                else
                {
                    LB_info_doctype.Text = "Brak zdefiniowanych dokumentów.";
                }
            }
            catch
            {
            }

            return xmlData;
        }

        private void LoadDefaultDocType()
        {
            // The built-in default table is merged into whatever XML the parameter box already
            // holds, with a prompt for each name clash.
            LoadDocTypeTableFromXML(Properties.Resources.doc_type_Android_v5_6);

        }

        private void BT_SetTableFromXML_Click(object sender, EventArgs e)
        {
            //wpisujemy nową tablicę do parametrów
            TB_ParDocTypes_XML.Text = SetXMLFromTable();
        }

        private void BT_SetTableFromDefaultXML_Click(object sender, EventArgs e)
        {
            LoadDefaultDocType();
        }

        /// <summary>
        /// Applies rules by column name before a cell edit starts. For Pozwalac it places
        /// combobox_dgv_popup over the cell. For Domyslny and PokazNaLiscie it counts the other
        /// rows that are set, skipping selected rows, and may cancel the edit. Any exception, such
        /// as a cell value that is not the type cast to, ends the handler with the edit allowed.
        /// </summary>
        private void DGV_DocTypes_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string columnPozwalac = "Pozwalac";
            string columnDomyslny = "Domyslny";
            string columnPokazNaLiscie = "PokazNaLiscie";

            try
            {
                if (DGV_DocTypes.Columns[e.ColumnIndex].Name.Contains(columnPozwalac))
                {
                    combobox_dgv_popup.Items.Clear();
                    combobox_dgv_popup.Items.Add("TAK");
                    combobox_dgv_popup.Items.Add("NIE");
                    combobox_dgv_popup.Items.Add("Pytać");

                    // The cell holds an int index into the three options: 0 is TAK, 1 is NIE and 2
                    // is Pytać.
                    combobox_dgv_popup.SelectedIndex = (int)DGV_DocTypes.CurrentCell.Value;
                    combobox_dgv_popup.Location = DGV_DocTypes.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location;
                    combobox_dgv_popup.Size = DGV_DocTypes.CurrentCell.Size;
                    combobox_dgv_popup.Visible = true;
                }
                else
                {
                    this.combobox_dgv_popup.Visible = false;
                }

                if (DGV_DocTypes.Columns[e.ColumnIndex].Name.Contains(columnDomyslny))
                {
                    int checkedRows = 0;
                    foreach (DataGridViewRow row in DGV_DocTypes.Rows)
                    {
                        try
                        {
                            if (!row.Selected)
                            {
                                // A null cell makes ToString throw. The inner catch then skips
                                // that row, so it counts as not set.
                                if (row.Cells[columnDomyslny].Value.ToString() == true.ToString())
                                {
                                    checkedRows++;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Fires when the edit would set this row as default while another row is
                    // already default. The flag alternates: when true the edit is refused with a
                    // message and the flag is cleared, and when false the edit passes and the flag
                    // is set.
                    if (checkedRows > 0 && (bool)DGV_DocTypes.CurrentCell.Value == false)
                    {
                        if (first_confirm_domyslny == true)
                        {
                            MessageBox.Show("Inny typ jest już ustawiony jako domyślny !", 
                                            "TALVAREL-Sewer",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            first_confirm_domyslny = false;
                            e.Cancel = true;
                        }
                        else
                        {
                            first_confirm_domyslny = true;
                        }
                    }
                }

                if (DGV_DocTypes.Columns[e.ColumnIndex].Name.Contains(columnPokazNaLiscie))
                {
                    int checkedRows = 0;
                    foreach (DataGridViewRow row in DGV_DocTypes.Rows)
                    {
                        try
                        {
                            if (!row.Selected)
                            {
                                if (row.Cells[columnPokazNaLiscie].Value.ToString() == true.ToString())
                                {
                                    checkedRows++;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Fires when the edit would clear PokazNaLiscie on the only row that still has
                    // it. The same alternating flag decides between refusing with a message and
                    // letting the edit pass.
                    if (checkedRows == 0 && (bool)DGV_DocTypes.CurrentCell.Value == true)
                    {
                        if (first_confirm_pokazacnaliscie == true)
                        {
                            MessageBox.Show("Jeden typ musi mieć aktywną właściwość 'PokazNaLiscie' !",
                                            "TALVAREL-Sewer",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            first_confirm_pokazacnaliscie = false;
                            e.Cancel = true;
                        }
                        else
                        {
                            first_confirm_pokazacnaliscie = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// After any cell edit, writes the popup's choice back to a Pozwalac cell, hides the popup
        /// and regenerates the parameter XML from the whole table. The XML text box therefore
        /// always follows the grid.
        /// </summary>
        private void DGV_DocTypes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (combobox_dgv_popup.SelectedItem != null && DGV_DocTypes.Columns[e.ColumnIndex].Name.Contains("Pozwalac") && this.combobox_dgv_popup.Visible == true)
            {
                try
                {
                    // Stored as the index text, so choosing "Pytać" writes "2".
                    DGV_DocTypes.CurrentCell.Value = combobox_dgv_popup.SelectedIndex.ToString();
                }
                catch
                {
                }
            }

            combobox_dgv_popup.Visible = false;
            TB_ParDocTypes_XML.Text = SetXMLFromTable();
        }

        private void DGV_DocTypes_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Nieprawidłowe dane: " + e.Exception.Message,
                            "TALVAREL-Sewer",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Guards row deletion. With more than two grid rows, deletion needs an OK confirmation and
        /// at least one unselected row that still has PokazNaLiscie. With none, it is refused with
        /// a message. With exactly two rows it is always refused, because the only button returns
        /// OK. With fewer than two rows nothing is cancelled.
        /// </summary>
        private void DGV_DocTypes_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            int shownTypes = 0;
            foreach (DataGridViewRow row in DGV_DocTypes.Rows)
            {
                try
                {
                    // Rows whose PokazNaLiscie cell is null or not a bool throw on the cast and
                    // are not counted.
                    if (!row.Selected && (bool)row.Cells["PokazNaLiscie"].Value == true)
                    {
                        shownTypes++;
                    }
                }
                catch
                {
                }
            }

            if (DGV_DocTypes.Rows.Count > 2)
            {
                if (shownTypes > 0)
                {
                    e.Cancel = !(MessageBox.Show("Czy chcesz usunąć typ dokumentu: " + e.Row.ToString(),
                                                    Models.ParametryGlobal.AppName,
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Question) == DialogResult.OK);
                }
                else
                {
                    e.Cancel = true;

                    MessageBox.Show("Nie można usunąć jedynego typu z aktywną właściwością 'PokazNaLiscie' !", Models.ParametryGlobal.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else if (DGV_DocTypes.Rows.Count == 2)
            {
                e.Cancel = (MessageBox.Show("Nie można usunąć jedynego dokumentu !",
                                                Models.ParametryGlobal.AppName,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk) == DialogResult.OK);
            }
        }
        #endregion
    }
}

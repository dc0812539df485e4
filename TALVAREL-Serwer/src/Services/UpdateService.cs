/*
 * Runs the backup and update steps of the installed program, each switched on by its own Config
 * flag, and reports through an IResult<bool> whose Item becomes true only when the step runs to
 * its end. Exceptions caught inside a step become a MessageM of type Exception, and configuration
 * problems such as a bad script name become a MessageM of type Message. The database steps use the
 * shared IUnitOfWork and stop unless UnitOfWork.IsConnectDB is already true. The file steps copy
 * directory trees recursively and give each applied update folder a timestamp suffix so that it is
 * not applied twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Models;
using Services;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;

namespace Services
{
    public class UpdateService : IUpdateService
    {
        IUnitOfWork unitOfWork;

        public UpdateService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Builds its own unit of work from Models.Config.ConnectionString.
        /// </summary>
        public UpdateService()
        {
            this.unitOfWork = new UnitOfWork();
        }       
        
        public IResult<bool> BackupDatabase()
        {
            IResult<bool> result = new Models.Result<bool>();
            try
            {
                if (Config.IsBackupDB)
                {

                    // While this flag is false, OpenSqlConnect would open nothing, so the step
                    // ends here with an exception message.
                    if (!UnitOfWork.IsConnectDB)
                        throw new Exception("Brak połączenia z bazą danych");

                    unitOfWork.OpenSqlConnect();
                    SqlCommand sqlCommand = new SqlCommand("BACKUP DATABASE @database TO DISK=@disk", unitOfWork._sqlConnect, unitOfWork.SqlTransaction);
                    sqlCommand.CommandType = CommandType.Text;
                    sqlCommand.Parameters.AddWithValue("@database", Config.Database);
                    // The path is joined by plain concatenation, so BackupDBDirectPath must end in
                    // a separator; for a database named Sales the file becomes that directory plus
                    // Sales_, a stamp down to hundredths of a second, and .bak, resolved on the
                    // SQL Server machine's file system.
                    sqlCommand.Parameters.AddWithValue("@disk", Config.BackupDBDirectPath + Config.Database + "_" + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".bak");
                    sqlCommand.ExecuteNonQuery();

                    result.Item = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex, "UpdateServices.BackupDatabase"), TypeMessageEnum.Exception);
                return result;
            }
            finally
            {
                // Runs even when the flag is off or the step failed; CloseSqlConnect closes only
                // an open connection with no live transaction.
                unitOfWork.CloseSqlConnect();
            }
        }

        public IResult<bool> BackupSoft()
        {
            IResult<bool> result = new Models.Result<bool>();
            try
            {
                if (Config.IsBackupSoft)
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(Config.ProjectDirect);
                    // Without a configured target, the backup goes beside the project folder, so a
                    // folder named Prog gets a sibling named Prog_ plus the stamp; a configured
                    // path is reused as it is, so later backups overwrite the same folder.
                    string backupSoftDirectPath = String.IsNullOrEmpty(Config.BackupSoftDirectPath) ? String.Format("{0}\\{1}_{2}",directoryInfo.Parent.FullName, directoryInfo.Name, DateTime.Now.ToString("yyyyMMddHHmmssff")) : Config.BackupSoftDirectPath;
                    CopyFilesAndDirect(Config.ProjectDirect, backupSoftDirectPath, true);
                    result.Item = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex, "UpdateServices.BackupSoft"), TypeMessageEnum.Exception);
                return result;
            }
        }

        /// <summary>
        /// Copies a tree depth first, creating each destination folder as needed, with the files of
        /// a folder copied before its subfolders.
        /// </summary>
        private void CopyFilesAndDirect(string sourceDirect, string destDirect, bool overwrite)
        {
            if (!Directory.Exists(destDirect))
                Directory.CreateDirectory(destDirect);

            foreach (string sourcePath in Directory.GetFiles(sourceDirect))
            {
                string destPath = Path.Combine(destDirect, Path.GetFileName(sourcePath));
                // The test matches .exe anywhere in the full source path, so App.exe.config also
                // counts; an existing destination copy is moved aside, e.g. App.exe to
                // App.exe_OLD, so that File.Copy writes a new file rather than overwriting that
                // one in place.
                if (overwrite && sourcePath.Contains(".exe"))
                {
                    string nameProgram = Path.GetFileName(sourcePath);
                    string destFilePath = string.Format("{0}\\{1}_OLD", destDirect, nameProgram);
                    // File.Move fails when its target exists, so an _OLD file left by an earlier
                    // run is deleted first.
                    if(File.Exists(destFilePath))
                        File.Delete(destFilePath);
                    if (File.Exists(string.Format("{0}\\{1}", destDirect, nameProgram)))
                        File.Move(string.Format("{0}\\{1}", destDirect, nameProgram), destFilePath);

                }
                // With overwrite false, an existing destination file makes File.Copy throw; every
                // caller here passes true.
                File.Copy(sourcePath, destPath, overwrite);
            }
            
            foreach (string sourcePath in Directory.GetDirectories(sourceDirect))
            {
                string destPath = Path.Combine(destDirect, Path.GetFileName(sourcePath));
                CopyFilesAndDirect(sourcePath, destPath, overwrite);
            }
            
        }

        public IResult<bool> DownloadUpdateFromWebsite()
        {
            IResult<bool> result = new Models.Result<bool>();
            try
            {
                if (Config.IsDownloadUpdateFromWebsite)
                {
                    // A missing URL is reported as a plain Message, and Item stays false.
                    if (String.IsNullOrEmpty(Config.DownloadUpdateFromWebsite))
                    {
                        result.MessageM = new MessageM("Brak ścieżki (Website) do pobrania pliku z aktualizacją", TypeMessageEnum.Message);
                        return result;
                    }
                    using (WebClient myWebClient = new WebClient())
                        myWebClient.DownloadFile(Config.DownloadUpdateFromWebsite, Config.UpdateFileZipPathFull);
                    UnzipUpdate();
                    result.Item = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex), TypeMessageEnum.Exception);
                return result;
            }
        }

        public IResult<bool> DownloadUpdateFromFTP()
        {
            IResult<bool> result = new Models.Result<bool>();
            try
            {
                // This step returns a result whose message carries a NotSupportedException, with
                // Item false.
                throw new NotSupportedException();
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex), TypeMessageEnum.Exception);
                return result;
            }
        }

        public IResult<bool> DownloadUpdateFromDisc()
        {
            IResult<bool> result = new Models.Result<bool>();
            try
            {
                // Same outcome as the FTP variant: the message carries a NotSupportedException and
                // Item stays false.
                throw new NotSupportedException();
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex), TypeMessageEnum.Exception);
                return result;
            }
        }

        public IResult<bool> UpdateDatabase()
        {
            IResult<bool> result = new Models.Result<bool>();
            // Declared outside the try so the catch can append the path of the failing script; it
            // stays empty if the failure comes before any script runs.
            string filePath = string.Empty;
            try
            {
                if (Config.IsUpdateDB)
                {
                    // With no update folder there is nothing to apply: Item stays false and no
                    // message is set.
                    if (!Directory.Exists(Config.DirectWithFilesDBToUpdate))
                        return result;

                    if (!UnitOfWork.IsConnectDB)
                        throw new Exception("Brak połączenia z bazą danych");

                    unitOfWork.OpenSqlConnect();
                    // All scripts share one transaction, so a failing script undoes the ones that
                    // ran before it.
                    unitOfWork.BeginTransaction();

                    // Only .sql files directly in the folder are read, and subfolders are ignored.
                    string[] filesSQL = Directory.GetFiles(Config.DirectWithFilesDBToUpdate, "*.sql", SearchOption.TopDirectoryOnly);
                    Dictionary<int, string> filesSort = new Dictionary<int, string>();

                    foreach (var sqlFile in filesSQL)
                    {
                        // Names take the form number#name, so 2#AddColumn.sql gives key 2; every
                        // name is checked before any script runs, so one bad or duplicate number
                        // stops the update with nothing executed.
                        string[] nameParts = Path.GetFileName(sqlFile).Split('#');

                        if (nameParts.Length < 2 || HelperMethodsService.TryParseInt(nameParts[0]) == false)
                        {
                            result.MessageM = new MessageM(String.Format("Zła nazwa pliku \"{0}\" dla aktualizacji bazy danych.\r\nWymagana nazwa pliku NUMER_PLIKU#NAZWA_PLIKU np. 1#NazwaPliku.sql", sqlFile), TypeMessageEnum.Message);
                            return result;
                        }
                        var key = HelperMethodsService.ParseInt(nameParts[0]);
                        // On a dictionary, SingleOrDefault yields a pair with a null Value when
                        // the key is new, so a non-empty Value means the number is taken, as with
                        // 1#A.sql followed by 1#B.sql.
                        string nazwaPliku = filesSort.SingleOrDefault(n => n.Key == key).Value;                                           

                        if (!String.IsNullOrEmpty(nazwaPliku))
                        {
                            result.MessageM = new MessageM(String.Format("Numer \"{0}\" z nazwy pliku \"{1}\" został już użyty w pliku \"{2}\"", key, sqlFile, nazwaPliku), TypeMessageEnum.Message);
                            return result;
                        }
                        filesSort.Add(HelperMethodsService.ParseInt(nameParts[0]), sqlFile);
                    }

                    // Directory.GetFiles guarantees no order, so scripts run by ascending numeric
                    // key: 10#X.sql runs after 2#Y.sql even though it comes first as text.
                    foreach (var file in filesSort.OrderBy(n => n.Key).Select(n => n.Value))
                    {
                        filePath = file;
                        // Each file is read as Windows-1250 text and sent whole as one batch, so
                        // it cannot contain the GO separator, which only client tools understand;
                        // empty files are skipped.
                        string commandText = File.ReadAllText(filePath, Encoding.GetEncoding("Windows-1250"));
                        if (!String.IsNullOrEmpty(commandText))
                        {
                            SqlCommand sqlCommand = new SqlCommand(commandText, unitOfWork._sqlConnect, unitOfWork.SqlTransaction);
                            sqlCommand.CommandType = CommandType.Text;
                            sqlCommand.ExecuteNonQuery();
                        }
                    }

                    // After the rename, the next call finds no folder and applies nothing; because
                    // the move comes before the commit, a failed move rolls back every script and
                    // leaves the folder for another attempt.
                    DirectoryInfo directoryInfo = new DirectoryInfo(Config.DirectWithFilesDBToUpdate);
                    string newDir = String.Format("{0}\\{1}_{2}",directoryInfo.Parent.FullName, directoryInfo.Name, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    Directory.Move(Config.DirectWithFilesDBToUpdate, newDir);

                    unitOfWork.CommitTransaction();
                    result.Item = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Undoes every script already executed in the transaction.
                unitOfWork.RollbackTransaction();
                result.MessageM = new MessageM(ExceptionService.GetException(ex, "UpdateServices.UpdateDatabase") + "\r\n" + filePath, TypeMessageEnum.Exception);
                return result;
            }
            finally
            {
               unitOfWork.CloseSqlConnect();
            }
        }        

        public IResult<bool> UpdateSoft()
        {
            IResult<bool> result = new Models.Result<bool>();
            try
            {
                if (Config.IsUpdateSoft)
                {
                    // As with the database step, a missing update folder returns Item false with
                    // no message.
                    if (!Directory.Exists(Config.DirectWithFilesSoftToUpdate))
                        return result;

                    // Copies onto the program folder with overwrite on, so executables there are
                    // moved aside to _OLD first; if a copy fails part way, files already copied
                    // stay and the folder is not renamed, so the next call copies everything
                    // again.
                    CopyFilesAndDirect(Config.DirectWithFilesSoftToUpdate, Config.ProjectDirect, true);
                    DirectoryInfo directoryInfo = new DirectoryInfo(Config.DirectWithFilesSoftToUpdate);
                    string newDir = String.Format("{0}\\{1}_{2}", directoryInfo.Parent.FullName, directoryInfo.Name, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    // The rename, stamped to the millisecond, happens only after a full copy, so
                    // the same files are not applied again.
                    Directory.Move(Config.DirectWithFilesSoftToUpdate, newDir); 
                    result.Item = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex, "UpdateServices.UpdateSoft"), TypeMessageEnum.Exception);
                return result;
            }
        }

        private void UnzipUpdate()
        {
        }          
    }
}

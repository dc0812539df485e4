/*
 * Lists files in a folder that match a dialog-style filter of the form description|patterns, using
 * only the second '|'-separated part. GetLastFile returns the most recently written match, and
 * GetFiles returns all matches without duplicates. Both log caught exceptions and empty results
 * through HelperMethodsService.SaveLog instead of throwing.
 */
namespace Services
{
    using Models;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    public class ImportFilesService
    {
        /// <summary>
        /// Returns an empty string when the folder is missing, the filter has no '|' or nothing
        /// matches. The newest LastWriteTime wins, and on a tie the file enumerated first is kept
        /// because an equal time is skipped. The pattern part goes to GetFiles whole, without
        /// splitting on ';'.
        /// </summary>
        public string GetLastFile(string path, string filters)
        {
            string pathOut = string.Empty;

            try
            {
                if (System.IO.Directory.Exists(path))
                {
                    DirectoryInfo di = new DirectoryInfo(path);
                    string[] filterParts = filters.Split(new string[] { "|" }, StringSplitOptions.None);
                    if (filterParts != null && filterParts.Length > 1)
                    {
                        FileInfo[] fis = di.GetFiles(filterParts[1]);

                        if (fis != null || fis.Length > 0)
                        {
                            DateTime? lastPathDateTime = null;
                            foreach (FileInfo f in fis)
                            {
                                DateTime dt = f.LastWriteTime;

                                if (lastPathDateTime != null && dt <= lastPathDateTime)
                                {
                                    continue;
                                }

                                lastPathDateTime = dt;
                                pathOut = f.FullName;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs log = new Logs();
                log.LOG_Description = string.Format("Błąd GetLastFile: ( Path = {0}, Filter = {1}, Error = {2} )", path, filters, ex.Message);
                HelperMethodsService.SaveLog(log);
            }

            // This not-found entry is also written after a caught exception, so one failure
            // produces two log entries.
            if (string.IsNullOrEmpty(pathOut))
            {
                Logs log = new Logs();
                log.LOG_Description = string.Format("Nie można wskazać pliku GetLastFile: ( Path = {0}, Filter = {1} )", path, filters);
                HelperMethodsService.SaveLog(log);
            }

            return pathOut;
        }

        /// <summary>
        /// Returns an empty list, not null, when nothing matches or when an exception is caught,
        /// since the combined array is built before any path is added.
        /// </summary>
        public List<string> GetFiles(string path, string filters)
        {
            List<string> pathOut = new List<string>();

            try
            {
                if (System.IO.Directory.Exists(path))
                {
                    DirectoryInfo di = new DirectoryInfo(path);
                    string[] filterParts = filters.Split(new string[] { "|" }, StringSplitOptions.None);
                    if (filterParts != null && filterParts.Length > 1)
                    {
                        // A filter may list several patterns separated by ';', as in a file dialog.
                        FileInfo[] fis = filterParts[1].Split(';').SelectMany(pattern => di.GetFiles(pattern)).ToArray();

                        if (fis != null || fis.Length > 0)
                        {
                            foreach (FileInfo f in fis)
                            {
                                // A file matching several patterns, such as a.txt under
                                // "*.txt;a*", is listed once; the check compares full paths as
                                // case-sensitive strings.
                                if (!pathOut.Contains(f.FullName)) pathOut.Add(f.FullName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs log = new Logs();
                log.LOG_Description = string.Format("Błąd GetFiles: ( Path = {0}, Filter = {1}, Error = {2} )", path, filters, ex.Message);
                HelperMethodsService.SaveLog(log);
            }

            if (pathOut?.Count == 0)
            {
                Logs log = new Logs();
                log.LOG_Description = string.Format("Nie można wskazać pliku GetLastFile: ( Path = {0}, Filter = {1} )", path, filters);
                HelperMethodsService.SaveLog(log);
            }

            return pathOut;
        }
    }
}

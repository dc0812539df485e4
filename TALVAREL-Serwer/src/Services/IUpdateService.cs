using Models;

namespace Services
{
    /// <summary>
    /// Serwis do obsługi metod do aktualizacji systemu.
    /// </summary>
    public interface IUpdateService
    {
        /// <summary>
        /// Wykonuje kopie zapasową bazy danych.
        /// </summary>
        IResult<bool> BackupDatabase();

        /// <summary>
        /// Wykonuje kopie zapasową programu.
        /// </summary>
        IResult<bool> BackupSoft();

        /// <summary>
        /// Pobiera aktualizacje ze strony internetowej.
        /// </summary>
        IResult<bool> DownloadUpdateFromWebsite();

        /// <summary>
        /// Pobiera aktualizacje z serwera z ftp.
        /// </summary>
        IResult<bool> DownloadUpdateFromFTP();

        /// <summary>
        /// Pobiera aktualizacje z dysku.
        /// </summary>
        IResult<bool> DownloadUpdateFromDisc();

        /// <summary>
        /// Uaktualnia bazę danych SQL.
        /// </summary>
        IResult<bool> UpdateDatabase();

        /// <summary>
        /// Uaktualnia program.
        /// </summary>
        IResult<bool> UpdateSoft();
    }
}

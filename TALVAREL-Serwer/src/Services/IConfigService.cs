using Models;

namespace Services
{
    /// <summary>
    /// Serwis do obsługi danych w konfiguracji programu.
    /// </summary>
    public interface IConfigService
    {
        /// <summary>
        /// Ustawia konfiguracje programu.
        /// </summary>
        /// <param name="args"></param>
        IResult<bool> SetConfig(string[] args = null);

        /// <summary>
        /// Pobiera dane konfiguracyjne i zapisuje do obiektu.
        /// </summary>
        /// <param name="configfilename">Ustawienia konfiguracyjne.</param>
        IResult<bool> LoadConfig(string configfilename = null);

        /// <summary>
        /// Aktualizuje dane konfiguracyjne i zapisuje pod lokalizacją z której zostaną pobrane..
        /// </summary>
        /// <param name="configfilename">Ustawienia konfiguracyjne.</param>
        IResult<bool> UpdateConfig(string configfilename = null);

        /// <summary>
        /// Sprawdza dostęp do bazy danych.
        /// </summary>
        /// <param name="connectNumber">Ilość prób połączenia.</param>
        /// <param name="timeDelay">Opóźnienie w milisekundach pomiędzy próbami.</param>
        IResult<bool> IsConnectDB(int connectNumber = 10, int timeDelay = 6000);
    }
}

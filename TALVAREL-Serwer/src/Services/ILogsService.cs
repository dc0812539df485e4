using Models;

namespace Services
{
    /// <summary>
    /// Definicja serwisu dla Logów.
    /// </summary>
    public interface ILogsService
    {
        /// <summary>
        /// Zapisuje logi operacji do pliku.
        /// </summary>
        /// <param name="log">Obiekt Logów.</param>
        IResult<Logs> SaveLogsToFile(Logs log);
    }
}

using Models;
using System;
using System.IO;

namespace Services
{
    /// <summary>
    /// Klasa komunikacji z serwerami bazy danych Logów
    /// </summary>
    public class LogsService : ILogsService
    {
        /// <summary>
        /// Interfejs operacji SQL
        /// </summary>
        private IUnitOfWork unitOfWork;

        /// <summary>
        /// Inicjalizuje nową klasę komunikacji z serwerami bazy danych Logów
        /// </summary>
        /// <param name="unitOfWork">Interfejs operacji SQL</param>
        public LogsService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Inicjalizuje domyślną instancję klasy <see cref="LogsService"/>.
        /// Otwierane połączenie z bazą według zmianych w konfiguracji ustawień połączenia.
        /// </summary>
        public LogsService()
        {
            this.unitOfWork = new UnitOfWork();
        }

        /// <summary>
        /// Zapisuje Logi w lokalizacji programu
        /// </summary>
        /// <param name="log">Model Logów</param>
        /// <returns>Zwraca informację o statusie dodania Logów i innych informacji</returns>
        public IResult<Logs> SaveLogsToFile(Logs log)
        {
            IResult<Logs> result = new Result<Logs>();
            try
            {
                var dir = Path.GetDirectoryName(Config.LogFilePathFull);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                var logfileinfo = new FileInfo(Config.LogFilePathFull);

                if ((Config.IsCreateNewLogFile))
                {
                    if ((logfileinfo.Exists))
                    {
                        if ((logfileinfo.Length > 2097152))
                        {
                            //RENAME
                            string logfilenewname = Config.LogFilePathFull.Replace(".txt", "-OLD_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
                            File.Move(Config.LogFilePathFull, logfilenewname);
                        }
                    }
                }

                if (log != null && log.LOG_LogType <= Config.LogLevel)
                {
                    string lognew = $@"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")} -> {log.LOG_Description} #" + Environment.NewLine;

                    File.AppendAllText(Config.LogFilePathFull, lognew);
                }

                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ex.Message, TypeMessageEnum.Exception);
                return result;
            }
        }


    }



}

/*
 * Turns an exception into a display string made of the title, its message and the result of
 * GetError, and writes a log entry through LogsService before returning that string.
 */
namespace Services
{
    using Models;
    using System;
    public class ExceptionService
    {
        public static string GetException(Exception ex, string title = null, LogTypeEnum logTypeEnum = LogTypeEnum.Exception,string user = null)
        {
            string exception = ex.Message;
            exception = string.Format("{0} \n{1} \n{2}", title, exception, GetError(ex));

            //tu zawsze będzie logowanie wiadomość do pliku błędów    
            LogsService ls = new LogsService();
            ls.SaveLogsToFile(new Logs
            {
                LOG_Title = title,
                LOG_Description = exception,
                LOG_StackTrace = ex.StackTrace,
                LOG_LogType = (int)logTypeEnum,
                LOG_User = user,
            });

            return exception;
        }

        /// <summary>
        /// The recursion returns the innermost message plus one \n per nesting level: an exception
        /// wrapping A, which wraps B, gives B.Message + "\n\n".
        /// </summary>
        private static string GetError(Exception ex)
        {
            string s = string.Empty;
            if (ex.InnerException != null)
            {
                s = GetError(ex.InnerException) + "\n";
            }
            else
            {
                s = ex.Message;
            }
            return s;
        }
    }
}

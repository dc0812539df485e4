/*
 * Holds one log record as settable properties, with no behaviour of its own.
 */
namespace Models
{
    public class Logs
    {
        public int LOG_Id { get; set; }
        public string LOG_Title { get; set; }
        public string LOG_Description { get; set; }
        public string LOG_StackTrace { get; set; }
        public string User { get; set; }
        public int LOG_LogType { get; set; }
        public string LOG_User { get; set; }
    }
}

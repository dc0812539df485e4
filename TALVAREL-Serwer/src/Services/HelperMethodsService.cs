/*
 * Static helpers for joining messages, checking and parsing text input, rounding DateTime values
 * to an interval, logging and replacing invalid file-name characters.
 */
namespace Services
{
    using System;
    using System.IO;

    using Models;


    public class HelperMethodsService
    {
        /// <summary>
        /// A non-empty message is appended after CRLF: ("a","b") gives "a\r\nb" and (null,"b")
        /// gives "\r\nb". With an empty message messageAll is returned as is, except that an empty
        /// messageAll is replaced by the message itself, so ("", null) gives null.
        /// </summary>
        public static string GetMessage(string messageAll, string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                messageAll = messageAll + "\r\n" + message;
            }
            else if (string.IsNullOrEmpty(messageAll))
            {
                messageAll = message;
            }
            return messageAll;
        }

        /// <summary>
        /// Dots become commas before parsing with the current culture, so "1.5" passes where the
        /// comma is the decimal separator; only the bool is returned. ParseDecimal applies the same
        /// rewrite but throws on bad or null input.
        /// </summary>
        public static bool TryParseDecimal(string value)
        {
            decimal resultOut = 0;
            if (!string.IsNullOrEmpty(value) && decimal.TryParse(value.Trim().Replace('.', ','), out resultOut))
            {
                return true;
            }

            return false;
        }

        public static bool TryParseInt(string value)
        {
            Int32 resultOut = 0;
            if (!string.IsNullOrEmpty(value) && Int32.TryParse(value.Trim(), out resultOut))
            {
                return true;
            }

            return false;
        }

        public static decimal ParseDecimal(string value)
        {
            return Convert.ToDecimal(value.Trim().Replace('.', ','));
        }

        public static int ParseInt(string value)
        {
            return Convert.ToInt32(value);
        }

        public static bool TryParseDateTime(string value)
        {
            DateTime resultOut = DateTime.Now;
            if (!string.IsNullOrEmpty(value) && DateTime.TryParse(value.Trim(), out resultOut))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rounds to the nearest multiple of d, with halves rounding up: with 15 minutes, 10:07
        /// gives 10:00 and 10:08 (8/15 ≥ 0.5) gives 10:15. The result has DateTimeKind.Unspecified,
        /// while RoundUp and RoundDown keep dt.Kind. A zero d throws DivideByZeroException.
        /// </summary>
        public static DateTime RoundToNearestInterval(DateTime dt, TimeSpan d)
        {
            int i = 0;
            if (((double)(dt.Ticks % d.Ticks) / d.Ticks) >= .5)
            {
                i = 1;
            }

            return new DateTime((dt.Ticks / d.Ticks + i) * d.Ticks);
        }

        public static DateTime RoundUp(DateTime dt, TimeSpan d)
        {
            // The outer % keeps an already aligned time unchanged; otherwise 10:01 with 15 minutes
            // adds 14 minutes to give 10:15.
            long modTicks = (d.Ticks - dt.Ticks % d.Ticks) % d.Ticks;
            return new DateTime(dt.Ticks + modTicks, dt.Kind);
        }

        public static DateTime RoundDown(DateTime dt, TimeSpan d)
        {
            long modTicks = dt.Ticks % d.Ticks;
            return new DateTime(dt.Ticks - modTicks, dt.Kind);
        }

        public static int GetIsDateTime_DB(bool isDateTime)
        {
            return isDateTime == true? 1 : 0;
        }

        public static void SaveLog(Logs log)
        {
            LogsService logsService = new LogsService();
            logsService.SaveLogsToFile(log);
        }

        public static string FileNameRemoveInvalidChars(string filename)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                filename = filename.Replace(c.ToString(), "_");
            }

            return filename;
        }

    }
}

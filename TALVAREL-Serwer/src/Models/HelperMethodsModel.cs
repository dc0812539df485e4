/*
 * Converts values read from a database into CLR values, turning null or DBNull into a fallback
 * (current time, 0, empty string or false) and otherwise using Convert or ToString; GetBit_DB goes
 * the other way, mapping a bool to 1 or 0.
 */
using System;
using System.Data.SqlClient;

namespace Models
{
    public class HelperMethodsModel
    {
        public static DateTime GetDateTime_DB(object value)
        {
            // Because the fallback is DateTime.Now, it differs on every call.
            if (value == null || value == DBNull.Value)
                return DateTime.Now;

            return Convert.ToDateTime(value);
        }

        public static int GetInt_DB(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;

            // Convert throws for text that is not a number, such as "abc", and for values outside
            // the Int32 range.
            return Convert.ToInt32(value);
        }

        public static Int64 GetLong_DB(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;

            return Convert.ToInt64(value);
        }

        public static string GetString_DB(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;

            return value.ToString();
        }

        public static decimal GetDecimal_DB(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;

            return Convert.ToDecimal(value);
        }

        public static bool GetBool_DB(object value)
        {
            if (value == null || value == DBNull.Value)
                return false;

            // Only the string "1" gives true; a boxed int 1 or a bool true fails Equals against a
            // string and returns false.
            if (value.Equals("1"))
                return true;

            return false;

        }

        public static short GetBit_DB(bool value)
        {
            if (value)
                return 1;
            else
                return 0;
        }

        public static string GetMessageFromDB(SqlParameter tKey_SQL, SqlParameter tParam_SQL, SqlParameter text_SQL)
        {
            string text = "";
            // A null tKey_SQL itself throws NullReferenceException on the Value access.
            if (tKey_SQL.Value != null && tKey_SQL.Value != DBNull.Value)
            {
                text = tKey_SQL.Value.ToString();
            }
            else
            {
                text = "Error procedure SaveSaleHead";
            }
            return text;
        }

    }
}

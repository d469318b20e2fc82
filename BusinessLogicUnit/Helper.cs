/*
 * Static helpers that build SQL literal text and convert values: quoting strings, detecting SQL
 * keywords, writing dates as quoted year-month-day literals, parsing date strings and turning a
 * bool into one byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace BusinessLogicUnit
{
    public static class Helper
    {

        /// <summary>
        /// The keywords ContainsSQLStatements looks for; adding one here widens that check.
        /// </summary>
        private static List<string> SQL_COMMANDS =
        new List<string> { "SELECT", "FROM", "WHERE" };

        public static string GetDatabaseStringValue(string value)
        {
            // An empty string returns empty, with no quotes. A null value passes this test and
            // becomes the empty literal ''. For example, O'Brien becomes 'O''Brien'.
            if (value != string.Empty)
            {
                return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
            }

            return string.Empty;
        }

        public static bool ContainsSQLStatements(string value)
        {
            // Only whole words count, so "somewhere" is not a match. A null value throws here.
            string originValue = value.ToLowerInvariant();
            value = originValue;

            foreach (string command in SQL_COMMANDS)
            {
                value = Regex.Replace(value, "\\b" + command.ToLowerInvariant() + "\\b", "");
            }

            if (value != originValue)
            {
                return true;
            }

            return false;
        }

        public static string ConvertDateToSQLServerFormat(DateTime date_Time)
        {
            // Month and day are padded to two digits but the year is not, so years below 1000 give
            // fewer than eight digits.
            StringBuilder sb = new StringBuilder("'" + date_Time.Year.ToString());
            sb.Append(date_Time.Month.ToString("00"));
            sb.Append(date_Time.Day.ToString("00") + "'");

            return sb.ToString();
        }

        public static DateTime ConvertStringToDateTime(string date_Time_String)
        {
            // An empty string gives the current local time. A null value reaches DateTime.Parse,
            // which throws, and parsing follows the current culture.
            if (date_Time_String == string.Empty)
            {
                return DateTime.Now;
            }

            return DateTime.Parse(date_Time_String);
        }

        public static byte[] ConvertBoolTo(bool boolean)
        {
            byte[] buffer = new byte[1];
            // Convert.ToByte maps true to 1 and false to 0.
            buffer[0] = Convert.ToByte(boolean);

            return buffer;
        }



    }
}

/*
 * Process-wide static state and conversions: two PostgreSQL connections, the language flag and a
 * day-first date culture. CreateConnection and CreatePublic fill these and must run before code
 * that queries cn or syscn or reads M_LAN. The Get_ helpers turn null, DBNull and unreadable input
 * into "", 0 or DateTime.MinValue.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Windows.Forms;
using Npgsql;

namespace FA.Global
{
    public class Public
    {
        public static NpgsqlConnection cn;
        public static NpgsqlConnection syscn;
        public static CultureInfo ci;
        public static string SysID = "";
        /// <summary>
        /// Only "E" selects the English texts; any other value keeps the other texts.
        /// </summary>
        public static string M_LAN = "V";
        public static string Rpts_Path = "";

        public static void CreateConnection()
        {
            cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["cn"].ConnectionString);
            cn.Open();
            syscn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["syscn"].ConnectionString);
            syscn.Open();
        }

        public static void CreatePublic()
        {
            // A missing setting comes back as "", which counts as not English.
            M_LAN = Setting("M_LAN");
            Rpts_Path = Setting("Rpts_Path");
            // Cloned because the invariant culture is read-only; Get_DateTime uses it to read the
            // day before the month.
            ci = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            ci.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
        }

        public static string Setting(string key)
        {
            return Get_String(ConfigurationManager.AppSettings[key]);
        }

        public static void CloseConnection()
        {
            if (cn != null) cn.Close();
            if (syscn != null) syscn.Close();
        }

        public static void PrintError(Exception ex)
        {
            Console.Error.WriteLine(ex);
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static string Get_String(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static decimal Get_Decimal(object value)
        {
            try
            {
                // Uses the invariant culture, so a dot is the decimal separator; anything Convert
                // cannot read gives 0.
                return Get_String(value) == "" ? 0 : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        public static int Get_Int(object value)
        {
            // The cast truncates toward zero (3.9 gives 3, -3.9 gives -3). Outside int range it
            // throws OverflowException, since the cast is outside Get_Decimal's try.
            return (int)Get_Decimal(value);
        }

        public static DateTime GetEmptyDate()
        {
            return DateTime.MinValue;
        }

        public static DateTime Get_DateTime(object value)
        {
            if (value is DateTime) return (DateTime)value;
            try
            {
                // Uses ci once CreatePublic has run, otherwise the invariant culture.
                return Get_String(value) == "" ? GetEmptyDate() : Convert.ToDateTime(value, ci ?? CultureInfo.InvariantCulture);
            }
            catch
            {
                return GetEmptyDate();
            }
        }

        public static string Convert_to_en_US(object value)
        {
            DateTime date = Get_DateTime(value);
            // MinValue stands for no date, so a real MinValue also gives "".
            return date == GetEmptyDate() ? "" : date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}

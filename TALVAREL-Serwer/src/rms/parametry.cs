using Microsoft.Win32;
using MySql.Data.MySqlClient;

namespace rms.parametry
{
    /// <summary>
    /// Ustawienia połączenia z bazą RMS (MySQL) w rejestrze: HKEY_CURRENT_USER\Software\RMS\Polaczenie,
    /// wartości Serwer, Port, Baza, Uzytkownik, Haslo.
    /// </summary>
    public class registry
    {
        public const string KeyName = @"Software\RMS\Polaczenie";

        public string Read(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                return key?.GetValue(name)?.ToString() ?? "";
            }
        }
    }

    /// <summary>
    /// Połączenie z bazą RMS zbudowane z ustawień w rejestrze.
    /// </summary>
    public class parametry
    {
        public MySqlConnection objConnectionLocal = new MySqlConnection();

        /// <summary>
        /// Connection string MySQL z rejestru; "" gdy brak ustawień.
        /// </summary>
        public string localConnectionString()
        {
            var rg = new registry();
            if (rg.Read("Serwer") == "") return "";
            var builder = new MySqlConnectionStringBuilder
            {
                Server = rg.Read("Serwer"),
                Database = rg.Read("Baza"),
                UserID = rg.Read("Uzytkownik"),
                Password = rg.Read("Haslo"),
            };
            if (rg.Read("Port") != "") builder.Port = uint.Parse(rg.Read("Port"));
            return builder.ConnectionString;
        }

        public void polaczLocal()
        {
            objConnectionLocal.ConnectionString = localConnectionString();
            objConnectionLocal.Open();
        }
    }
}

using System;
using System.Configuration;
using System.Data.SqlClient;

namespace RozszerzenieGT
{
    static class Program
    {
        //! Otwiera połączenie z bazą danych programu i pokazuje definicje parametrów użytkownika podanego w pierwszym argumencie.
        [STAThread]
        static void Main(string[] args)
        {
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["RozszerzenieGT"].ConnectionString))
            {
                connection.Open();
                using (formDefinicjeParametrow form = new formDefinicjeParametrow())
                {
                    form.Connection = connection;
                    form.IdUzytkownik = Int32.Parse(args[0]);
                    form.ShowDialog();
                }
            }
        }
    }
}

/*
 * Shared setup for the database tests. The static constructor writes the connection string to the
 * registry and creates the ID sequence. DatabaseTest's constructor calls Init, which makes sure
 * that setup has run before a test first uses the database.
 */
using System;
using FinancialLibrary.General;
using Microsoft.Win32;
using MySqlConnector;

namespace FinancialLibrary.Tests
{
    // Points the library's registry settings at the local MariaDB that db/server.sh started,
    // and lets a test put in rows that no library method writes.
    public static class Database
    {
        public static readonly string ConnectionString = "Server=127.0.0.1;Port=" +
            (Environment.GetEnvironmentVariable("FINANCIAL_DB_PORT") ?? "3307") +
            ";User ID=financial;Password=financial;Database=FINANCIAL";

        static Database()
        {
            SetConnectionString(ConnectionString);
            // IF NOT EXISTS lets a second run reuse the sequence already there; NextId draws from
            // it, so it has to exist before any test asks for an id.
            Exec("CREATE SEQUENCE IF NOT EXISTS TEST_IDS_SEQ START WITH 100000");
        }

        /// <summary>
        /// The empty body is enough: calling any static member runs the static constructor, and the
        /// language runs that constructor only once per process.
        /// </summary>
        public static void Init() { }

        public static void SetConnectionString(string connectionString)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\FASettings\FADBConnection"))
                key.SetValue("ConnectionString", connectionString);
        }

        public static void SetConfig(string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Fensanor\Config"))
                key.SetValue(name, Cipher.encryptString(value));
        }

        public static object Exec(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                // Values are bound by position as @0, @1, …, so the SQL text can use one value
                // more than once, as the chart insert does with @0.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@" + i, values[i]);
                // ExecuteScalar returns the first column of the first row, or null when no row
                // comes back; the archive test's Assert.Null relies on that.
                return command.ExecuteScalar();
            }
        }

        // a number no other row of this run has taken
        public static int NextId()
        {
            return Convert.ToInt32(Exec("SELECT NEXTVAL(TEST_IDS_SEQ)"));
        }
    }

    public abstract class DatabaseTest
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each test, while the
        /// static setup still runs only once.
        /// </summary>
        protected DatabaseTest() { Database.Init(); }
    }
}

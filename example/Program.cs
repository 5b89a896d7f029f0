/*
 * Writes a connection string for a server on this machine into a registry value before any library
 * call, then stores a country, lists it once per language, and stores an archive entry whose
 * entity id is that country's id.
 */
using System;
using System.Data;
using FinancialLibrary.Administration;
using FinancialLibrary.HealthCare;
using Microsoft.Win32;

// Stores the connection setting as an installer would, then uses the library against the local MariaDB.
class Program
{
    static void Main()
    {
        // With FINANCIAL_DB_PORT unset, the port is 3307.
        string port = Environment.GetEnvironmentVariable("FINANCIAL_DB_PORT") ?? "3307";
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\FASettings\FADBConnection"))
            key.SetValue("ConnectionString", "Server=127.0.0.1;Port=" + port + ";User ID=financial;Password=financial;Database=FINANCIAL");

        Country country = new Country { CountrySymbol = "JO", CountryISINCode = "400", EnCountryDesc = "Jordan", ArCountryDesc = "الأردن", UserGroup = "ADMIN", UserName = "example", TermId = "T1" };
        int countryId = country.InsertCountry();
        Console.WriteLine("country stored with id " + countryId);

        // The filter begins with AND and is set once, so both language passes list only the new
        // country.
        country.WhereStatment = " AND COUNTRY_ID = " + countryId;
        foreach (char language in new[] { 'E', 'A' })
        {
            country.Language = language;
            foreach (DataRow row in country.GetCountry(1).Rows)
                Console.WriteLine("  " + language + ": " + row["SYMBOL"] + " " + row["DESCRIPTION"]);
        }

        Archive archive = new Archive { ArchiveEntityId = countryId, ArchiveType = "COUNTRY", ArchiveFileName = "jordan.pdf", UserGroup = "ADMIN", UserName = "example", TermId = "T1" };
        Console.WriteLine("archived file stored with id " + archive.InsertArchive());
    }
}

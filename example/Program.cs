using System;
using System.Data;
using FinancialLibrary.Common;
using FinancialLibrary.HealthCare;
using Microsoft.Win32;

// Stores the connection setting as an installer would, then uses the library against the local MariaDB.
class Program
{
    static void Main()
    {
        string port = Environment.GetEnvironmentVariable("FINANCIAL_DB_PORT") ?? "3307";
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\FASettings\FADBConnection"))
            key.SetValue("ConnectionString", "Server=127.0.0.1;Port=" + port + ";User ID=financial;Password=financial;Database=FINANCIAL");

        Archive archive = new Archive { ArchiveEntityId = 1, ArchiveType = "POLICY", ArchiveFileName = "policy-1.pdf", UserGroup = "ADMIN", UserName = "example", TermId = "T1" };
        int id = archive.InsertArchive();
        Console.WriteLine("archived file stored with id " + id);

        ContactDetails contacts = new ContactDetails { EntityId = id, EntityType = "ARCHIVE", Language = 'E' };
        Console.WriteLine("contact rows for it: " + contacts.GetContactDetails(1).Rows.Count);

        archive.ArchiveFileName = "policy-1-signed.pdf";
        archive.UpdateArchive(1);
        Console.WriteLine("renamed to " + archive.ArchiveFileName);
    }
}

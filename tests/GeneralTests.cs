/*
 * Checks general library services against the test database and the registry: cipher round trips,
 * encrypted config values, error-log files, and lookups of parameters, contacts, forms, users with
 * privileges, messages, archive rows and versions. Most lookup tests make their keys with
 * Database.NextId and add a near-miss decoy row. They then use Single to require that only their
 * own row passes the library's filter.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using FinancialLibrary.Common;
using FinancialLibrary.General;
using FinancialLibrary.HealthCare;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class GeneralTests : DatabaseTest
    {
        [Fact]
        public void CipherEncodingsRoundTrip()
        {
            Assert.Equal("Server=127.0.0.1;Port=3307", Cipher.decryptString(Cipher.encryptString("Server=127.0.0.1;Port=3307")));
            // A fixed ciphertext pins decryptString to a known result, which round trips alone
            // would not catch if both directions changed together.
            Assert.Equal("ab", Cipher.decryptString("76C23DC43B"));
            // A long string and an Arabic path check that length and non-ASCII characters survive
            // the encoding.
            string longText = "Server=127.0.0.1;Port=3307;User ID=financial;Password=financial;Database=FINANCIAL;Connection Timeout=30;Pooling=true;SslMode=None";
            Assert.Equal(longText, Cipher.decryptString(Cipher.encryptString(longText)));
            Assert.Equal(@"D:\سجلات", Cipher.decryptString(Cipher.encryptString(@"D:\سجلات")));
            // CipherEncrypt/CipherDecrypt is a separate pair: the output must differ from the
            // input and still decode back to it.
            Assert.NotEqual("secret", Cipher.CipherEncrypt("secret"));
            Assert.Equal("secret", Cipher.CipherDecrypt(Cipher.CipherEncrypt("secret")));
        }

        [Fact]
        public void RegistryValueIsReadDecoded()
        {
            // SetConfig stores the value encrypted, so getting the plain text back proves
            // GetRegisteryValue decodes what it reads.
            Database.SetConfig("TestValue", "plain text");
            Assert.Equal("plain text", GeneralFunctions.GetRegisteryValue("TestValue", "Config"));
        }

        [Fact]
        public void ErrorLogIsWrittenToTheConfiguredFolder()
        {
            // A fresh GUID-named folder means the Single below can only see the file written by
            // this test.
            string folder = Path.Combine(Path.GetTempPath(), "fl-log-" + Guid.NewGuid().ToString("N"));
            Database.SetConfig("HealthCareErrorLogDrive", folder);
            // An empty first argument is written as "User Name: Unknown", and the file lands in
            // folder\HealthCareLog\Claims.
            GeneralFunctions.WriteHealthCareErrorLog("", "Claims", "Save", "boom");
            string file = Directory.GetFiles(Path.Combine(folder, "HealthCareLog", "Claims")).Single();
            string text = File.ReadAllText(file);
            Assert.Contains("User Name: Unknown", text);
            Assert.Contains("Exception: boom", text);
        }

        [Fact]
        public void ParametersAreListedByMajorInTheChosenLanguage()
        {
            string major = "M" + Database.NextId();
            Database.Exec("INSERT INTO PARAMETERS VALUES (NEXTVAL(PARAMETERS_SEQ), @0, '1', 'Cash', 'نقد')", major);
            // The decoy row with major OTHER must be filtered out; with LangId 'A' the Arabic text
            // comes back in DESCRIPTION.
            Database.Exec("INSERT INTO PARAMETERS VALUES (NEXTVAL(PARAMETERS_SEQ), 'OTHER', '1', 'Card', 'بطاقة')");
            GeneralFunctions functions = new GeneralFunctions { Major = major, LangId = 'A' };
            DataTable table = functions.GetParameters(1);
            Assert.Equal("نقد", table.Rows.Cast<DataRow>().Single()["DESCRIPTION"]);
        }

        [Fact]
        public void ContactDetailsOfAnEntity()
        {
            int entity = Database.NextId();
            Database.Exec("INSERT INTO CONTACT_DETAILS (CONTACT_ID, ENTITY_ID, ENTITY_TYPE, EMAIL_1) VALUES (NEXTVAL(CONTACT_DETAILS_SEQ), @0, 'BANK', 'a@b.c')", entity);
            // The same entity id under a second ENTITY_TYPE checks that the type is part of the
            // filter.
            Database.Exec("INSERT INTO CONTACT_DETAILS (CONTACT_ID, ENTITY_ID, ENTITY_TYPE, EMAIL_1) VALUES (NEXTVAL(CONTACT_DETAILS_SEQ), @0, 'CUSTOMERS', 'x@y.z')", entity);
            DataTable table = new ContactDetails { EntityId = entity, EntityType = "BANK", Language = 'E' }.GetContactDetails(1);
            Assert.Equal("a@b.c", table.Rows.Cast<DataRow>().Single()["EMAIL_1"]);
        }

        [Fact]
        public void FormsOfATab()
        {
            int tab = Database.NextId();
            Database.Exec("INSERT INTO FORMS VALUES (NEXTVAL(FORMS_SEQ), @0, 'HC', 'Visits', 'الزيارات')", tab);
            // The second form sits under tab + 1, so a filter that ignored TabId would return two
            // rows.
            Database.Exec("INSERT INTO FORMS VALUES (NEXTVAL(FORMS_SEQ), @0, 'HC', 'Cards', 'البطاقات')", tab + 1);
            DataTable table = new Forms { TabId = tab, ProgName = "HC", Language = 'E' }.GetForms(1);
            Assert.Equal("Visits", table.Rows.Cast<DataRow>().Single()["DESCRIPTION"]);
        }

        [Fact]
        public void UserDataAndPrivilegesNeedTheRightPassword()
        {
            string user = "u" + Database.NextId();
            // RETURNING FORM_ID makes Exec hand back the new key, which the privilege row then
            // references.
            object form = Database.Exec("INSERT INTO FORMS VALUES (NEXTVAL(FORMS_SEQ), 1, 'HC', 'Visits', 'الزيارات') RETURNING FORM_ID");
            Database.Exec("INSERT INTO USERS VALUES (@0, 'pw', 'Sami', 'سامي', 'ADMIN')", user);
            Database.Exec("INSERT INTO PRIVILEGE VALUES (NEXTVAL(PRIVILEGE_SEQ), @0, @1)", user, form);
            DataSet data = new Forms { UserId = user, UserPassword = "pw", Language = 'E' }.GetUserData();
            Assert.Equal("Sami", data.Tables["tblUserData"].Rows[0]["DESCRIPTION"]);
            Assert.Equal("Visits", data.Tables["tblPrivileges"].Rows[0]["DESCRIPTION"]);
            // The password differs only in case, and no user row comes back.
            DataSet wrong = new Forms { UserId = user, UserPassword = "PW", Language = 'E' }.GetUserData();
            Assert.Empty(wrong.Tables["tblUserData"].Rows);
        }

        [Fact]
        public void MessageById()
        {
            int id = Database.NextId();
            Database.Exec("INSERT INTO MESSAGES VALUES (@0, 'Saved', 'تم الحفظ')", id);
            DataTable table = new Messages { MessageId = id, Language = 'A' }.GetMessages(1);
            Assert.Equal("تم الحفظ", table.Rows.Cast<DataRow>().Single()["DESCRIPTION"]);
        }

        [Fact]
        public void ArchiveIsInsertedUpdatedAndDeleted()
        {
            Archive archive = new Archive { ArchiveEntityId = 7, ArchiveType = "CARD", ArchiveFileName = "a.pdf", UserGroup = "G", UserName = "U", TermId = "T" };
            int id = archive.InsertArchive();
            Assert.True(id > 0);
            archive.ArchiveFileName = "b.pdf";
            Assert.True(archive.UpdateArchive(1));
            // Exec returns the single column read back, so the updated file name is checked
            // straight in the table.
            Assert.Equal("b.pdf", Database.Exec("SELECT ARCHIVE_FILE_NAME FROM ARCHIVE WHERE ARCHIVE_ID = @0", id));
            Assert.True(archive.DeleteArchive());
            // After deletion the SELECT finds no row, so ExecuteScalar gives null.
            Assert.Null(Database.Exec("SELECT ARCHIVE_ID FROM ARCHIVE WHERE ARCHIVE_ID = @0", id));
        }

        [Fact]
        public void VersionsAreListed()
        {
            int id = Database.NextId();
            Database.Exec("INSERT INTO VERSIONS (VERSION_ID, VERSION_NAME, VERSION_DLL) VALUES (@0, '2.1', 'FinancialLibrary.dll')", id);
            DataTable table = new FinancialLibrary.HealthCare.Version().GetVersion();
            // GetVersion lists every version, including rows from earlier runs, so the test only
            // checks that its own id is among them.
            Assert.Contains(table.Rows.Cast<DataRow>(), r => Convert.ToInt32(r["VERSION_ID"]) == id);
        }
    }
}

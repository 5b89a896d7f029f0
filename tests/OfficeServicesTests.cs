/*
 * These tests drive ServicesLib against a live database: each one seeds rows with Database.Exec,
 * sets the object's properties, calls one or more methods and checks the rows returned or the rows
 * written. Names and keys are built from Database.NextId so rows from earlier runs or other tests
 * do not match the same filters. Several tests pass whole SQL statements through properties such
 * as Goals, Owners, Delegates, AgrementServices and SMSInseALL. Those statements take the parent
 * key from a sequence's currval, so they only link correctly when they run after the parent row
 * has been inserted.
 */
using System;
using System.Data;
using System.Linq;
using FinancialLibrary.Accounting;
using FinancialLibrary.Administration;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class OfficeServicesTests : DatabaseTest
    {
        /// <summary>
        /// Copies the rows into an array so that LINQ Single, First, Contains and Empty can check
        /// how many rows came back.
        /// </summary>
        static DataRow[] Rows(DataTable table) => table.Rows.Cast<DataRow>().ToArray();

        /// <summary>
        /// Every user gets the password 'pw' and the chosen status. The first test uses status "s"
        /// to show that the right password alone is not enough for a user to be returned.
        /// </summary>
        static string NewUser(string status = "a")
        {
            // A fresh id keeps the user name unique, so lookups by SU_USER match only this row.
            string user = "user" + Database.NextId();
            Database.Exec("INSERT INTO FA_SYSTEM_USERS (SU_USER, SU_USER_PASSWORD, SU_NAME, SU_STATUS) VALUES (@0, 'pw', 'Rami', @1)", user, status);
            return user;
        }

        [Fact]
        public void UserIsCheckedFoundAndStampedWithTheRightPasswordOnly()
        {
            string user = NewUser();
            // CheckUser has no password set here: it gives 1 for an existing name and 0 for an
            // unknown one.
            Assert.Equal(1, new ServicesLib { SUser = user }.CheckUser());
            Assert.Equal(0, new ServicesLib { SUser = user + "x" }.CheckUser());
            Assert.Equal("Rami", Rows(new ServicesLib { SUser = user, Password = "pw" }.GetUsers()).Single()["SU_NAME"]);
            Assert.Empty(Rows(new ServicesLib { SUser = user, Password = "bad" }.GetUsers()));
            // "PW" differs from the stored 'pw' only in case, so an empty result shows the
            // password match is case-sensitive.
            Assert.Empty(Rows(new ServicesLib { SUser = user, Password = "PW" }.GetUsers()));

            string inactive = NewUser("s");
            Assert.Empty(Rows(new ServicesLib { SUser = inactive, Password = "pw" }.GetUsers()));
            // Neither call here should stamp a login: the first has the wrong-case password and
            // the second is for the user with status "s". Their return values are not checked,
            // only the unchanged date column.
            new ServicesLib { SUser = user, Password = "PW" }.UpdateUserLastLogin();
            new ServicesLib { SUser = inactive, Password = "pw" }.UpdateUserLastLogin();
            Assert.Equal(DBNull.Value, Database.Exec("SELECT SU_LAST_LOGON_DATE FROM FA_SYSTEM_USERS WHERE SU_USER = @0", user));
            Assert.Equal(DBNull.Value, Database.Exec("SELECT SU_LAST_LOGON_DATE FROM FA_SYSTEM_USERS WHERE SU_USER = @0", inactive));
            // Only the active user with the exact password gets true back and a DateTime in
            // SU_LAST_LOGON_DATE.
            Assert.True(new ServicesLib { SUser = user, Password = "pw" }.UpdateUserLastLogin());
            Assert.IsType<DateTime>(Database.Exec("SELECT SU_LAST_LOGON_DATE FROM FA_SYSTEM_USERS WHERE SU_USER = @0", user));
        }

        [Fact]
        public void TabsAndMenusListWhatTheUserMayOpen()
        {
            string user = NewUser();
            int tab = Database.NextId();
            // Two tabs are created but the user is granted only the first. Each tab has one menu
            // entry, so Single below shows that the second tab and its menu are left out.
            Database.Exec("INSERT INTO FA_SYSTEM_TABS VALUES (@0, 'Invoices', 'الفواتير'), (@1, 'Payroll', 'الرواتب')", tab, tab + 1);
            Database.Exec("INSERT INTO FA_SYSTEM_USER_TABS VALUES (@0, @1)", user, tab);
            Database.Exec("INSERT INTO FA_SYSTEM_SUBTAB_MENU VALUES (@0, @1, 'New invoice', 'فاتورة جديدة'), (@2, @3, 'Salaries', 'الرواتب')", tab, tab, tab + 1, tab + 1);
            ServicesLib services = new ServicesLib { SUser = user };
            Assert.Equal("Invoices", Rows(services.GetTabs()).Single()["E_TAB_NAME"]);
            Assert.Equal("New invoice", Rows(services.getUserToolStipMenu()).Single()["E_MENU_NAME"]);
        }

        [Fact]
        public void ParameterIsAddedChangedAndRemoved()
        {
            string major = "M" + Database.NextId();
            ServicesLib services = new ServicesLib { ParmeterMAJOR = major, MainorID = 1, ParmeterDesc = "نقدي", SUser = "U" };
            // The argument picks the action: 1 inserts and returns the new id, 2 updates and
            // returns the same id, 3 deletes.
            int id = services.InsertUpdateDeleteParmeters(1);
            Assert.True(id > 0);
            services.ParmeterDesc = "شيك";
            Assert.Equal(id, services.InsertUpdateDeleteParmeters(2));
            Assert.Equal("شيك", Rows(services.GetParameters()).Single()["A_DESCRIPTION"]);
            services.InsertUpdateDeleteParmeters(3);
            Assert.Empty(Rows(services.GetParameters()));
        }

        [Fact]
        public void LookUpsListVersionsFtpBanksBranchesAndExemptions()
        {
            int id = Database.NextId();
            Database.Exec("INSERT INTO FA_SYSTEM_VERSION VALUES (@0, '3.2', '2026-11-01')", id);
            Database.Exec("INSERT INTO FA_SYSTEM_FTP VALUES (@0, '127.0.0.1', 'ftp', 'pw', '/in')", id);
            // The id serves as both the row key and the year, which is the value passed below as
            // ExemptionYearsR.
            Database.Exec("INSERT INTO EXEMPTION_YEAR VALUES (@0, @1, 'Personal', 9000)", id, id);
            int bank = new Invoices { EnglishBankName = "Lookup Bank" }.InsertBank();
            new Invoices { BankCode = bank, EnglishBankBranchName = "Abdali" }.InsertBankBranch();
            ServicesLib services = new ServicesLib { BankIDR = bank, ExemptionYearsR = id };
            // Other tests add rows to the FTP and bank tables, so those lookups are checked with
            // Contains rather than Single.
            Assert.Equal("3.2", Rows(services.getVersion()).First()["VERSION_NO"]);
            Assert.Contains(Rows(services.GetFTP()), r => Convert.ToInt32(r["FTP_ID"]) == id);
            Assert.Contains(Rows(services.GetBanks()), r => Convert.ToInt32(r["BANK_CODE"]) == bank);
            // The branch list is limited to BankIDR, the bank just created, so exactly one branch
            // is expected.
            Assert.Equal("Abdali", Rows(services.GetBankBranchs()).Single()["ENGLISH_BANK_BRANCH_NAME"]);
            Assert.Equal(9000.0, Convert.ToDouble(Rows(services.GetExemptionYears()).Single()["EXEMPTION_AMOUNT"]));
        }

        [Fact]
        public void CustomerCompanyIsStoredWithItsGoalsAndOwners()
        {
            string name = "Comp" + Database.NextId();
            ServicesLib services = new ServicesLib
            {
                CUSTOMER_NAME = "Huda", COMP_NAME = name, SUser = "U",
                Delegates = "INSERT INTO COMP_DELEGATES (DELEGATE_ID, COMP_ID, DELEGATE_NAME) VALUES (COMP_DELEGATES_SEQ.nextval, CUSTOMER_COMPANY_SEQ.currval, 'Ali')",
                Goals = "INSERT INTO COMP_GOALS (GOAL_ID, COMP_ID, GOAL) VALUES (COMP_GOALS_SEQ.nextval, CUSTOMER_COMPANY_SEQ.currval, 'Trade')",
                Owners = "INSERT INTO COMP_OWNERS (OWNER_ID, COMP_ID, OWNER_NAME) VALUES (COMP_OWNERS_SEQ.nextval, CUSTOMER_COMPANY_SEQ.currval, 'Huda')"
            };
            int id = services.InsertCustomerCompany();
            services.CompId = id;
            // Where is appended to the query as it stands, so it must begin with " AND" and
            // carries the unique name.
            services.Where = " AND COMP_NAME = '" + name + "'";
            // Keys are compared as doubles so the check does not depend on which numeric type the
            // provider returns for the column.
            Assert.Equal((double)id, Convert.ToDouble(Rows(services.GetCustomerComp()).Single()["COMP_ID"]));
            Assert.Equal("Trade", Rows(services.GetCompGoals()).Single()["GOAL"]);
            Assert.Equal("Huda", Rows(services.GetCompOwners()).Single()["OWNER_NAME"]);
            // COUNT(*) comes back as a long here, hence 1L.
            Assert.Equal(1L, Database.Exec("SELECT COUNT(*) FROM COMP_DELEGATES WHERE COMP_ID = @0", id));
        }

        [Fact]
        public void OfficeEmployeeIsStored()
        {
            ServicesLib services = new ServicesLib { Emp_NAME = "Sara", Emp_JOBTITLE = 4, SUser = "U" };
            int id = services.InsertOwerEmployee();
            // The job title is read back as a double, 4.0, even though it was set from the integer
            // 4.
            Assert.Equal(4.0, Database.Exec("SELECT EMP_JOBTITLE FROM OWER_EMPLOYEE WHERE EMP_ID = @0", id));
        }

        [Fact]
        public void AgreementWithServicesAndItsPaymentAreStored()
        {
            int customer = Database.NextId();
            // The fixed-agreement row is keyed by the customer id, so GetFixAgrement can be
            // searched for it.
            Database.Exec("INSERT INTO FIX_AGREMENT VALUES (@0, 'Bookkeeping', 'مسك دفاتر', 100)", customer);
            ServicesLib services = new ServicesLib
            {
                CUSTOMER_ID = customer, AgrementDate = "2026-01-01", TOTALPRICE = 1200, SUser = "U",
                AgrementServices = "INSERT INTO AGREMENT_SERVICES (SERVICE_ID, AG_ID, SERVICE_NAME) VALUES (AGREMENT_SERVICES_SEQ.nextval, COMPAGREMENT_SEQ.currval, 'Bookkeeping')",
                Where = " AND CUSTOMER_ID = " + customer, Type = 1
            };
            int agreement = services.InsertAgrement();
            Assert.Contains(Rows(services.GetFixAgrement()), r => Convert.ToInt32(r["FIX_ID"]) == customer);
            Assert.Equal((double)agreement, Convert.ToDouble(Rows(services.GetCompanyAgreement()).Single()["AG_ID"]));
            Assert.Equal(1L, Database.Exec("SELECT COUNT(*) FROM AGREMENT_SERVICES WHERE AG_ID = @0", agreement));
            services.AgremeentId = agreement;
            services.PayAmount = 300;
            // The payment uses the agreement id and PayAmount set just above, and returns the new
            // PAYMENT_ID.
            int payment = services.InsertSignedContractAndVoucher();
            Assert.Equal(300.0, Convert.ToDouble(Database.Exec("SELECT PAYAMOUNT FROM AGREEMENT_PAYMENTS WHERE PAYMENT_ID = @0", payment)));
        }

        [Fact]
        public void BulkSmsRowsAreStored()
        {
            string text = "t" + Database.NextId();
            // One statement inserts two rows, and InsertBlukSMS reports the affected row count, 2.
            ServicesLib services = new ServicesLib { SUser = "U", SMSInseALL = "INSERT INTO SMS_TXT (SMS_ID, MOBILE, SMS_TEXT) VALUES (SMS_TXT_SEQ.nextval, '0791', '" + text + "'), (SMS_TXT_SEQ.nextval, '0792', '" + text + "')" };
            Assert.Equal(2, services.InsertBlukSMS());
            Assert.Equal(2L, Database.Exec("SELECT COUNT(*) FROM SMS_TXT WHERE SMS_TEXT = @0", text));
        }
    }
}

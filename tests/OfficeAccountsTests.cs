/*
 * Tests the office-accounts services against the test database: a customer's chart of accounts
 * (template level, bulk insert, single add and update, child and type listings), resetting
 * accounts whose parent is missing, purchase invoices with asset depreciation, and employee
 * income-tax declarations. ServicesLib is one object whose properties feed every call, so tests
 * set fields step by step and reuse it. Customer ids and tax years come from Database.NextId to
 * keep each run's rows apart.
 */
using System;
using System.Data;
using System.Linq;
using FinancialLibrary.Administration;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class OfficeAccountsTests : DatabaseTest
    {
        static DataRow[] Rows(DataTable table) => table.Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void CustomerChartIsStoredCheckedAndGrown()
        {
            int customer = Database.NextId();
            int level = Database.NextId();
            // A template level whose key equals ChartOfAccountLevel, so GetChartOfAccount returns
            // just this row.
            Database.Exec("INSERT INTO CHART_OF_ACCOUNT_LEVELS VALUES (@0, 'Assets', @1, 0, 1)", level, level);
            ServicesLib services = new ServicesLib { CUSTOMER_ID = customer, ChartOfAccountLevel = level, SUser = "U" };
            Assert.Equal("Assets", Rows(services.GetChartOfAccount()).Single()["ACCOUNT_NAME"]);

            // The check returns how many chart rows the customer has: 0 before the bulk insert, 2
            // after it.
            Assert.Equal(0, services.CheckCustomerChartOfAccount());
            services.CustomerChart = "INSERT INTO CUST_CHART_ACCOUNT (CUST_ACCOUNT_ID, CUSTOMER_ID, ACCOUNT_NUMBER, ACCOUNT_NAME, ACCOUNT_PAIRENT, ACCOUNT_TYPE) VALUES " +
                "(CUST_CHART_ACCOUNT_SEQ.nextval, " + customer + ", 1, 'Assets', 0, 1), (CUST_CHART_ACCOUNT_SEQ.nextval, " + customer + ", 2, 'Liabilities', 0, 2)";
            // The bulk insert reports the rows it wrote, two tuples here.
            Assert.Equal(2, services.InsertCustomerChartOfAccount());
            Assert.Equal(2, services.CheckCustomerChartOfAccount());

            services.AccountPairent = "1";
            services.AccountNumber = "11";
            services.AccountName = "Cash";
            // Operation "I" adds account 11 under parent 1; with "U" the same account is renamed
            // and 1 affected row comes back.
            services.Operation = "I";
            Assert.True(services.InsertUpdateCustomerChartAccount() > 0);
            services.AccountName = "Cash on hand";
            services.Operation = "U";
            Assert.Equal(1, services.InsertUpdateCustomerChartAccount());

            // Account 11 is the only child of parent 1, and parent 2 has none.
            services.PairentID = 1;
            Assert.Equal("Cash on hand", Rows(services.GetChildOfAccounts()).Single()["ACCOUNT_NAME"]);
            services.PairentID = 2;
            Assert.Empty(Rows(services.GetChildOfAccounts()));
            services.TypeGetAccount = 1;
            Assert.Equal(2, Rows(services.GetAccounts()).Length);
        }

        [Fact]
        public void AccountsWithoutAParentOfTheCustomerBecomeRoots()
        {
            int customer = Database.NextId();
            // Account 5 points at parent 99, which this customer lacks, and account 6 points at 5,
            // which exists.
            Database.Exec("INSERT INTO CUST_CHART_ACCOUNT VALUES (CUST_CHART_ACCOUNT_SEQ.nextval, @0, 5, 'Orphan', 99, 1, 'U'), (CUST_CHART_ACCOUNT_SEQ.nextval, @0, 6, 'Child', 5, 1, 'U')", customer);
            // Afterwards account 5 has parent 0 and becomes a root, while account 6 keeps parent
            // 5.
            new ServicesLib { CUSTOMER_ID = customer }.FixUpdateAccountRoot();
            Assert.Equal(0.0, Convert.ToDouble(Database.Exec("SELECT ACCOUNT_PAIRENT FROM CUST_CHART_ACCOUNT WHERE CUSTOMER_ID = @0 AND ACCOUNT_NUMBER = 5", customer)));
            Assert.Equal(5.0, Convert.ToDouble(Database.Exec("SELECT ACCOUNT_PAIRENT FROM CUST_CHART_ACCOUNT WHERE CUSTOMER_ID = @0 AND ACCOUNT_NUMBER = 6", customer)));
        }

        [Fact]
        public void PurchaseInvoiceAndAssetDepreciation()
        {
            int customer = Database.NextId();
            ServicesLib services = new ServicesLib
            {
                CUSTOMER_ID = customer, INV_NUMBER = "P-1", INV_AMOUNT = 1000, SUser = "U",
                Inv_Details = "INSERT INTO INV_DETAILS (DETAIL_ID, INVOICE_ID, ITEM_NAME, QUANTITY) VALUES (INV_DETAILS_SEQ.nextval, INVOICES_SEQ.currval, 'Laptop', 1)"
            };
            int invoice = services.InsertInvoice();
            Assert.Equal("Laptop", Database.Exec("SELECT ITEM_NAME FROM INV_DETAILS WHERE INVOICE_ID = @0", invoice));

            services.ASSEST_ACOUNT_NUMBER = "1201";
            services.ASSEST_NAME = "Laptop";
            services.DP_ACCOUNT_NUMBER = "5201";
            services.DP_Complx_ACCOUNT_NUMBER = "1291";
            services.DP_PERSANTAGE = 25;
            services.ASSEST_TOTAL_COST = 1000;
            Assert.True(services.InsertDepreciation() > 0);
            services.Where = " AND CUSTOMER_ID = " + customer;
            Assert.Equal("Laptop", Rows(services.GetCustomerAssests()).Single()["ASSEST_NAME"]);
            // Yearly depreciation is cost × percentage: 1000 × 25 / 100 = 250.
            Assert.Equal(250.0, Convert.ToDouble(Rows(services.GetEhlakAssests()).Single()["YEARLY_DEPRECIATION"]));
            services.AccountNumber = "1201";
            // Looking up asset account 1201 returns the depreciation and contra accounts stored
            // with it, 5201 and 1291.
            DataRow linked = Rows(services.GetConnectedAssestAccount()).Single();
            Assert.Equal("5201", linked["DP_ACCOUNT_NUMBER"]);
            Assert.Equal("1291", linked["DP_COMPLX_ACCOUNT_NUMBER"]);
        }

        [Fact]
        public void EmployeeTaxDeclarationIsStoredListedAndGetsItsFile()
        {
            // The tax year is a NextId value, not a calendar year, so only this test's items and
            // declaration match it.
            int year = Database.NextId();
            Database.Exec("INSERT INTO TAX_ITEMS VALUES (TAX_ITEMS_SEQ.nextval, 1, @0, 'Personal exemption', 9000)", year);
            ServicesLib services = new ServicesLib { TAXItemsType = 1, ITAX_YEAR = year };
            Assert.Equal(9000.0, Convert.ToDouble(Rows(services.GetTAXItems()).Single()["ITEM_VALUE"]));

            services.EmpId = 42;
            services.SEST_EMP_NAME = "Nour";
            services.DEMP_ANNUAL_SALARY = 14400;
            // EMP_SAL_FOR_TAX_SEQ.currval links the dependant to the declaration just inserted;
            // the returned declaration id is checked against EST_ID.
            services.SDependance = "INSERT INTO EMP_DEPENDANTS (DEPENDANT_ID, EST_ID, DEPENDANT_NAME) VALUES (EMP_DEPENDANTS_SEQ.nextval, EMP_SAL_FOR_TAX_SEQ.currval, 'Adam')";
            int declaration = services.InsertCompEmpSalaryTaxNeeded();
            Assert.Equal("Adam", Database.Exec("SELECT DEPENDANT_NAME FROM EMP_DEPENDANTS WHERE EST_ID = @0", declaration));
            services.Emp_NAME = "Nour";
            Assert.Equal(14400.0, Convert.ToDouble(Rows(services.GetEmpIncomTaxYears()).Single()["EMP_ANNUAL_SALARY"]));
            services.IncomEmpFile = "nour.pdf";
            // Attaching the file updates one row, and the listing then shows it in INCOM_FILE.
            Assert.Equal(1, services.UpdateEmpIncomFile());
            Assert.Equal("nour.pdf", Rows(services.GetEmpIncomTaxYears()).Single()["INCOM_FILE"]);
        }
    }
}

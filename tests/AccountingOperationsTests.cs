/*
 * Runs the accounting operations of Invoices against the database. Each test stores rows through
 * an insert method, narrows a listing with a WhereStatment filter or a unique value from
 * Database.NextId, and checks what the listing or a direct query through Database.Exec returns.
 * The update tests store a second, untouched row, so a change that reached beyond its own row
 * would show. One test expects a failing details statement to leave no main row behind.
 */
using System;
using System.Data;
using System.Linq;
using FinancialLibrary.Accounting;
using FinancialLibrary.InsuranceCompanies;
using FinancialLibrary.MedicalCenter;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class AccountingOperationsTests : DatabaseTest
    {
        /// <summary>
        /// Turns a listing into an array so Single, Length and Assert.Single can be used; Single
        /// fails on zero or several rows, which is how these tests check that a filter keeps
        /// exactly one row.
        /// </summary>
        static DataRow[] Rows(DataTable table) => table.Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void InvoiceHeaderAndItsLineAreListed()
        {
            // The line values agree: a quantity of 2 at a price of 20 makes the net value 40.
            Invoices invoice = new Invoices { BuySellFlag = "S", InvoiceType = "M", OwnerId = 1, ClientId = 3, ServProdId = 9, CurCode = "JOD", ItemPrice = 20, Quantity = 2, NetDomValue = 40, Remarks = "visit" };
            int number = invoice.InsertInvoices();
            invoice.WhereStatment = " AND INVOICE_NO = " + number;
            Assert.Equal("visit", Rows(invoice.GetInvoicesHeaders(1)).Single()["REMARKS"]);
            DataRow line = Rows(invoice.GetInvoicesDetails(1)).Single();
            Assert.Equal(2.0, Convert.ToDouble(line["QUANTITY"]));
            Assert.Equal(20.0, Convert.ToDouble(line["ITEM_PRICE"]));
        }

        [Fact]
        public void TransactionDetailsListUnderTheirTransactionOnly()
        {
            // Both detail rows take their transaction number from FIN_TRXNS_MAIN_SEQ.currval, the
            // number last drawn from that sequence in the session; one debit of 100 and one credit
            // of 100 balance each other.
            Invoices trxn = new Invoices { TrxnType = "J", EnglishTransactionDesc = "Opening", NetDomValue = 100,
                FinTrxnsDetails = "INSERT INTO FIN_TRXNS_DETAILS (DETAIL_NO, TRXN_NO, DEBIT, CREDIT) VALUES (FIN_TRXNS_DETAILS_SEQ.nextval, FIN_TRXNS_MAIN_SEQ.currval, 100, 0), (FIN_TRXNS_DETAILS_SEQ.nextval, FIN_TRXNS_MAIN_SEQ.currval, 0, 100)" };
            int number = trxn.InsertFinancialTrxnsMain();
            // A second transaction with one detail row is stored afterwards, so a details listing
            // that ignored the filter would return 3 rows instead of 2.
            Invoices other = new Invoices { TrxnType = "J", FinTrxnsDetails = "INSERT INTO FIN_TRXNS_DETAILS (DETAIL_NO, TRXN_NO) VALUES (FIN_TRXNS_DETAILS_SEQ.nextval, FIN_TRXNS_MAIN_SEQ.currval)" };
            other.InsertFinancialTrxnsMain();
            trxn.WhereStatment = " AND TRXN_NO = " + number;
            trxn.Language = 'E';
            Assert.Equal("Opening", Rows(trxn.GetFinTrxnsMain(1)).Single()["DESCRIPTION"]);
            Assert.Equal(2, Rows(trxn.GetFinTrxnsDetails(1)).Length);
        }

        [Fact]
        public void FailingDetailsStatementLeavesNoTransaction()
        {
            // NextId makes the description unique, so the ENG_DESC filter can only find a row
            // stored by this run.
            string desc = "Broken " + Database.NextId();
            Invoices trxn = new Invoices { TrxnType = "J", EnglishTransactionDesc = desc, WhereStatment = " AND ENG_DESC = '" + desc + "'",
                FinTrxnsDetails = "INSERT INTO FIN_TRXNS_DETAILS (DETAIL_NO, TRXN_NO, DEBBIT) VALUES (FIN_TRXNS_DETAILS_SEQ.nextval, FIN_TRXNS_MAIN_SEQ.currval, 100)" };
            // The test expects the server to reject the details statement; the empty listing after
            // it shows the main row did not outlive that failure.
            Assert.Throws<Oracle.DataAccess.Client.OracleException>(() => trxn.InsertFinancialTrxnsMain());
            Assert.Empty(Rows(trxn.GetFinTrxnsMain(1)));
        }

        [Fact]
        public void BankMovementIsStored()
        {
            // The check value is given as text and compared with the text "250", so the test
            // expects CH_VALUE to come back as a string.
            Invoices trend = new Invoices { DepartmentId = 2, BankBranchCode = 3, TrendsType = "CH", CurCode = "JOD", BankCheckDate = "2026-05-01", BankCheckValue = "250" };
            int id = trend.InsertBankTrends();
            Assert.Equal("250", Database.Exec("SELECT CH_VALUE FROM BANK_TRENDS WHERE TREND_ID = @0", id));
        }

        [Fact]
        public void OpeningBalanceUpdateChangesOnlyItsOwnRow()
        {
            Invoices balance = new Invoices { DepartmentId = 2, ChartofAccount = "15", BalanceDate = "2026-01-01", ValueByCurrentCurrency = 500 };
            int first = balance.InsertBeginningBalance();
            // A second balance on the same department and account, at 700, is the control row.
            int second = new Invoices { DepartmentId = 2, ChartofAccount = "15", ValueByCurrentCurrency = 700 }.InsertBeginningBalance();
            balance.ValueByCurrentCurrency = 550;
            // The test sets no BALANCE_ID, so the update can single out the first row only through
            // what InsertBeginningBalance left on balance; 500 becomes 550 while 700 must stay.
            Assert.True(balance.UpdateBeginningBalance(1));
            balance.WhereStatment = " AND BALANCE_ID IN (" + first + ", " + second + ")";
            DataRow[] rows = Rows(balance.GetBeginningBalance(1));
            Assert.Equal(550.0, Convert.ToDouble(rows.Single(r => Convert.ToInt32(r["BALANCE_ID"]) == first)["VALE_CC"]));
            Assert.Equal(700.0, Convert.ToDouble(rows.Single(r => Convert.ToInt32(r["BALANCE_ID"]) == second)["VALE_CC"]));
            // The account given as the text "15" comes back as the number 15; either row serves,
            // as both use that account.
            Assert.Equal(15.0, Convert.ToDouble(rows[0]["CHART_ACCOUNT_CDOE"]));
        }

        [Fact]
        public void BudgetUpdateChangesOnlyItsOwnRow()
        {
            Invoices budget = new Invoices { DepartmentId = 2, ChartofAccount = "16", BudgetDate = "2026", ValueByCurrencyAccount = 1000 };
            int first = budget.InsertBudget();
            int second = new Invoices { DepartmentId = 2, ChartofAccount = "16", ValueByCurrencyAccount = 2000 }.InsertBudget();
            // Same pattern as the balance test: the first budget goes from 1000 to 1500 while the
            // control budget keeps 2000.
            budget.ValueByCurrencyAccount = 1500;
            Assert.True(budget.UpdateBudget(1));
            budget.WhereStatment = " AND BUDGET_ID IN (" + first + ", " + second + ")";
            DataRow[] rows = Rows(budget.GetBudget(1));
            Assert.Equal(1500.0, Convert.ToDouble(rows.Single(r => Convert.ToInt32(r["BUDGET_ID"]) == first)["VALE_COAC"]));
            Assert.Equal(2000.0, Convert.ToDouble(rows.Single(r => Convert.ToInt32(r["BUDGET_ID"]) == second)["VALE_COAC"]));
        }

        [Fact]
        public void LookUpsListEntitiesVisitsAndSystemVariables()
        {
            int company = new InsuranceCompany { InsuranceCompanyLongEnglishName = "Entity Insurance" }.InsertInsuranceCompany();
            // The new company's id together with the INSURANCE_COMPS type picks its row out of the
            // entities listing.
            Invoices lookups = new Invoices { WhereStatment = " AND ENTITY_TYPE = 'INSURANCE_COMPS' AND ENTITY_ID = " + company, Language = 'E' };
            Assert.Equal("Entity Insurance", Rows(lookups.GetEntities(1)).Single()["DESCRIPTION"]);

            string form = new CustomerVisits { CustomerNumber = 1, MedicalCenterCode = 1 }.InsertVisitMedicalCenter();
            // The visit form code comes back as a string, so it is quoted in the filter.
            lookups.WhereStatment = " AND FORM_VISIT_CODE = '" + form + "'";
            Assert.Single(Rows(lookups.GetVisitAll(1)));

            int id = Database.NextId();
            Database.Exec("INSERT INTO SYS_VARS VALUES (@0, 'VAT', '16', 'Sales tax', 'ضريبة المبيعات')", id);
            lookups.WhereStatment = " AND VAR_ID = " + id;
            // With Language 'A', the listing is expected to show the Arabic description of the
            // variable written directly above.
            lookups.Language = 'A';
            Assert.Equal("ضريبة المبيعات", Rows(lookups.GetSysVars(1)).Single()["DESCRIPTION"]);
        }
    }
}

/*
 * Covers the setup records held by Invoices: currencies with their rate history, branches,
 * departments, banks with their branches, bank accounts and chart accounts. Most tests run one
 * cycle: insert, change a field, list with a language and a filter, delete, then list again
 * expecting nothing. Where a second record is stored, it sits where a listing or delete that
 * reached too wide would be caught.
 */
using System;
using System.Data;
using System.Linq;
using FinancialLibrary.Accounting;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class AccountingSetupTests : DatabaseTest
    {
        static DataRow[] Rows(DataTable table) => table.Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void CurrencyRatesChangeAndLeaveAHistoryLine()
        {
            Invoices currency = new Invoices { CurCode = "JOD", SellRate = 1.41, BuyRate = 1.40, DefRate = 1.405, Decimals = 3 };
            int id = currency.InsertCurrency();
            currency.WhereStatment = " AND CUR_ID = " + id;
            // A new currency has no history line yet; after one rate change there is exactly one,
            // holding the new sell rate 1.42.
            Assert.Empty(Rows(currency.GetChCurrenciesRates(1)));
            currency.SellRate = 1.42;
            Assert.True(currency.UpdateCurrency(1));
            Assert.Equal(1.42, Convert.ToDouble(Rows(currency.GetCurrenciesRates(1)).Single()["SELL_RATE"]));
            Assert.Equal(1.42, Convert.ToDouble(Rows(currency.GetChCurrenciesRates(1)).Single()["SELL_RATE"]));

            // No currency has id -1, so updating it must write no history line; the update's
            // result is not checked.
            Invoices missing = new Invoices { CurrencyId = -1, CurCode = "XXX", WhereStatment = " AND CUR_ID = -1" };
            missing.UpdateCurrency(1);
            Assert.Empty(Rows(missing.GetChCurrenciesRates(1)));
        }

        [Fact]
        public void BranchIsAddedChangedListedAndDeleted()
        {
            Invoices branch = new Invoices { EntityId = 1, Main = 1, EnglishBranchName = "Amman", ArabicBranchName = "عمان" };
            int id = branch.InsertBranch();
            branch.EnglishBranchName = "Amman Main";
            Assert.True(branch.UpdateBranch(1));
            // The id returned by InsertBranch filters the budget-unit listing, which is where
            // branches are listed.
            branch.WhereStatment = " AND BUDGET_U_ID = " + id;
            branch.Language = 'E';
            Assert.Equal("Amman Main", Rows(branch.GetBudgetUnits(1)).Single()["DESCRIPTION"]);
            // DeleteBranch returns a row count, 1 here, while DeleteDepartment and
            // DeleteBankBranch return true or false.
            Assert.Equal(1, branch.DeleteBranch());
            Assert.Empty(Rows(branch.GetBudgetUnits(1)));
        }

        [Fact]
        public void DepartmentIsAddedChangedListedAndDeleted()
        {
            Invoices department = new Invoices { BranchId = 1, EntityId = 1, EnglishDepartmentName = "Claims", ArabicDepartmentName = "المطالبات" };
            int id = department.InsertDepartment();
            department.ArabicDepartmentName = "قسم المطالبات";
            Assert.True(department.UpdateDepartment(1));
            department.WhereStatment = " AND SN_ID = " + id;
            // Language 'A' makes DESCRIPTION the Arabic name, so the changed Arabic name is what
            // comes back.
            department.Language = 'A';
            Assert.Equal("قسم المطالبات", Rows(department.GetSections(1)).Single()["DESCRIPTION"]);
            Assert.True(department.DeleteDepartment());
            Assert.Empty(Rows(department.GetSections(1)));
        }

        [Fact]
        public void BankAndItsBranchesAreKeptApart()
        {
            Invoices bank = new Invoices { EnglishBankName = "Housing Bank", ArabicBankName = "بنك الإسكان" };
            int code = bank.InsertBank();
            bank.EnglishBankName = "Housing Bank for Trade";
            Assert.True(bank.UpdateBank(1));
            bank.WhereStatment = " AND BANK_CODE = " + code;
            bank.Language = 'E';
            Assert.Equal("Housing Bank for Trade", Rows(bank.GetBank(1)).Single()["DESCRIPTION"]);

            // A second bank with its own branch: the BANK_CODE filter must keep that branch out of
            // the single-row check below.
            int otherBank = new Invoices { EnglishBankName = "Other" }.InsertBank();
            new Invoices { BankCode = otherBank, EnglishBankBranchName = "Elsewhere" }.InsertBankBranch();
            Invoices branch = new Invoices { BankCode = code, EnglishBankBranchName = "Shmeisani", ArabicBankBranchName = "الشميساني" };
            // The branch's key is not read back; the update and delete below work from the object
            // alone.
            branch.InsertBankBranch();
            branch.EnglishBankBranchName = "Shmeisani 2";
            Assert.True(branch.UpdateBankBranch(1));
            branch.WhereStatment = " AND BANK_CODE = " + code;
            branch.Language = 'E';
            Assert.Equal("Shmeisani 2", Rows(branch.GetBankBranch(1)).Single()["DESCRIPTION"]);
            Assert.True(branch.DeleteBankBranch());
            Assert.Empty(Rows(branch.GetBankBranch(1)));
            // The bank is deleted only after its branch, with a count of 1.
            Assert.Equal(1, bank.DeleteBank());
            Assert.Empty(Rows(bank.GetBank(1)));
        }

        [Fact]
        public void BankAccountIsListedByCompany()
        {
            // NextId serves as the company id, and its text as Comp. No WhereStatment is set, so
            // Comp alone is expected to narrow the account listing and leave out the account under
            // company + 1.
            int company = Database.NextId();
            Invoices account = new Invoices { EntityId = company, EnglishAccountName = "Current", AccountNo = "0011", CurCode = "JOD", BankBranchCode = 1, Comp = company.ToString() };
            int id = account.InsertBankAccount();
            new Invoices { EntityId = company + 1, EnglishAccountName = "Other" }.InsertBankAccount();
            account.EnglishAccountName = "Current JOD";
            Assert.True(account.UpdateBankAccount(1));
            account.Language = 'E';
            Assert.Equal("Current JOD", Rows(account.GetBanksAccounts(1)).Single()["DESCRIPTION"]);
            Assert.Equal(1, account.DeleteBankAccount());
            Assert.Empty(Rows(account.GetBanksAccounts(1)));
        }

        [Fact]
        public void ChartAccountIsAddedChangedListedAndDeleted()
        {
            Invoices chart = new Invoices { DepartmentId = 4, AccountNoChart = "1101", EnglishNameChart = "Cash", ArabicNameChart = "النقد", CurCode = "JOD" };
            string code = chart.InsertChartOfAccount();
            // InsertChartOfAccount also puts the code it returns into ChartofAccount.
            Assert.Equal(code, chart.ChartofAccount);
            chart.EnglishNameChart = "Cash on hand";
            Assert.True(chart.UpdateChartOfAccount(1));
            // The code is returned as a string but used unquoted in the filter.
            chart.WhereStatment = " AND CHART_ACCOUNT_CODE = " + code;
            chart.Language = 'E';
            DataRow row = Rows(chart.GetChartOfAccount(1)).Single();
            Assert.Equal("Cash on hand", row["DESCRIPTION"]);
            // ACCOUNT_NO comes back as the text given, not as a number.
            Assert.Equal("1101", row["ACCOUNT_NO"]);
            Assert.Equal(1, chart.DeleteChartOfAccount());
            Assert.Empty(Rows(chart.GetChartOfAccount(1)));
        }
    }
}

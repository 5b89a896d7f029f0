/*
 * These tests check that write methods across the library's classes report failure when the
 * database cannot be reached. The constructor points the shared connection setting at a port with
 * no listener, and Dispose restores it, so each test runs against the broken setting and leaves
 * the original for later tests. The failure value depends on the method: false for bool methods,
 * -1 for methods returning an int key or count, and "0" or "-1" for those returning a string.
 * Objects are mostly created with default properties, since only the return value is checked.
 */
using System;
using FinancialLibrary.Accounting;
using FinancialLibrary.Administration;
using FinancialLibrary.HealthCare;
using FinancialLibrary.InsuranceCompanies;
using FinancialLibrary.MedicalCenter;
using Xunit;

namespace FinancialLibrary.Tests
{
    // Runs after the other tests, alone, as it points the connection setting away from the server.
    [CollectionDefinition("Unreachable server", DisableParallelization = true)]
    public class UnreachableServerCollection { }

    // No server listens on port 1, so ConnectToDB fails: every write must report failure
    // (false, or -1 / "0" / "-1" where it returns a key or a count), not success.
    [Collection("Unreachable server")]
    public class UnreachableServerTests : DatabaseTest, IDisposable
    {
        public UnreachableServerTests()
        {
            // This replaces the connection string for everything that uses Database until Dispose
            // runs, which is why the collection turns off parallel runs.
            Database.SetConnectionString("Server=127.0.0.1;Port=1;User ID=financial;Password=financial;Database=FINANCIAL");
        }

        public void Dispose()
        {
            // Restoring relies on Database.ConnectionString still holding the normal setting after
            // SetConnectionString has changed the active one.
            Database.SetConnectionString(Database.ConnectionString);
        }

        [Fact]
        public void ArchiveWritesReportFailure()
        {
            // The archive gets an id, but every call is still expected to fail because the
            // connection cannot open.
            Archive archive = new Archive { ArchiveEntityId = 7 };
            Assert.Equal(-1, archive.InsertArchive());
            Assert.False(archive.UpdateArchive(1));
            Assert.False(archive.DeleteArchive());
        }

        [Fact]
        public void AdministrationWritesReportFailure()
        {
            Country country = new Country();
            Assert.Equal(-1, country.InsertExecutedStatment());
            Assert.Equal(-1, country.InsertCountry());
            Assert.False(country.UpdateCountry(1));
            // Methods of one class do not share a return type. DeleteCountry gives -1 while
            // UpdateCountry gives false, so each method's own signature decides what failure looks
            // like.
            Assert.Equal(-1, country.DeleteCountry());
            Disease disease = new Disease();
            Assert.Equal(-1, disease.InsertDiseases());
            Assert.False(disease.UpdateDiseases(1));
            Assert.False(disease.DeleteDiseases());
            MedicineCompanies company = new MedicineCompanies();
            Assert.Equal(-1, company.InsertMedicineCompany());
            Assert.False(company.UpdateMedicineCompany(1));
            Assert.False(company.DeleteMedicineCompany());
            ServicesLib services = new ServicesLib();
            Assert.Equal(-1, services.InsertCity());
            Assert.False(services.UpdateCity(1));
            Assert.Equal(-1, services.DeleteCity());
        }

        [Fact]
        public void OfficeServicesWritesReportFailure()
        {
            ServicesLib services = new ServicesLib();
            Assert.Equal(-1, services.InsertSignedContractAndVoucher());
            Assert.Equal(-1, services.InsertCompEmpSalaryTaxNeeded());
            Assert.False(services.UpdateUserLastLogin());
            // Here -1 differs from the 0 (unknown user) and 1 (existing user) that
            // OfficeServicesTests expects, so callers can tell a lost connection from a missing
            // user.
            Assert.Equal(-1, services.CheckUser());
            // With the database reachable, action 1 returns a positive new id, so -1 cannot be
            // mistaken for a key.
            Assert.Equal(-1, services.InsertUpdateDeleteParmeters(1));
            Assert.Equal(-1, services.InsertCustomerCompany());
            Assert.Equal(-1, services.InsertOwerEmployee());
            Assert.Equal(-1, services.InsertAgrement());
            Assert.Equal(-1, services.InsertCustomerChartOfAccount());
            Assert.Equal(-1, services.CheckCustomerChartOfAccount());
            Assert.Equal(-1, services.InsertUpdateCustomerChartAccount());
            Assert.Equal(-1, services.FixUpdateAccountRoot());
            Assert.Equal(-1, services.InsertInvoice());
            Assert.Equal(-1, services.InsertDepreciation());
            // -1 stands apart from a real row count, which is never negative.
            Assert.Equal(-1, services.InsertBlukSMS());
            Assert.Equal(-1, services.UpdateEmpIncomFile());
        }

        [Fact]
        public void CardCustomerConfirmationAndPolicyWritesReportFailure()
        {
            Card card = new Card();
            // InsertCard returns its key as a string and reports failure as "0".
            Assert.Equal("0", card.InsertCard());
            Assert.False(card.UpdateInsuranceCard(1));
            Assert.False(card.RenewInsuranceACard(1));
            Assert.False(card.RenewGroupInsuranceCard(1));
            Assert.False(card.DeactivateGroupInsuranceCard(1));
            Assert.False(card.DeleteInsuranceCard());
            Assert.False(card.UpdateInsuranceCardCeiling(1));
            Assert.False(card.UpdateCardCeiling(1));
            Customer customer = new Customer();
            Assert.Equal(-1, customer.InsertExecutedStatment());
            Assert.Equal(-1, customer.InsertCustomerDetails());
            Assert.False(customer.UpdateCustomerDetails(1));
            Assert.False(customer.DeleteCustomer());
            OperationConfirmation confirmation = new OperationConfirmation();
            Assert.False(confirmation.UpdateOperationConfirmation(1));
            Assert.False(confirmation.UpdateRoomConfirmation(1));
            Assert.False(confirmation.UpdateRadiologyConfirmation(1));
            Assert.False(confirmation.UpdateLabsConfirmation(1));
            Assert.False(confirmation.UpdateMedicineConfirmation(1));
            Policy policy = new Policy();
            Assert.Equal(-1, policy.InsertInsurancePolicy());
            Assert.False(policy.UpdateInsurancePolicy(1));
            Assert.False(policy.DeleteInsurancePolicy());
            Assert.Equal(-1, policy.InsertPolicyGranting());
            Assert.False(policy.UpdatePolicyNetwork(1));
            Assert.False(policy.DeletePolicyNetwork());
        }

        [Fact]
        public void ContractCompanyAndHolderWritesReportFailure()
        {
            Contract contract = new Contract();
            Assert.Equal(-1, contract.InsertContract());
            Assert.False(contract.UpdateContract(1));
            Assert.False(contract.DeleteContract());
            InsuranceCompany company = new InsuranceCompany();
            Assert.Equal(-1, company.InsertInsuranceCompany());
            Assert.False(company.UpdateInsuranceCompany(1));
            Assert.False(company.DeleteInsuranceCompany());
            PolicyHolder holder = new PolicyHolder();
            Assert.Equal(-1, holder.InsertPolicyHolder());
            Assert.False(holder.UpdatePolicyHolder(1));
            Assert.False(holder.DeletePolicyHolder());
        }

        [Fact]
        public void VisitWritesReportFailure()
        {
            CustomerVisits visits = new CustomerVisits();
            // Both visit inserts that return strings report failure as "0", while the other visit
            // inserts use the int -1.
            Assert.Equal("0", visits.InsertVisitMedicalCenter());
            Assert.Equal("0", visits.InsertVisitMedicienWithoutDoctor());
            Assert.Equal(-1, visits.InsertDoctorDiagnosies());
            Assert.Equal(-1, visits.InsertVisitDiseases());
            Assert.Equal(-1, visits.InsertVisitMedicines());
            Assert.Equal(-1, visits.InsertVisitRadiology());
            Assert.Equal(-1, visits.InsertVisitLabTest());
            Assert.Equal(-1, visits.InsertVisitOperation());
            Assert.Equal(-1, visits.InsertVisitDelivery());
            Assert.Equal(-1, visits.InsertVisitRoom());
            Assert.False(visits.UpdateVisitRoom(1));
            Assert.False(visits.UpdateVisitMedicien());
            Assert.False(visits.UpdateDoctorDiagnosies());
            Assert.False(visits.UpdateVisitOperation(1));
            Assert.False(visits.UpdateCustomerPaid());
            Assert.False(visits.CancelCustomerPaid());
        }

        [Fact]
        public void AccountingWritesReportFailure()
        {
            Invoices invoices = new Invoices();
            Assert.Equal(-1, invoices.InsertInvoices());
            Assert.Equal(-1, invoices.InsertCurrency());
            Assert.False(invoices.UpdateCurrency(1));
            Assert.Equal(-1, invoices.InsertBranch());
            Assert.False(invoices.UpdateBranch(1));
            Assert.Equal(-1, invoices.DeleteBranch());
            Assert.Equal(-1, invoices.InsertBankAccount());
            Assert.False(invoices.UpdateBankAccount(1));
            Assert.Equal(-1, invoices.DeleteBankAccount());
            Assert.Equal(-1, invoices.InsertDepartment());
            Assert.False(invoices.UpdateDepartment(1));
            Assert.False(invoices.DeleteDepartment());
            // InsertChartOfAccount returns a string, but its failure value is "-1", not the "0"
            // used by the card and visit inserts.
            Assert.Equal("-1", invoices.InsertChartOfAccount());
            Assert.False(invoices.UpdateChartOfAccount(1));
            Assert.Equal(-1, invoices.DeleteChartOfAccount());
            Assert.Equal(-1, invoices.InsertBank());
            Assert.False(invoices.UpdateBank(1));
            Assert.Equal(-1, invoices.DeleteBank());
            Assert.Equal(-1, invoices.InsertBankBranch());
            Assert.False(invoices.UpdateBankBranch(1));
            Assert.False(invoices.DeleteBankBranch());
            Assert.Equal(-1, invoices.InsertFinancialTrxnsMain());
            Assert.Equal(-1, invoices.InsertBankTrends());
            Assert.Equal(-1, invoices.InsertBeginningBalance());
            Assert.False(invoices.UpdateBeginningBalance(1));
            Assert.Equal(-1, invoices.InsertBudget());
            Assert.False(invoices.UpdateBudget(1));
        }
    }
}

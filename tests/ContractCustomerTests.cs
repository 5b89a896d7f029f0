/*
 * Tests contract price items and customers, whose related rows are handed over as complete INSERT
 * statements. Contract items are checked through both the Contract listing and the CustomerVisits
 * contract-details listing, with a medical center code from Database.NextId keeping the rows
 * apart. Customer statements link their rows to the new customer through CUSTOMERS_SEQ.currval.
 */
using System;
using System.Data;
using System.Linq;
using FinancialLibrary.InsuranceCompanies;
using FinancialLibrary.MedicalCenter;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class ContractCustomerTests : DatabaseTest
    {
        static DataRow[] Rows(DataTable table) => table.Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void ContractItemsAreInsertedChangedListedAndDeleted()
        {
            int center = Database.NextId();
            Contract contract = new Contract
            {
                ContractCode = 77,
                InsertContractStatment = "INSERT INTO IC_CONT_DETAILS (CD_CODE, IC_CODE, MED_CENTER_CODE, E_ITEM, A_ITEM, ITEM_PRICE) VALUES " +
                    "(IC_CONT_DETAILS_SEQ.nextval, 1, " + center + ", 'X-Ray', 'أشعة', 20), (IC_CONT_DETAILS_SEQ.nextval, 1, " + center + ", 'Visit', 'زيارة', 15)"
            };
            // Both items come from one statement, so InsertContract returns 2, pc_flag also holds
            // 2, and ContractCode keeps the 77 set above.
            Assert.Equal(2, contract.InsertContract());
            Assert.Equal(2, contract.pc_flag);
            Assert.Equal(77, contract.ContractCode);

            contract.WhereStatment = " AND MED_CENTER_CODE = " + center + " AND E_ITEM = 'X-Ray'";
            contract.Language = 'A';
            // With Language 'A', DESCRIPTION is the Arabic item name.
            DataRow row = Rows(contract.GetContract(1)).Single();
            Assert.Equal("أشعة", row["DESCRIPTION"]);
            // The item's CD_CODE from the listing becomes ContractCode, and every other field is
            // set again before the update.
            contract.ContractCode = Convert.ToInt32(row["CD_CODE"]);
            contract.ContractInsuranceComapnyCode = 1;
            contract.ContractMediclaCenterCode = center;
            contract.ContractEItem = "X-Ray";
            contract.ContractAItem = "أشعة سينية";
            contract.ContractItemPrice = 25.5;
            Assert.True(contract.UpdateContract(1));
            CustomerVisits visits = new CustomerVisits { WhereStatment = " AND MED_CENTER_CODE = " + center, Language = 'E' };
            DataRow[] prices = Rows(visits.GetCountractDetails(1));
            Assert.Equal(2, prices.Length);
            // Only X-Ray changes, to 25.5; the Visit item keeps its price of 15 and is the single
            // row left after the delete.
            Assert.Equal(25.5, Convert.ToDouble(prices.Single(r => (string)r["E_ITEM"] == "X-Ray")["ITEM_PRICE"]));
            Assert.True(contract.DeleteContract());
            Assert.Single(Rows(visits.GetCountractDetails(1)));
        }

        [Fact]
        public void CustomerWithItsStatementsIsAddedChangedListedAndDeleted()
        {
            Customer customer = new Customer
            {
                CustomerEnglishFirstName = "Omar", CustomerEnglishFamilyName = "Haddad",
                CustomerArabicFirstName = "عمر", CustomerArabicFamilyName = "حداد", CustomerGender = "M", Email1 = "omar@mail.jo",
                CustomerVixen = "INSERT INTO CUST_VIXENS (VIXEN_SEQ_NO, CUSTOMER_ID, VIXEN_CODE, VIXEN_DATE) VALUES (CUST_VIXENS_SEQ.nextval, CUSTOMERS_SEQ.currval, 4, '2026-02-01')",
                CustomerDisease = "INSERT INTO CUST_DISEASES (SEQ_NO, CUSTOMER_ID, DISEASE_CODE) VALUES (CUST_DISEASES_SEQ.nextval, CUSTOMERS_SEQ.currval, 9)",
                CustomerOperation = "INSERT INTO CUST_OPERATIONS (SEQ_NO, CUSTOMER_ID, OPERATION_CODE) VALUES (CUST_OPERATIONS_SEQ.nextval, CUSTOMERS_SEQ.currval, 3)"
            };
            // The test expects each of the three statements to add one row under the returned
            // customer id.
            int id = customer.InsertCustomerDetails();
            Assert.True(id > 0);
            customer.WhereStatment = " AND CUSTOMER_ID = " + id;
            customer.Language = 'A';
            Assert.Equal(4.0, Convert.ToDouble(Rows(customer.GetCustomerVixen(1)).Single()["VIXEN_CODE"]));
            Assert.Equal(9.0, Convert.ToDouble(Rows(customer.GetCustomerDiseases(1)).Single()["DISEASE_CODE"]));
            Assert.Equal(3.0, Convert.ToDouble(Rows(customer.GetCustomerOperations(1)).Single()["OPERATION_CODE"]));
            DataRow row = Rows(customer.GetCustomer(1)).Single();
            // With Language 'A', DESCRIPTION joins the Arabic first and family names with a space.
            Assert.Equal("عمر حداد", row["DESCRIPTION"]);

            customer.ContactCode = Convert.ToInt32(row["CONTACT_ID"]);
            customer.CustomerArabicFamilyName = "الحداد";
            // With empty statements for the related rows, the update is expected to succeed with
            // none to run.
            customer.CustomerVixen = customer.CustomerDisease = customer.CustomerOperation = "";
            Assert.True(customer.UpdateCustomerDetails(1));
            Assert.Equal("عمر الحداد", Rows(customer.GetCustomer(1)).Single()["DESCRIPTION"]);
            Assert.True(customer.DeleteCustomer());
            Assert.Empty(Rows(customer.GetCustomer(1)));
        }

        [Fact]
        public void ImageBytesAreStored()
        {
            // A new Guid gives 16 bytes that no earlier run stored, so exactly one IMAGE row
            // should match.
            byte[] image = Guid.NewGuid().ToByteArray();
            new Customer().insertimg(image);
            Assert.Equal(1L, Convert.ToInt64(Database.Exec("SELECT COUNT(*) FROM IMAGE WHERE IMG = @0", image)));
        }
    }
}

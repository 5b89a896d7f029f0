/*
 * Runs insurance records through insert, list, update and delete against the test database:
 * insurance companies with their contact rows, policy holders, policies with their medical-centre
 * network, and insurance cards. Reads are narrowed by WhereStatment, a SQL fragment starting with
 * " AND ", which the tests set to the code just created. The same object carries every property
 * into later update and delete calls. Keys that are only known after a listing (CONTACT_ID,
 * CARD_ID) are copied back onto the object before those calls.
 */
using System;
using System.Data;
using System.Linq;
using FinancialLibrary.Common;
using FinancialLibrary.InsuranceCompanies;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class InsuranceTests : DatabaseTest
    {
        /// <summary>
        /// Turns a DataTable into an array so that Single and Empty can be used on the rows.
        /// </summary>
        static DataRow[] Rows(DataTable table) => table.Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void InsuranceCompanyWithContactIsAddedChangedListedAndDeleted()
        {
            InsuranceCompany company = new InsuranceCompany { InsuranceCompanyLongEnglishName = "Arab Insurance", InsuranceCompanyLongArabicName = "العربية للتأمين", InsuranceCompanyStatus = "A", Email1 = "info@ai.jo", ID1No = "123" };
            int code = company.InsertInsuranceCompany();
            // The insert both returns the new code and stores it in InsuranceCompanyCode.
            Assert.Equal(code, company.InsuranceCompanyCode);
            company.WhereStatment = " AND INS_COMP_ID = " + code;
            company.Language = 'A';
            // Language 'A' makes DESCRIPTION carry the Arabic long name.
            DataRow row = Rows(company.GetInsuranceCompany(1)).Single();
            Assert.Equal("العربية للتأمين", row["DESCRIPTION"]);
            // The contact id read from the listing is put on the company before the update; the
            // EMAIL_1 check further down reads that contact row back.
            company.ContactCode = Convert.ToInt32(row["CONTACT_ID"]);
            company.InsuranceCompanyLongArabicName = "العربية";
            company.Email1 = "new@ai.jo";
            Assert.True(company.UpdateInsuranceCompany(1));
            Assert.Equal("العربية", Rows(company.GetInsuranceCompany(1)).Single()["DESCRIPTION"]);
            // The contact row is found through ENTITY_ID = company code and ENTITY_TYPE
            // "INSURANCE_COMPS".
            DataRow contact = Rows(new ContactDetails { EntityId = code, EntityType = "INSURANCE_COMPS" }.GetContactDetails(1)).Single();
            Assert.Equal("new@ai.jo", contact["EMAIL_1"]);
            // ID2 was never set on the company and is stored as NULL, so it reads back as DBNull.
            Assert.Equal(DBNull.Value, contact["ID2"]);
            Assert.True(company.DeleteInsuranceCompany());
            // The filter still names the deleted code, so an empty listing shows the row is gone.
            Assert.Empty(Rows(company.GetInsuranceCompany(1)));
        }

        [Fact]
        public void PolicyHolderIsAddedChangedListedAndDeleted()
        {
            PolicyHolder holder = new PolicyHolder { PolicyHolderLongEnglishName = "Bank Staff", PolicyHolderStatus = "A", Mobile1 = "0790000000" };
            int code = holder.InsertPolicyHolder();
            holder.WhereStatment = " AND POL_HOLDER_ID = " + code;
            holder.Language = 'E';
            // CONTACT_ID has to be taken from the listing before UpdatePolicyHolder, as for the
            // company above.
            holder.ContactCode = Convert.ToInt32(Rows(holder.GetPolicyHolder(1)).Single()["CONTACT_ID"]);
            holder.PolicyHolderLongEnglishName = "Bank Employees";
            Assert.True(holder.UpdatePolicyHolder(1));
            Assert.Equal("Bank Employees", Rows(holder.GetPolicyHolder(1)).Single()["DESCRIPTION"]);
            Assert.True(holder.DeletePolicyHolder());
            Assert.Empty(Rows(holder.GetPolicyHolder(1)));
        }

        [Fact]
        public void PolicyAndItsNetworkAreAddedChangedListedAndDeleted()
        {
            Policy policy = new Policy { InsuranceComapnyId = 1, InsurancePolicyEnglishName = "Gold", InsurancePolicyArabicName = "ذهبي", InsurancePolicySurgeryCeiling = 5000 };
            int code = policy.InsertInsurancePolicy();
            Assert.Equal(code, policy.InsurancePolicyCode);
            policy.InsurancePolicyEnglishName = "Gold Plus";
            policy.InsurancePolicySurgeryCeiling = 7000;
            Assert.True(policy.UpdateInsurancePolicy(1));
            // The POLICY_ID filter is set here for the policy listing that follows.
            policy.WhereStatment = " AND POLICY_ID = " + code;
            policy.Language = 'E';
            DataRow row = Rows(policy.GetInsurancePolicy(1)).Single();
            Assert.Equal("Gold Plus", row["DESCRIPTION"]);
            Assert.Equal(7000.0, Convert.ToDouble(row["SURGERY_CEILING"]));

            policy.GrantPolicyCode = code;
            policy.GrantMedicalCenterCode = 11;
            // Links this policy to medical centre 11; the returned grant id must be positive.
            int grant = policy.InsertPolicyGranting();
            Assert.True(grant > 0);
            policy.GrantMedicalCenterCode = 12;
            Assert.True(policy.UpdatePolicyNetwork(1));
            // Network rows carry the policy as POLICY_CODE, not POLICY_ID, so the filter is
            // replaced before listing grants.
            policy.WhereStatment = " AND POLICY_CODE = " + code;
            Assert.Equal(12.0, Convert.ToDouble(Rows(policy.GetPolicyGranting(1)).Single()["MEDICAL_CENTER_CODE"]));
            Assert.True(policy.DeletePolicyNetwork());
            Assert.Empty(Rows(policy.GetPolicyGranting(1)));
            Assert.True(policy.DeleteInsurancePolicy());
        }

        /// <summary>
        /// Reads the stored card with a fresh Card that only has a CARD_NO filter, independent of
        /// the object under test; CARD_NO is compared as quoted text.
        /// </summary>
        static DataRow CardRow(string cardNo) =>
            Rows(new Card { WhereStatment = " AND CARD_NO = '" + cardNo + "'" }.GetInsuranceCard(1)).Single();

        [Fact]
        public void CardIsIssuedChangedCeilingedAndDeleted()
        {
            // The holder comes from NextId so that no other card shares it.
            Card card = new Card { PolicyCode = 1, CustomerNumber = 5, PolicyHolder = Database.NextId(), StartDate = "2026-01-01", ExpiryDate = "2026-12-31", Yearly_Ceiling = 1000 };
            string cardNo = card.InsertCard();
            Assert.Equal(cardNo, card.CardNo);
            DataRow row = CardRow(cardNo);
            // A newly issued card is stored with lower-case status "a".
            Assert.Equal("a", row["STATUS"]);
            // CARD_ID from the listing must be on the object before any of the update calls below.
            card.CardId = Convert.ToInt32(row["CARD_ID"]);
            card.CustomerNumber = 6;
            Assert.True(card.UpdateInsuranceCard(1));
            Assert.Equal(6.0, Convert.ToDouble(CardRow(cardNo)["CUSTOMER_NO"]));
            card.ExpiryDate = "2027-12-31";
            // Renewal writes the new expiry date, and the row gives back the same text,
            // "2027-12-31".
            Assert.True(card.RenewInsuranceACard(1));
            Assert.Equal("2027-12-31", CardRow(cardNo)["EXPIRY_DATE"]);
            card.Yearly_Ceiling = 2000;
            card.Surgery_Ceiling = 300;
            // UpdateInsuranceCardCeiling stores the yearly ceiling of 2000, which is then checked;
            // UpdateCardCeiling afterwards stores the surgery ceiling of 400.
            Assert.True(card.UpdateInsuranceCardCeiling(1));
            Assert.Equal(2000.0, Convert.ToDouble(CardRow(cardNo)["YEARLY_CEILING"]));
            card.Surgery_Ceiling = 400;
            Assert.True(card.UpdateCardCeiling(1));
            Assert.Equal(400.0, Convert.ToDouble(CardRow(cardNo)["SURGERY_CEILING"]));
            Assert.True(card.DeleteInsuranceCard());
            Assert.Empty(Rows(new Card { WhereStatment = " AND CARD_NO = '" + cardNo + "'" }.GetInsuranceCard(1)));
        }

        [Fact]
        public void GroupRenewalAndDeactivationTouchThatHolderOnly()
        {
            int holder = Database.NextId();
            Card first = new Card { PolicyCode = 1, PolicyHolder = holder, ExpiryDate = "2026-12-31" };
            string firstNo = first.InsertCard();
            // A second card under holder + 1 is the control that the group calls must leave alone.
            string otherNo = new Card { PolicyCode = 1, PolicyHolder = holder + 1, ExpiryDate = "2026-12-31" }.InsertCard();
            first.ExpiryDate = "2028-06-30";
            // Both group calls work through first's PolicyHolder: renew sets every card of that
            // holder to 2028-06-30, and deactivate sets the status to "i".
            Assert.True(first.RenewGroupInsuranceCard(1));
            Assert.True(first.DeactivateGroupInsuranceCard(1));
            Assert.Equal("2028-06-30", CardRow(firstNo)["EXPIRY_DATE"]);
            Assert.Equal("i", CardRow(firstNo)["STATUS"]);
            // The other holder's card keeps its expiry 2026-12-31 and status "a".
            Assert.Equal("2026-12-31", CardRow(otherNo)["EXPIRY_DATE"]);
            Assert.Equal("a", CardRow(otherNo)["STATUS"]);
        }
    }
}

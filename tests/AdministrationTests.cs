/*
 * Exercises the administration records (countries, cities, diseases and medicine companies)
 * through insert, update, listing and delete, plus InsertExecutedStatment, which is given a
 * caller's own SQL text. Listings are narrowed with a WhereStatment filter or with values from
 * Database.NextId. Errors from the server are expected to surface as OracleException carrying the
 * server's message.
 */
using System;
using System.Data;
using System.Linq;
using FinancialLibrary.Administration;
using FinancialLibrary.Common;
using Oracle.DataAccess.Client;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class AdministrationTests : DatabaseTest
    {
        static DataRow[] Rows(DataTable table) => table.Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void CountryIsAddedChangedListedAndDeleted()
        {
            Country country = new Country { CountrySymbol = "JO", CountryISINCode = "400", EnCountryDesc = "Jordan", ArCountryDesc = "الأردن", UserGroup = "G", UserName = "U", TermId = "T" };
            int id = country.InsertCountry();
            // InsertCountry both returns the new id and stores it in CountryId.
            Assert.Equal(id, country.CountryId);
            country.EnCountryDesc = "Hashemite Kingdom of Jordan";
            country.UpdateCountry(1);
            country.WhereStatment = " AND COUNTRY_ID = " + id;
            // One row is read in both languages: the English description shows the change, and the
            // Arabic one is untouched.
            country.Language = 'E';
            Assert.Equal("Hashemite Kingdom of Jordan", Rows(country.GetCountry(1)).Single()["DESCRIPTION"]);
            country.Language = 'A';
            Assert.Equal("الأردن", Rows(country.GetCountry(1)).Single()["DESCRIPTION"]);
            // DeleteCountry returns the rows removed: 1 the first time, and 0 once the row is
            // gone.
            Assert.Equal(1, country.DeleteCountry());
            Assert.Empty(Rows(country.GetCountry(1)));
            Assert.Equal(0, country.DeleteCountry());
        }

        [Fact]
        public void FilterReturnsOnlyMatchingCountries()
        {
            string symbol = "S" + Database.NextId();
            new Country { CountrySymbol = symbol, EnCountryDesc = "A" }.InsertCountry();
            // The second symbol extends the first, so the single-row check shows the filter
            // matches the symbol exactly, not as a prefix.
            new Country { CountrySymbol = symbol + "x", EnCountryDesc = "B" }.InsertCountry();
            Country filter = new Country { WhereStatment = " AND SYMBOL = '" + symbol + "'", Language = 'E' };
            Assert.Equal("A", Rows(filter.GetCountry(1)).Single()["DESCRIPTION"]);
        }

        [Fact]
        public void CallersStatementRunsAsGivenAndReturnsItsRowCount()
        {
            string symbol = "X" + Database.NextId();
            Country country = new Country { InsertExecutedStatmentsql = "INSERT INTO COUNTRIES (COUNTRY_ID, SYMBOL) VALUES (COUNTRIES_SEQ.nextval, '" + symbol + "'), (COUNTRIES_SEQ.nextval, '" + symbol + "')" };
            // One INSERT statement adds two rows, so the count returned is 2.
            Assert.Equal(2, country.InsertExecutedStatment());
            // COUNT(*) comes back as a long, hence 2L.
            Assert.Equal(2L, Database.Exec("SELECT COUNT(*) FROM COUNTRIES WHERE SYMBOL = @0", symbol));
            // A Customer takes a caller's statement the same way; deleting both rows returns 2 and
            // also clears them away.
            FinancialLibrary.InsuranceCompanies.Customer customer = new FinancialLibrary.InsuranceCompanies.Customer { InsertExecutedStatmentsql = "DELETE FROM COUNTRIES WHERE SYMBOL = '" + symbol + "'" };
            Assert.Equal(2, customer.InsertExecutedStatment());
        }

        [Fact]
        public void FailingCallersStatementRaisesTheError()
        {
            Country country = new Country { InsertExecutedStatmentsql = "INSERT INTO NO_SUCH_TABLE VALUES (1)" };
            OracleException error = Assert.Throws<OracleException>(() => country.InsertExecutedStatment());
            // The server's message names the missing table; case is ignored in the check.
            Assert.Contains("NO_SUCH_TABLE", error.Message, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void CityIsAddedChangedListedByStateAndDeleted()
        {
            int state = Database.NextId();
            // NextId gives this city a state no other row has, and the Irbid city goes under the
            // next state. No WhereStatment is set, so StateId is expected to narrow GetCity to the
            // Amman row.
            ServicesLib city = new ServicesLib { CountryId = 1, StateId = state, CitySymbol = "AMM", EnCityDesc = "Amman", ArCityDesc = "عمان" };
            int id = city.InsertCity();
            new ServicesLib { CountryId = 1, StateId = state + 1, EnCityDesc = "Irbid" }.InsertCity();
            // CityId is set by hand from the returned id before the update.
            city.CityId = id;
            city.EnCityDesc = "Amman City";
            city.UpdateCity(1);
            city.Language = 'E';
            Assert.Equal("Amman City", Rows(city.GetCity(1)).Single()["DESCRIPTION"]);
            Assert.Equal(1, city.DeleteCity());
            Assert.Empty(Rows(city.GetCity(1)));
        }

        [Fact]
        public void DiseaseIsAddedChangedListedAndDeleted()
        {
            Disease disease = new Disease { EnglishName = "Flu", ArabicName = "انفلونزا", Status = "A", Class = "V" };
            int code = disease.InsertDiseases();
            disease.EnglishName = "Influenza";
            Assert.True(disease.UpdateDiseases(1));
            disease.WhereStatment = " AND DS_CODE = " + code;
            disease.Language = 'E';
            Assert.Equal("Influenza", Rows(disease.GetDiseases(1)).Single()["DESCRIPTION"]);
            Assert.True(disease.DeleteDiseases());
            Assert.Empty(Rows(disease.GetDiseases(1)));
        }

        [Fact]
        public void MedicineCompanyKeepsItsContactRow()
        {
            MedicineCompanies company = new MedicineCompanies { EnglishName = "Pharma", ArabicName = "فارما", CompanyType = "L", Status = "A", Email1 = "info@pharma.jo", CountryId = 1 };
            int id = company.InsertMedicineCompany();
            company.WhereStatment = " AND MEDICINE_COMPANY_ID = " + id;
            company.Language = 'E';
            DataRow row = Rows(company.GetMedicineCompany(1)).Single();
            // The contact id is read from the listing into ContactCode before the update. The
            // contact listing then expects a single row with the new email, so the update is
            // expected to change that contact rather than add another.
            company.ContactCode = Convert.ToInt32(row["CONTACT_ID"]);
            company.EnglishName = "Pharma Ltd";
            company.Email1 = "sales@pharma.jo";
            company.UpdateMedicineCompany(1);
            Assert.Equal("Pharma Ltd", Rows(company.GetMedicineCompany(1)).Single()["DESCRIPTION"]);
            DataTable contacts = new ContactDetails { EntityId = id, EntityType = "MEDICINE_COMPANIES" }.GetContactDetails(1);
            Assert.Equal("sales@pharma.jo", Rows(contacts).Single()["EMAIL_1"]);
            Assert.True(company.DeleteMedicineCompany());
            Assert.Empty(Rows(company.GetMedicineCompany(1)));
        }
    }
}

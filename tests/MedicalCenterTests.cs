/*
 * Drives the medical-centre visit workflow against the test database. It opens visits and attaches
 * diagnoses, diseases, medicines, radiology, lab tests, deliveries, operations and rooms. It then
 * marks payment, confirms lines and lists visits and vaccinations for follow-up. Many item inserts
 * run SQL text that the caller places on the visit object (InsertMedicines, InsertDisease and
 * others), so the tests write those statements with the visit's form number as a quoted string.
 * OpenVisit opens a new visit and filters later Get calls on that object to its own
 * FORM_VISIT_CODE. A second visit can therefore serve as a control whose listings must stay empty.
 */
using System;
using System.Data;
using System.Linq;
using FinancialLibrary.InsuranceCompanies;
using FinancialLibrary.MedicalCenter;
using FinancialLibrary.Monitoring;
using Xunit;

namespace FinancialLibrary.Tests
{
    public class MedicalCenterTests : DatabaseTest
    {
        static DataRow[] Rows(DataTable table) => table.Rows.Cast<DataRow>().ToArray();

        /// <summary>
        /// Opens a visit and keeps the form number that InsertVisitMedicalCenter returns; the
        /// filter below depends on it, so it must be set first.
        /// </summary>
        static CustomerVisits OpenVisit(int doctor = 3)
        {
            CustomerVisits visit = new CustomerVisits { CustomerNumber = 8, MedicalCenterCode = 2, DoctorCode = doctor, MedicalVisitType = "C", CardNo = "100", UserName = "U" };
            visit.FormNo = visit.InsertVisitMedicalCenter();
            // FORM_VISIT_CODE is compared as text, so the form number is quoted.
            visit.WhereStatment = " AND FORM_VISIT_CODE = '" + visit.FormNo + "'";
            visit.Language = 'E';
            return visit;
        }

        [Fact]
        public void VisitIsOpenedAndListedByItsFormNumber()
        {
            CustomerVisits visit = OpenVisit();
            Assert.False(string.IsNullOrEmpty(visit.FormNo));
            DataRow row = Rows(visit.GetVisit(1)).Single();
            Assert.Equal(8.0, Convert.ToDouble(row["CUSTOMER_NO"]));
            Assert.Equal("100", row["CARD_NO"]);
        }

        [Fact]
        public void PharmacyVisitRunsItsMedicineStatement()
        {
            CustomerVisits visit = new CustomerVisits { CustomerNumber = 8, MedicalCenterCode = 4, DoctorCode = 0,
                SqlStatment = "INSERT INTO CHV_MEDICINES (MEDI_SEQ_NO, FORM_VISIT_CODE, MEDICINE_CODE) VALUES (CHV_MEDICINES_SEQ.nextval, CAST(MD_VISITS_SEQ.currval AS VARCHAR(20)), 55)" };
            string form = visit.InsertVisitMedicienWithoutDoctor();
            visit.WhereStatment = " AND FORM_VISIT_CODE = '" + form + "'";
            Assert.Equal(55.0, Convert.ToDouble(Rows(visit.GetVisitMedicienWithOutDoc(1)).Single()["MEDICINE_CODE"]));
            // The pharmacy call also creates exactly one visit row under the returned form number.
            Assert.Single(Rows(visit.GetVisit(1)));
        }

        [Fact]
        public void DiagnosisWithItsDiseasesIsAddedChangedAndListed()
        {
            CustomerVisits visit = OpenVisit();
            visit.DoctorDiagnosiesResult = "Flu";
            visit.DoctorDiagnosiesTotalCost = 30;
            // The caller's CHV_DISEASES insert is run by InsertDoctorDiagnosies, which also
            // returns the new diagnosis code and stores it in DoctorDiagnosiesCode.
            visit.InsertDisease = "INSERT INTO CHV_DISEASES (VISIT_DISEASE_SEQ_NO, FORM_VISIT_CODE, DISEASE_CODE) VALUES (CHV_DISEASES_SEQ.nextval, '" + visit.FormNo + "', 7)";
            int code = visit.InsertDoctorDiagnosies();
            Assert.Equal(code, visit.DoctorDiagnosiesCode);
            visit.DoctorDiagnosiesResult = "Influenza";
            // UpdateDoctorDiagnosies also runs this caller-supplied statement; the REMARKS check
            // below shows that it did.
            visit.UpdateDiseasesStatment = "UPDATE CHV_DISEASES SET REMARKS = 'seen' WHERE FORM_VISIT_CODE = '" + visit.FormNo + "'";
            Assert.True(visit.UpdateDoctorDiagnosies());
            Assert.Equal("Influenza", Rows(visit.GetDoctorDiagnosies(1)).Single()["RESULTS"]);
            Assert.Equal("seen", Rows(visit.GetVisitDiseases(1)).Single()["REMARKS"]);
        }

        [Fact]
        public void VisitDiseaseIsStoredAndItsCodeReturned()
        {
            CustomerVisits visit = OpenVisit();
            visit.DiseaseCode = 12;
            visit.DiseasesRemark = "chronic";
            // The returned code is the new row's VISIT_DISEASE_SEQ_NO, as the check below
            // compares.
            int code = visit.InsertVisitDiseases();
            Assert.True(code > 0);
            DataRow row = Rows(visit.GetVisitDiseases(1)).Single();
            Assert.Equal((double)code, Convert.ToDouble(row["VISIT_DISEASE_SEQ_NO"]));
            Assert.Equal("chronic", row["REMARKS"]);
        }

        [Fact]
        public void VisitItemsRunTheCallersStatementsAndListUnderTheirFormOnly()
        {
            CustomerVisits visit = OpenVisit();
            // This second visit stays empty and proves that the item listings filter by form
            // number.
            CustomerVisits other = OpenVisit();
            string f = "'" + visit.FormNo + "'";
            // One INSERT with two value tuples, so InsertVisitMedicines reports 2 affected rows,
            // while each of the other statements reports 1.
            visit.InsertMedicines = "INSERT INTO CHV_MEDICINES (MEDI_SEQ_NO, FORM_VISIT_CODE, MEDICINE_CODE, DOSE) VALUES (CHV_MEDICINES_SEQ.nextval, " + f + ", 1, '2x1'), (CHV_MEDICINES_SEQ.nextval, " + f + ", 2, '1x3')";
            visit.InsertRadiology = "INSERT INTO CHV_RADIOLOGY (RADIOLOGY_SEQ_NO, FORM_VISIT_CODE, RADIOLOGY_CODE) VALUES (CHV_RADIOLOGY_SEQ.nextval, " + f + ", 3)";
            visit.InsertLabTest = "INSERT INTO CHV_LAB_TESTS (LAB_SEQ_NO, FORM_VISIT_CODE, LAB_TEST_CODE) VALUES (CHV_LAB_TESTS_SEQ.nextval, " + f + ", 4)";
            visit.InsertDelivery = "INSERT INTO CHV_DELIVERY (DELIVERY_SEQ_NO, FORM_VISIT_CODE, DELIVERY_TYPE) VALUES (CHV_DELIVERY_SEQ.nextval, " + f + ", 'N')";
            Assert.Equal(2, visit.InsertVisitMedicines());
            Assert.Equal(1, visit.InsertVisitRadiology());
            Assert.Equal(1, visit.InsertVisitLabTest());
            Assert.Equal(1, visit.InsertVisitDelivery());
            DataRow[] medicines = Rows(visit.GetVisitMedicien(1));
            // The doses are compared in order, so the listing must return the medicine rows in
            // insert order: "2x1" then "1x3".
            Assert.Equal(new[] { "2x1", "1x3" }, medicines.Select(r => (string)r["DOSE"]));
            Assert.Single(Rows(visit.GetVisitRadiology(1)));
            Assert.Single(Rows(visit.GetVisitLabTest(1)));
            Assert.Equal("N", Rows(visit.GetVisitDelivery(1)).Single()["DELIVERY_TYPE"]);
            Assert.Empty(Rows(other.GetVisitMedicien(1)));
            Assert.Empty(Rows(other.GetVisitRadiology(1)));

            // The medicine update targets one line by its MEDI_SEQ_NO, taken from the first listed
            // row.
            visit.MediciensVisitCode = Convert.ToInt32(medicines[0]["MEDI_SEQ_NO"]);
            visit.MedicinesTotalCost = 12.5;
            // On a medicine line, MedicalCenterCode is written to PHARMACE_CODE, as the check
            // below shows with 9.
            visit.MedicalCenterCode = 9;
            Assert.True(visit.UpdateVisitMedicien());
            // Single takes a predicate here because the visit still has two medicine rows.
            DataRow changed = Rows(visit.GetVisitMedicien(1)).Single(r => Convert.ToInt32(r["MEDI_SEQ_NO"]) == visit.MediciensVisitCode);
            Assert.Equal(12.5, Convert.ToDouble(changed["TOTAL_COST"]));
            Assert.Equal(9.0, Convert.ToDouble(changed["PHARMACE_CODE"]));
        }

        [Fact]
        public void OperationsAndRoomsAreAddedChangedAndListed()
        {
            CustomerVisits visit = OpenVisit();
            visit.OperationCode = 5;
            visit.OperationVisitStatus = "P";
            int operation = visit.InsertVisitOperation();
            // Changing the status from "P" to "D" and then updating shows that
            // UpdateVisitOperation writes STATUS.
            visit.OperationVisitStatus = "D";
            Assert.True(visit.UpdateVisitOperation(1));
            Assert.Equal("D", Rows(visit.GetVisitOperation(1)).Single()["STATUS"]);
            Assert.Equal((double)operation, Convert.ToDouble(Rows(visit.GetVisitOperation(1)).Single()["OPERATION_SEQ_NO"]));

            visit.RoomCode = 201;
            visit.VisitRoomEntrDate = "2026-03-01";
            // The room's return value is not needed here, because the form filter alone finds the
            // row.
            visit.InsertVisitRoom();
            visit.VisitRoomExitDate = "2026-03-04";
            Assert.True(visit.UpdateVisitRoom(1));
            Assert.Equal("2026-03-04", Rows(visit.GetVisitRoom(1)).Single()["EXIT_DATE"]);
        }

        [Fact]
        public void PaymentIsMarkedAndCancelled()
        {
            CustomerVisits visit = OpenVisit();
            // The payment calls need VISIT_ID, which is read from the visit listing.
            visit.VisitCode = Convert.ToInt32(Rows(visit.GetVisit(1)).Single()["VISIT_ID"]);
            visit.Cases = "CASH";
            Assert.True(visit.UpdateCustomerPaid());
            // Marking payment sets PAID_FLAG to 1, and cancelling sets it back to 0.
            Assert.Equal(1.0, Convert.ToDouble(Rows(visit.GetCustomerPaid(1)).Single()["PAID_FLAG"]));
            Assert.True(visit.CancelCustomerPaid());
            Assert.Equal(0.0, Convert.ToDouble(Rows(visit.GetCustomerPaid(1)).Single()["PAID_FLAG"]));
        }

        [Fact]
        public void ConfirmedLinesNoLongerAwaitConfirmation()
        {
            CustomerVisits visit = OpenVisit();
            string f = "'" + visit.FormNo + "'";
            visit.OperationCode = 5;
            int operation = visit.InsertVisitOperation();
            int room = visit.InsertVisitRoom();
            // The radiology, lab and medicine lines get an empty or missing CONFIRME, so they show
            // up as awaiting confirmation.
            visit.InsertRadiology = "INSERT INTO CHV_RADIOLOGY (RADIOLOGY_SEQ_NO, FORM_VISIT_CODE, CONFIRME) VALUES (CHV_RADIOLOGY_SEQ.nextval, " + f + ", '')";
            visit.InsertLabTest = "INSERT INTO CHV_LAB_TESTS (LAB_SEQ_NO, FORM_VISIT_CODE) VALUES (CHV_LAB_TESTS_SEQ.nextval, " + f + ")";
            visit.InsertMedicines = "INSERT INTO CHV_MEDICINES (MEDI_SEQ_NO, FORM_VISIT_CODE) VALUES (CHV_MEDICINES_SEQ.nextval, " + f + ")";
            visit.InsertVisitRadiology();
            visit.InsertVisitLabTest();
            visit.InsertVisitMedicines();

            // The confirmation object has its own filter on the same form, and Status "Y" is the
            // value the updates write.
            OperationConfirmation confirm = new OperationConfirmation { FormNo = visit.FormNo, Status = "Y", WhereStatment = " AND FORM_VISIT_CODE = " + f, Language = 'E' };
            // Each Get lists only lines still awaiting confirmation; the sequence numbers read
            // here are then used by the matching Update calls.
            confirm.SeqOperation = Convert.ToInt32(Rows(confirm.GetOperationConfirmation(1)).Single()["OPERATION_SEQ_NO"]);
            confirm.SeqRoom = Convert.ToInt32(Rows(confirm.GetRoomConfirmation(1)).Single()["ROOM_SEQ_NO"]);
            confirm.SeqRadiology = Convert.ToInt32(Rows(confirm.GetRadiologyConfirmation(1)).Single()["RADIOLOGY_SEQ_NO"]);
            confirm.SeqLab = Convert.ToInt32(Rows(confirm.GetLabConfirmation(1)).Single()["LAB_SEQ_NO"]);
            confirm.SeqMedicine = Convert.ToInt32(Rows(confirm.GetMedicineConfirmation(1)).Single()["MEDI_SEQ_NO"]);
            // The ids returned by InsertVisitOperation and InsertVisitRoom match what the
            // confirmation listings report.
            Assert.Equal(operation, confirm.SeqOperation);
            Assert.Equal(room, confirm.SeqRoom);
            Assert.True(confirm.UpdateOperationConfirmation(1));
            Assert.True(confirm.UpdateRoomConfirmation(1));
            Assert.True(confirm.UpdateRadiologyConfirmation(1));
            Assert.True(confirm.UpdateLabsConfirmation(1));
            Assert.True(confirm.UpdateMedicineConfirmation(1));
            // After confirming, every awaiting list is empty and the operation row holds CONFIRME
            // "Y".
            Assert.Empty(Rows(confirm.GetOperationConfirmation(1)));
            Assert.Empty(Rows(confirm.GetRoomConfirmation(1)));
            Assert.Empty(Rows(confirm.GetRadiologyConfirmation(1)));
            Assert.Empty(Rows(confirm.GetLabConfirmation(1)));
            Assert.Empty(Rows(confirm.GetMedicineConfirmation(1)));
            Assert.Equal("Y", Rows(visit.GetVisitOperation(1)).Single()["CONFIRME"]);
        }

        [Fact]
        public void VisitsAndVaccinationsAreListedForFollowUp()
        {
            Customer customer = new Customer { CustomerEnglishFirstName = "Lina", CustomerEnglishFamilyName = "Saleh",
                CustomerVixen = "INSERT INTO CUST_VIXENS (VIXEN_SEQ_NO, CUSTOMER_ID, VIXEN_CODE, NEXT_DATE) VALUES (CUST_VIXENS_SEQ.nextval, CUSTOMERS_SEQ.currval, 2, '2027-01-01')" };
            int id = customer.InsertCustomerDetails();
            // A fresh centre code from NextId makes the MD_CODE filter match only this visit.
            int center = Database.NextId();
            new CustomerVisits { CustomerNumber = id, MedicalCenterCode = center }.InsertVisitMedicalCenter();
            VisitMointoring monitoring = new VisitMointoring { WhereStatment = " AND MD_CODE = " + center, Language = 'E' };
            // DESCRIPTION joins the English first and family names with a space: "Lina" + " " +
            // "Saleh" gives "Lina Saleh".
            Assert.Equal("Lina Saleh", Rows(monitoring.GetVisitMointoring(1)).Single()["DESCRIPTION"]);
            monitoring.WhereStatment = " AND CUSTOMER_ID = " + id;
            Assert.Equal("2027-01-01", Rows(monitoring.GetVisitVixenMointoring(1)).Single()["NEXT_DATE"]);
        }
    }
}

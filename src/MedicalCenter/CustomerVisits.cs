/*
 * Keeps the data for one medical-center visit and its child records (diagnosis, diseases,
 * medicines, radiology, lab tests, operations, deliveries, rooms and customer payments) in
 * settable fields, and moves that data to and from an Oracle database through stored procedures. A
 * caller sets properties and then calls one method. That method opens its own connection through
 * ConnectionOracle, binds the fields it needs as procedure parameters, runs one procedure and
 * disconnects in a finally block. Insert methods copy the procedure's output key back into a
 * field, and later calls read that field. The visit insert that fills the form number therefore
 * has to run before the child inserts and updates that send it, unless FormNo is set directly.
 * Read methods return a DataTable filled from a ref cursor, shaped by the language, where text and
 * data-type number held on the instance.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;
using FinancialLibrary.General;

namespace FinancialLibrary.MedicalCenter
{
    /// <summary>
    /// Instances keep state and are never reset between calls. Every field keeps its last value,
    /// including keys written back by the insert methods. If one object is reused for a second
    /// visit, any property the caller does not set again is sent with its old value.
    /// </summary>
    public class CustomerVisits
    {
        #region "Mmebers"

        /// <summary>
        /// Sent as prmlang to every read procedure and to both payment procedures. The caller can
        /// override the 'E' default through Language.
        /// </summary>
        private char cLanguage = 'E';
        /// <summary>
        /// Passed unchanged as prmWHERE to every read procedure. The procedure decides how this
        /// text is used, and when the caller sets nothing, the empty string is what gets sent.
        /// </summary>
        private string sWhereStatment = "";
        /// <summary>
        /// Bound as the user-group value by most insert and update calls. The read procedures never
        /// receive it, and neither does UpdateVisitMedicien or UpdateVisitOperation.
        /// </summary>
        private string sUserGroup = "";
        /// <summary>
        /// Bound as the user value by the same calls that send the user group. The two visit
        /// inserts read it through the UserName property, which returns this same field.
        /// </summary>
        private string sUserName = "";
        /// <summary>
        /// Bound as the terminal id alongside the user values. The visit inserts reach it through
        /// TermId, and other calls read the field directly, so both routes send the same value.
        /// </summary>
        private string sTermId = "";
        /// <summary>
        /// Shared visit form key. InsertVisitMedicalCenter and InsertVisitMedicienWithoutDoctor
        /// write it from their pc_form_generated output, or write "0" when the output cannot be
        /// read or no connection opens. The diagnosis, disease, operation and room inserts and
        /// updates send it as the form visit code, so a "0" left here flows into those calls
        /// unchanged.
        /// </summary>
        private string sFormNo = "";
        /// <summary>
        /// Key sent as pc_Id by UpdateCustomerPaid and CancelCustomerPaid. No method in this class
        /// writes it, so the caller sets it through VisitCode before either payment call.
        /// </summary>
        private int iVisitCode;
        /// <summary>
        /// Sent as pc_Card_No by both visit inserts. It stays empty unless CardNo is set.
        /// </summary>
        private string sCardNo = "";


        /// <summary>
        /// Sent as pc_CUSTOMER_NO by both visit inserts. The default value 0 is bound if the caller
        /// never sets CustomerNumber.
        /// </summary>
        private int iCustomerNumber;
        /// <summary>
        /// Sent as pc_Case by both payment procedures, and the same value goes to the update and
        /// the cancel call.
        /// </summary>
        private string sCases = "";//to know open or close current case

        /// <summary>
        /// Sent as pc_MD_TYPE by both visit inserts.
        /// </summary>
        private string sMedicalVisitType = "";
        private string sMedicalVisitStatus = "";
        /// <summary>
        /// Sent as pc_patient_status by both visit inserts.
        /// </summary>
        private string sPatientStatus = "";
        /// <summary>
        /// Sent as pc_Doctor_type by both visit inserts. The codes listed on the DoctorType
        /// property are not checked here, so any text is passed through.
        /// </summary>
        private string sDoctorType = "";
        /// <summary>
        /// Bound only by InsertVisitMedicienWithoutDoctor, as the Varchar2 input Pc_Sql_Statment
        /// with a declared Size of 8000. The caller builds its content, and this class does not
        /// inspect it.
        /// </summary>
        private string sSqlStatment = "";
        /// <summary>
        /// Sent as pc_DOCTOR_CODE by both visit inserts and by the diagnosis insert and update. One
        /// value therefore serves the visit and its diagnosis when they are inserted on the same
        /// instance.
        /// </summary>
        private int iDoctorCode;
        /// <summary>
        /// A single flag shared by the diagnosis, operation and room inserts. If a caller runs
        /// several of these on one instance, each call receives the same value unless PaidFlag is
        /// changed between calls. None of the update calls send it.
        /// </summary>
        private int iPaidFlag;
        private int iMedicalVisitCode;
        /// <summary>
        /// Carries two meanings depending on the call. Both visit inserts send it as pc_MD_CODE,
        /// and UpdateVisitMedicien sends it as pc_pharmace_code. Set it to the right kind of code
        /// before each call.
        /// </summary>
        private int iMedicalCenterCode;



        #region chv_doc_diagnosies

        /// <summary>
        /// InsertDoctorDiagnosies overwrites this with the new key, or with -1.
        /// UpdateDoctorDiagnosies sends it as pc_DIAG_SEQ_NO. After a failed insert on the same
        /// instance, an update would be keyed by -1 unless DoctorDiagnosiesCode is set again.
        /// </summary>
        private int iDoctorDiagnosiesCode;
        private string sDoctorDiagnosiesResult = "";
        private string sDoctorDiagnosiesRemark = "";
        private string sDoctorDiagnosiesStatus = "";
        /// <summary>
        /// The three diagnosis cost values are bound as doubles and are not checked against each
        /// other. For example, a total of 100 with 80 insurance-paid and 30 customer-paid is sent
        /// exactly as given.
        /// </summary>
        private double dDoctorDiagnosiesTotalCost;
        private double dDoctorDiagnosiesInsurancePaidCost;
        private double dDoctorDiagnosiesCutomerPaidCost;
        #endregion

        #region chv_diseases
        /// <summary>
        /// Public storage behind ItemValue. Code can change it directly or through the property,
        /// and both routes touch the same value.
        /// </summary>
        public int iItemValue;
        /// <summary>
        /// InsertVisitDiseases writes this from its prm_id output, or writes -1 when no connection
        /// opens or the output is not an integer.
        /// </summary>
        private int iVisitDiseaseCode;
        /// <summary>
        /// Sent as pc_DISEASE_CODE by InsertVisitDiseases, one disease per call.
        /// </summary>
        private int iDiseaseCode;
        private string sDiseasesRemark = "";
        private string sDiseasesStatus = "";
        /// <summary>
        /// Text sent as Pc_insert_Diseases with InsertDoctorDiagnosies, so a diagnosis and its
        /// disease list travel in one procedure call. InsertVisitDiseases is the separate one-row
        /// route through DiseaseCode, DiseasesRemark and DiseasesStatus.
        /// </summary>
        private string sInsertDisease = "";
        /// <summary>
        /// Counterpart of sInsertDisease for UpdateDoctorDiagnosies, bound as Pc_Update_Diseases
        /// with a declared Size of 8000.
        /// </summary>
        private string sUpdateDiseasesStatment = "";
        #endregion

        #region chv_medicines

        private int iVisitMedicinesCode;
        private string sMedicinesRepeatedStatus = "";
        /// <summary>
        /// Batch text for InsertVisitMedicines. It is bound as a Clob, unlike the radiology,
        /// lab-test and delivery batches, which are Varchar2 inputs declared at 8000. This lets a
        /// medicine batch exceed that length.
        /// </summary>
        private string sInsertMedicines = "";
        /// <summary>
        /// Result of InsertVisitMedicines. It holds whatever integer the procedure returns as
        /// pc_flag, or -1 when no connection opens or the output cannot be read as an int.
        /// </summary>
        private int ipc_flag;
        /// <summary>
        /// Key sent as pc_MEDI_SEQ_NO by UpdateVisitMedicien. No method here writes it, so the
        /// caller sets MediciensVisitCode before that update.
        /// </summary>
        private int iMediciensVisitCode;
        private int iMedicinesId;
        private string sMedicinesDose = "";
        private string sMedicinesStatus = "";
        private string sMedicinesRemark = "";
        /// <summary>
        /// The three medicine cost values are sent only by UpdateVisitMedicien, and are not checked
        /// against each other.
        /// </summary>
        private double dMedicinesTotalCost;
        private double dMedicinesInsurancePaidCost;
        private double dMedicinesCustomerPaidCost;

        #endregion

        #region chv_radiology
        private int iRadiologyVisitCode;
        private int iRadiologyTypeCode;
        private string sRadiologyVisitImage = "";
        private string sRadiologyVisitStatus = "";
        private string sRadiologyVisitRemark = "";
        private double dRadiologyVisitTotalCost;
        private double dRadiologyVisitInsurancePaidCost;
        private double dRadiologyVisitCustomerPaidCost;
        /// <summary>
        /// Batch text for InsertVisitRadiology, bound as a Varchar2 input declared at Size 8000.
        /// The caller decides its content.
        /// </summary>
        private string sInsertRadiology = "";
        /// <summary>
        /// Result of InsertVisitRadiology: the pc_flag output as an int, or -1 when no connection
        /// opens or the output is not an integer.
        /// </summary>
        private int iRadiologyFlag;

        #endregion

        #region chv_lab_test
        private int iLabTestVisitCode;
        /// <summary>
        /// Batch text for InsertVisitLabTest, bound the same way as the radiology batch.
        /// </summary>
        private string sInsertLabTest = "";
        /// <summary>
        /// Result of InsertVisitLabTest, with the same -1 fallback as the other batch flags.
        /// </summary>
        private int iLabTestFlag;
        private int iLabTestTypeCode;
        private string sLabTestVisitResult = "";
        private string sLabTestVisitStatus = "";
        private string sLabTestVisitRemark = "";
        private double dLabTestVisitTotalCost;
        private double dLabTestVisitInsurancePaidCost;
        private double dLabTestVisitCustomerPaidCost;

        #endregion

        #region chv_operation

        /// <summary>
        /// InsertVisitOperation writes this from its prm_id output, and UpdateVisitOperation sends
        /// it back as prm_id. After a successful insert, an update on the same instance targets
        /// that new row.
        /// </summary>
        private int iOperationVisitCode;
        /// <summary>
        /// Sent as pc_OPERATION_CODE by the operation insert and update.
        /// </summary>
        private int iOperationCode;
        /// <summary>
        /// The room used by operation calls. Room calls send iRoomCode instead, so the two room
        /// values are set separately.
        /// </summary>
        private int iOperationVisitRoomCode;
        /// <summary>
        /// Held and bound as text. This class checks no date format, so the procedure receives the
        /// string exactly as set.
        /// </summary>
        private string sOperationVisitDate = "";
        private string sOperationVisitStatus = "";
        private string sOperationVisitResults = "";
        private string sOperationVisitRemark = "";
        /// <summary>
        /// The three operation cost values are sent by both the operation insert and update,
        /// without any check that they add up.
        /// </summary>
        private double dOperationVisitTotalCost;
        private double dOperationVisitInsurancePaidCost;
        private double dOperationVisitCustomerPaidCost;

        #endregion

        #region chv_delivery

        /// <summary>
        /// Batch text for InsertVisitDelivery, bound as a Varchar2 input declared at Size 8000.
        /// </summary>
        private string sInsertDelivery = "";
        /// <summary>
        /// Result of InsertVisitDelivery: the pc_flag output as an int, or -1 on a failed
        /// connection or unreadable output.
        /// </summary>
        private int iDeliveryFlag;
        private string sDeliveryWifeName = "";
        private string sDeliveryBabyHight = "";
        private string sDeliveryBabyWight = "";
        private string sDeliveryGender = "";
        private string sDeliveryBirthDate = "";
        private string sDeliveryType = "";
        private int iDeliveryOperationCode;
        private int iDeliveryOperationVisitCode;
        private string sDeliveryOperationClass = "";
        private string sDeliveryOperationStatus = "";
        /// <summary>
        /// Shared by InsertVisitOperation (pc_CONFIRME) and InsertVisitRoom (pc_Confirme). Neither
        /// update sends it, and the delivery insert does not send it either.
        /// </summary>
        private int iConfirme;
        #endregion

        #region Room
        /// <summary>
        /// InsertVisitRoom writes this from its prm_id output, and UpdateVisitRoom sends it as
        /// Prm_Id to pick the row to update.
        /// </summary>
        private int iVisitRoomCode;
        /// <summary>
        /// Sent as pc_ROOM_CODE by the room insert and update.
        /// </summary>
        private int iRoomCode;
        /// <summary>
        /// The room entry date and exit date are strings bound as given. Whatever text the caller
        /// supplies reaches the procedure, including an empty exit date.
        /// </summary>
        private string sVisitRoomEntrDate = "";
        private string sVisitRoomExitDate = "";
        private string sVisitRoomRemark = "";
        /// <summary>
        /// Room calls send two separate statuses: this one as pc_Room_STATUS and sVisitStatus as
        /// pc_STATUS. Both insert and update bind both of them.
        /// </summary>
        private string sVisitRoomStatus = "";
        private string sVisitStatus = "";
        /// <summary>
        /// The three room cost values are sent by both the room insert and update.
        /// </summary>
        private double dVisitRoomTotalCost;
        private double dVisitRoomInsurancePaidCost;
        private double dVisitRoomCustomerPaidCost;

        #endregion

        #endregion

        #region Properties


        /// <summary>
        /// The key that UpdateCustomerPaid and CancelCustomerPaid send as pc_Id.
        /// </summary>
        public int VisitCode
        {
            get { return iVisitCode; }
            set { iVisitCode = value; }
        }

        public string Cases
        {
            get { return sCases; }
            set { sCases = value; }
        }
        public int PaidFlag
        {
            get { return iPaidFlag; }
            set { iPaidFlag = value; }
        }
        public char Language
        {
            get { return cLanguage; }
            set { cLanguage = value; }
        }

        public string WhereStatment
        {
            get { return sWhereStatment; }
            set { sWhereStatment = value; }
        }

        public string UserGroup
        {
            get { return sUserGroup; }
            set { sUserGroup = value; }
        }

        public string UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }
        public string TermId
        {
            get { return sTermId; }
            set { sTermId = value; }
        }

        public string CardNo
        {
            get { return sCardNo; }
            set { sCardNo = value; }
        }

        public int DoctorCode
        {
            get { return iDoctorCode; }
            set { iDoctorCode = value; }
        }

        /// <summary>
        /// Free text that reaches the database only through InsertVisitMedicienWithoutDoctor.
        /// </summary>
        public string SqlStatment
        {
            get { return sSqlStatment; }
            set { sSqlStatment = value; }
        } 

        public int MedicalVisitCode
        {
            get { return iMedicalVisitCode; }
            set { iMedicalVisitCode = value; }
        }

        /// <summary>
        /// Setting this lets child inserts and updates target an existing visit without running a
        /// visit insert first. Both visit inserts overwrite it with their own result.
        /// </summary>
        public string FormNo
        {
            get { return sFormNo; }
            set { sFormNo = value; }
        }

        public int CustomerNumber
        {
            get { return iCustomerNumber; }
            set { iCustomerNumber = value; }
        }

        public string MedicalVisitType
        {
            get { return sMedicalVisitType; }
            set { sMedicalVisitType = value; }
        }

        public int MedicalCenterCode
        {
            get { return iMedicalCenterCode; }
            set { iMedicalCenterCode = value; }
        }

        public string MedicalVisitStatus
        {
            get { return sMedicalVisitStatus; }
            set { sMedicalVisitStatus = value; }
        }

        public string PatientStatus
        {
            get { return sPatientStatus; }
            set { sPatientStatus = value; }
        }

        public string DoctorType// 1 - Gernal Doctor     2 - Special   
        {
            get { return sDoctorType; }
            set { sDoctorType = value; }
        }



        //chv_doc_diagnosies

        public int DoctorDiagnosiesCode
        {
            get { return iDoctorDiagnosiesCode; }
            set { iDoctorDiagnosiesCode = value; }
        }
        public string DoctorDiagnosiesResult
        {
            get { return sDoctorDiagnosiesResult; }
            set { sDoctorDiagnosiesResult = value; }
        }

        public string DoctorDiagnosiesRemark
        {
            get { return sDoctorDiagnosiesRemark; }
            set { sDoctorDiagnosiesRemark = value; }
        }
        public string DoctorDiagnosiesStatus
        {
            get { return sDoctorDiagnosiesStatus; }
            set { sDoctorDiagnosiesStatus = value; }
        }

        public double DoctorDiagnosiesTotalCost
        {
            get { return dDoctorDiagnosiesTotalCost; }
            set { dDoctorDiagnosiesTotalCost = value; }
        }
        public double DoctorDiagnosiesInsurancePaidCost
        {
            get { return dDoctorDiagnosiesInsurancePaidCost; }
            set { dDoctorDiagnosiesInsurancePaidCost = value; }
        }
        public double DoctorDiagnosiesCutomerPaidCost
        {
            get { return dDoctorDiagnosiesCutomerPaidCost; }
            set { dDoctorDiagnosiesCutomerPaidCost = value; }
        }
        /// <summary>
        /// Reads and writes the public iItemValue field, so the property and the field always hold
        /// the same value.
        /// </summary>
        public int ItemValue 
        {
            get { return iItemValue; }
            set { iItemValue = value; }
        }

        //chv_diseases

        public int VisitDiseaseCode
        {
            get { return iVisitDiseaseCode; }
            set { iVisitDiseaseCode = value; }
        }

        public int DiseaseCode
        {
            get { return iDiseaseCode; }
            set { iDiseaseCode = value; }
        }
        public string DiseasesRemark
        {
            get { return sDiseasesRemark; }
            set { sDiseasesRemark = value; }
        }
        public string DiseasesStatus
        {
            get { return sDiseasesStatus; }
            set { sDiseasesStatus = value; }
        }

        public string InsertDisease
        {
            get { return sInsertDisease; }
            set { sInsertDisease = value; }
        }

        public string UpdateDiseasesStatment
        {
            get { return sUpdateDiseasesStatment; }
            set { sUpdateDiseasesStatment = value; }
        }


        //chv_medicines

        public string MedicinesRepeatedStatus
        {
            get { return sMedicinesRepeatedStatus; }
            set { sMedicinesRepeatedStatus = value; }
        }

        public string InsertMedicines
        {
            get { return sInsertMedicines; }
            set { sInsertMedicines = value; }
        }
        /// <summary>
        /// InsertVisitMedicines overwrites this on every call, with the procedure output or -1.
        /// </summary>
        public int pc_flag//repeated medicine count

        {
            get { return ipc_flag; }
            set { ipc_flag = value; }
        }


        public int MediciensVisitCode
        {
            get { return iMediciensVisitCode; }
            set { iMediciensVisitCode = value; }
        }

        public int MedicinesId
        {
            get { return iMedicinesId; }
            set { iMedicinesId = value; }
        }

        public string MedicinesDose
        {
            get { return sMedicinesDose; }
            set { sMedicinesDose = value; }
        }
        public string MedicinesStatus
        {
            get { return sMedicinesStatus; }
            set { sMedicinesStatus = value; }
        }

        public string MedicinesRemark
        {
            get { return sMedicinesRemark; }
            set { sMedicinesRemark = value; }
        }

        public double MedicinesTotalCost
        {
            get { return dMedicinesTotalCost; }
            set { dMedicinesTotalCost = value; }
        }
        public double MedicinesInsurancePaidCost
        {
            get { return dMedicinesInsurancePaidCost; }
            set { dMedicinesInsurancePaidCost = value; }
        }
        public double MedicinesCustomerPaidCost
        {
            get { return dMedicinesCustomerPaidCost; }
            set { dMedicinesCustomerPaidCost = value; }
        }

        //chv_radiology
        public string InsertRadiology
        {
            get { return sInsertRadiology; }
            set { sInsertRadiology = value; }
        }
        public int RadiologyFlag
        {
            get { return iRadiologyFlag; }
            set { iRadiologyFlag = value; }
        }
        public int RadiologyTypeCode
        {
            get { return iRadiologyTypeCode; }
            set { iRadiologyTypeCode = value; }
        }
        public int RadiologyVisitCode
        {
            get { return iRadiologyVisitCode; }
            set { iRadiologyVisitCode = value; }
        }

        public string RadiologyVisitImage
        {
            get { return sRadiologyVisitImage; }
            set { sRadiologyVisitImage = value; }

        }
        public string RadiologyVisitStatus
        {
            get { return sRadiologyVisitStatus; }
            set { sRadiologyVisitStatus = value; }
        }
        public string RadiologyVisitRemark
        {
            get { return sRadiologyVisitRemark; }
            set { sRadiologyVisitRemark = value; }
        }
        public double RadiologyVisitTotalCost
        {
            get { return dRadiologyVisitTotalCost; }
            set { dRadiologyVisitTotalCost = value; }
        }
        public double RadiologyVisitInsurancePaidCost
        {
            get { return dRadiologyVisitInsurancePaidCost; }
            set { dRadiologyVisitInsurancePaidCost = value; }
        }
        public double RadiologyVisitCustomerPaidCost
        {
            get { return dRadiologyVisitCustomerPaidCost; }
            set { dRadiologyVisitCustomerPaidCost = value; }
        }

        //chv_lab_test
        public string InsertLabTest
        {
            get { return sInsertLabTest; }
            set { sInsertLabTest = value; }
        }

        public int LabTestFlag
        {
            get { return iLabTestFlag; }
            set { iLabTestFlag = value; }
        }
        public int LabTestTypeCode
        {
            get { return iLabTestTypeCode; }
            set { iLabTestTypeCode = value; }
        }
        public int LabTestVisitCode
        {
            get { return iLabTestVisitCode; }
            set { iLabTestVisitCode = value; }
        }
        public string LabTestVisitResult
        {
            get { return sLabTestVisitResult; }
            set { sLabTestVisitResult = value; }
        }

        public string LabTestVisitStatus
        {
            get { return sLabTestVisitStatus; }
            set { sLabTestVisitStatus = value; }
        }

        public string LabTestVisitRemark
        {
            get { return sLabTestVisitRemark; }
            set { sLabTestVisitRemark = value; }
        }

        public double LabTestVisitTotalCost
        {
            get { return dLabTestVisitTotalCost; }
            set { dLabTestVisitTotalCost = value; }
        }
        public double LabTestVisitInsurancePaidCost
        {
            get { return dLabTestVisitInsurancePaidCost; }
            set { dLabTestVisitInsurancePaidCost = value; }
        }
        public double LabTestVisitCustomerPaidCost
        {
            get { return dLabTestVisitCustomerPaidCost; }
            set { dLabTestVisitCustomerPaidCost = value; }
        }

        //chv_operation

        public int OperationVisitCode
        {
            get { return iOperationVisitCode; }
            set { iOperationVisitCode = value; }

        }
        public int OperationCode
        {
            get { return iOperationCode; }
            set { iOperationCode = value; }
        }
        public int OperationVisitRoomCode
        {
            get { return iOperationVisitRoomCode; }
            set { iOperationVisitRoomCode = value; }
        }
        public string OperationVisitDate
        {
            get { return sOperationVisitDate; }
            set { sOperationVisitDate = value; }
        }
        public string OperationVisitStatus
        {
            get { return sOperationVisitStatus; }
            set { sOperationVisitStatus = value; }
        }
        public string OperationVisitResults
        {
            get { return sOperationVisitResults; }
            set { sOperationVisitResults = value; }
        }
        public string OperationVisitRemark
        {
            get { return sOperationVisitRemark; }
            set { sOperationVisitRemark = value; }
        }
        public double OperationVisitTotalCost
        {
            get { return dOperationVisitTotalCost; }
            set { dOperationVisitTotalCost = value; }
        }
        public double OperationVisitInsurancePaidCost
        {
            get { return dOperationVisitInsurancePaidCost; }
            set { dOperationVisitInsurancePaidCost = value; }
        }
        public double OperationVisitCustomerPaidCost
        {
            get { return dOperationVisitCustomerPaidCost; }
            set { dOperationVisitCustomerPaidCost = value; }
        }

        //chv_delivery

        public string InsertDelivery
        {
            get { return sInsertDelivery; }
            set { sInsertDelivery = value; }
        }
        public int DeliveryFlag
        {
            get { return iDeliveryFlag; }
            set { iDeliveryFlag = value; }
        }
        public string DeliveryWifeName
        {
            get { return sDeliveryWifeName; }
            set { sDeliveryWifeName = value; }
        }
        public string DeliveryBabyHight
        {
            get { return sDeliveryBabyHight; }
            set { sDeliveryBabyHight = value; }
        }
        public string DeliveryBabyWight
        {
            get { return sDeliveryBabyWight; }
            set { sDeliveryBabyWight = value; }
        }
        public string DeliveryGender
        {
            get { return sDeliveryGender; }
            set { sDeliveryGender = value; }
        }
        public string DeliveryBirthDate
        {
            get { return sDeliveryBirthDate; }
            set { sDeliveryBirthDate = value; }
        }


        public string DeliveryType
        {
            get { return sDeliveryType; }
            set { sDeliveryType = value; }
        }
        public int DeliveryOperationCode
        {
            get { return iDeliveryOperationCode; }
            set { iDeliveryOperationCode = value; }
        }
        public int DeliveryOperationVisitCode
        {
            get { return iDeliveryOperationVisitCode; }
            set { iDeliveryOperationVisitCode = value; }
        }
        public string DeliveryOperationClass
        {
            get { return sDeliveryOperationClass; }
            set { sDeliveryOperationClass = value; }
        }
        public string DeliveryOperationStatus
        {
            get { return sDeliveryOperationStatus; }
            set { sDeliveryOperationStatus = value; }
        }
        public int Confirme
        {
            get { return iConfirme; }
            set { iConfirme = value; }
        }


        //Room

        public int VisitRoomCode
        {
            get { return iVisitRoomCode; }
            set { iVisitRoomCode = value; }
        }
        public int RoomCode
        {
            get { return iRoomCode; }
            set { iRoomCode = value; }
        }
        public string VisitRoomEntrDate
        {
            get { return sVisitRoomEntrDate; }
            set { sVisitRoomEntrDate = value; }
        }

        public string VisitRoomExitDate
        {
            get { return sVisitRoomExitDate; }
            set { sVisitRoomExitDate = value; }
        }
        public string VisitRoomRemark
        {
            get { return sVisitRoomRemark; }
            set { sVisitRoomRemark = value; }
        }
        public string VisitRoomStatus
        {
            get { return sVisitRoomStatus; }
            set { sVisitRoomStatus = value; }
        }
        public double VisitRoomTotalCost
        {
            get { return dVisitRoomTotalCost; }
            set { dVisitRoomTotalCost = value; }
        }
        public double VisitRoomInsurancePaidCost
        {
            get { return dVisitRoomInsurancePaidCost; }
            set { dVisitRoomInsurancePaidCost = value; }
        }
        public double VisitRoomCustomerPaidCost
        {
            get { return dVisitRoomCustomerPaidCost; }
            set { dVisitRoomCustomerPaidCost = value; }
        }
        public string VisitStatus
        {
            get { return sVisitStatus; }
            set { sVisitStatus = value; }
        }




        #endregion


        #region Basic Functions
        /// <summary>
        /// Function InsertVisitMedicalCenter
        /// Insert into MD_VISITS table and returns a string 
        /// that represent the case of MD_VISITS table
        /// </summary>
        public string InsertVisitMedicalCenter()
        {
            // Each call creates a fresh connection object. ConnectToDB receives the variable by
            // ref, and the finally block passes that same variable to DisconnectDB, so whatever
            // instance the helper leaves in it is the one that gets released.
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Insert
            try
            {
                
                // When ConnectToDB returns false, no command runs and the form number becomes "0".
                // The return value alone does not tell the caller whether the connection failed or
                // the output was unreadable.
                if (objConnection.ConnectToDB(ref dbConAccess))
                {
                    // ODP.NET binds parameters by position unless BindByName is set to true, and
                    // this command does not set it. The order of the Add calls below must
                    // therefore match the procedure's parameter list. Changing a name string here
                    // has no effect, while reordering the calls misbinds every value after the
                    // change.
                    OracleCommand dbCommand = new OracleCommand("HC_insert_MD_VISITS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // The form-number output comes first in this procedure's list. ODP.NET needs a
                    // Size on a Varchar2 output before it can return text, and 2000 is the most
                    // characters it can receive here.
                    OracleParameter dbParamHospitalFormNo = new OracleParameter("pc_form_generated", OracleDbType.Varchar2, ParameterDirection.Output);
                    dbParamHospitalFormNo.Size = 2000;
                    dbCommand.Parameters.Add(dbParamHospitalFormNo);
                    dbCommand.Parameters.Add(new OracleParameter("pc_CUSTOMER_NO", iCustomerNumber));
                    dbCommand.Parameters.Add(new OracleParameter("pc_MD_CODE", iMedicalCenterCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_MD_TYPE", sMedicalVisitType));
                    dbCommand.Parameters.Add(new OracleParameter("pc_DOCTOR_CODE", iDoctorCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_Doctor_type", sDoctorType));
                    dbCommand.Parameters.Add(new OracleParameter("pc_patient_status", sPatientStatus));
                    dbCommand.Parameters.Add(new OracleParameter("pc_Card_No", sCardNo));
                    dbCommand.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    // UserName and TermId are read through their properties, which return the same
                    // fields the other methods bind directly.
                    dbCommand.Parameters.Add(new OracleParameter("pc_user", UserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_term_id", TermId));
                    OracleParameter dbParamMD_VisitCode = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    dbParamMD_VisitCode.Size = 2000;
                    dbCommand.Parameters.Add(dbParamMD_VisitCode);
                    // The row count from ExecuteNonQuery is not used. The outcome is judged only
                    // from the output parameter read below.
                    dbCommand.ExecuteNonQuery();
                    
                    try
                    {
                        // Whatever text ToString yields is stored as the form number without any
                        // parsing. Only an exception in this step falls back to "0", which is the
                        // same value the no-connection branch sets.
                        sFormNo = dbParamHospitalFormNo.Value.ToString();
                    }
                    catch
                    {
                        sFormNo = "0";


                    }
                   
                }
                else
                    sFormNo = "0";
            }
            catch (Exception ex)
            {
                // Rethrowing from this catch still lets the finally block run, so the connection
                // is released on the success path and on the failure path.
                throw ex;
                
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            // The result is also left in the field, where the child inserts on this instance read
            // it.
            return sFormNo;
        }

        /// <summary>
        /// Function InsertDoctorDiagnosies
        /// Insert into CHV_DOC_DIAGNOSIES table and returns 
        /// DoctorDiagnosiesCode
        /// </summary>
        public int InsertDoctorDiagnosies()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Insert
            try
            {

                if (objConnection.ConnectToDB(ref dbConAccess))
                {
                    // Positional binding: the procedure takes 14 parameters in exactly this order,
                    // with the form code first and the prm_id output last.
                    OracleCommand dbCommand = new OracleCommand("HC_insert_CHV_DOC_DIAGNOSIES", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // Ties the diagnosis to the visit through the stored form number. If the visit
                    // insert left "0", that "0" is what gets sent.
                    dbCommand.Parameters.Add(new OracleParameter("pc_FORM_VISIT_CODE", sFormNo));
                    dbCommand.Parameters.Add(new OracleParameter("pc_DOCTOR_CODE", iDoctorCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_RESULTS", sDoctorDiagnosiesResult));
                    dbCommand.Parameters.Add(new OracleParameter("pc_REMARKS", sDoctorDiagnosiesRemark));
                    dbCommand.Parameters.Add(new OracleParameter("pc_STATUS", sDoctorDiagnosiesStatus));
                    // The shared paid flag. The same value goes to any operation or room insert
                    // made afterwards on this instance.
                    dbCommand.Parameters.Add(new OracleParameter("pc_Paid_Falg", iPaidFlag));
                    // No OracleDbType is given for the cost values, so ODP.NET infers each
                    // parameter's type from the .NET double it receives.
                    dbCommand.Parameters.Add(new OracleParameter("pc_TOTAL_COST", dDoctorDiagnosiesTotalCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_INS_PAID", dDoctorDiagnosiesInsurancePaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_CUST_PAID", dDoctorDiagnosiesCutomerPaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));


                    // The disease batch travels with the diagnosis as one Varchar2 input. It is
                    // declared with Size 8000, and its value is taken from InsertDisease.
                    OracleParameter dbParam_insert_Diseases = new OracleParameter("Pc_insert_Diseases", OracleDbType.Varchar2, ParameterDirection.Input);
                    dbParam_insert_Diseases.Size = 8000;
                    dbParam_insert_Diseases.Value = sInsertDisease;
                    dbCommand.Parameters.Add(dbParam_insert_Diseases);


                    OracleParameter dbParam_iDoctorDiagnosiesCode = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    dbParam_iDoctorDiagnosiesCode.Size = 2000;
                    dbCommand.Parameters.Add(dbParam_iDoctorDiagnosiesCode);
                    dbCommand.ExecuteNonQuery();

                    try
                    {
                        // The output is converted through its text form: for example, "57" becomes
                        // 57. Text that is not an integer within Int32 range makes Convert.ToInt32
                        // throw, and the catch maps that case to -1.
                        iDoctorDiagnosiesCode = Convert.ToInt32(dbParam_iDoctorDiagnosiesCode.Value.ToString());
                    }
                    catch
                    {
                        iDoctorDiagnosiesCode = -1;

                    }

                }
                else
                    iDoctorDiagnosiesCode = -1;
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            // The new key stays in the field, so UpdateDoctorDiagnosies on this instance sends it
            // as pc_DIAG_SEQ_NO unless it is changed first.
            return iDoctorDiagnosiesCode;
        }

        /// <summary>
        /// Function InsertVisitDiseases
        /// Insert into CHV_DISEASES table and 
        /// returns visit diseases code
        /// </summary>
        public int InsertVisitDiseases()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Insert
            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // The procedure takes four inputs followed by the prm_id output, bound by
                    // position. Each call records exactly one disease against the stored form
                    // number.
                    OracleCommand dbCommand = new OracleCommand("HC_insert_CHV_DISEASES", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("pc_FORM_VISIT_CODE", sFormNo));
                    dbCommand.Parameters.Add(new OracleParameter("pc_DISEASE_CODE", iDiseaseCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_REMARKS", sDiseasesRemark));
                    dbCommand.Parameters.Add(new OracleParameter("pc_STATUS", sDiseasesStatus));
                    OracleParameter dbParam_iVisitDiseaseCode = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_iVisitDiseaseCode);
                    dbCommand.ExecuteNonQuery();

                    try
                    {
                        // Parsed as in the other inserts: a numeric string becomes the key, and
                        // anything else becomes -1 through the catch.
                        iVisitDiseaseCode = Convert.ToInt32(dbParam_iVisitDiseaseCode.Value.ToString());
                    }
                    catch
                    {
                        iVisitDiseaseCode = -1;

                    }
                }
                else
                    iVisitDiseaseCode = -1;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            // The key is returned and also kept in VisitDiseaseCode.
            return iVisitDiseaseCode;
        }

        /// <summary>
        /// Function InsertVisitMedicines
        /// Insert into CHV_MEDICINES table and 
        /// returns ipc_flag to know if there 
        /// one treated by this doctor
        /// </summary>
        public int InsertVisitMedicines()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Insert
            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Here the user values are bound first, whereas the record-level inserts bind
                    // them after the data fields. Each procedure defines its own order, and
                    // positional binding follows it.
                    OracleCommand dbCommand = new OracleCommand("HC_insert_CHV_MEDICINES", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_termid", sTermId));
                    #region Add chv_medicines

                    // The medicine batch is sent as a Clob input. Its Size of 800000000 only
                    // declares the largest value the parameter may carry, and the content comes
                    // from InsertMedicines.
                    OracleParameter dbParam_Insert_Medicines = new OracleParameter("Pc_Insert_Medicines", OracleDbType.Clob, ParameterDirection.Input);
                    dbParam_Insert_Medicines.Size = 800000000;
                    dbParam_Insert_Medicines.Value = sInsertMedicines;
                    dbCommand.Parameters.Add(dbParam_Insert_Medicines);

                    // The procedure alone decides the integer it returns in pc_flag. This method
                    // just reads it back.
                    OracleParameter dbParam_pc_flag = new OracleParameter("pc_flag", OracleDbType.Int32, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_pc_flag);
                    dbCommand.ExecuteNonQuery();
                    try
                    {
                        // For example, a returned 2 is stored as 2. A value that does not parse as
                        // an Int32 is replaced by -1 in the catch.
                        ipc_flag = Convert.ToInt32(dbParam_pc_flag.Value.ToString());
                    }
                    catch
                    {
                        ipc_flag = -1;
                    }

                    #endregion
                }
                else
                    ipc_flag = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            #endregion

            return ipc_flag;
        }

        /// <summary>
        /// Function InsertVisitRadiology
        /// Insert into CHV_RADIOLOGY table and 
        /// returns iRadiologyFlag to know if insert 
        /// action happend sucsufully
        /// </summary>
        public int InsertVisitRadiology()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();

            #region Insert
            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {
                    // Same shape as the medicine batch call: three user values, one batch text and
                    // a pc_flag output. The differences are that the terminal parameter is spelled
                    // pc_TERM_ID and the batch is a Varchar2.
                    OracleCommand dbCommand = new OracleCommand("HC_INSERT_CHV_RADIOLOGY", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));

                    #region Add chv_radiology

                    //Insert Radiology
                    OracleParameter dbParam_Insert_Radiology = new OracleParameter("Pc_Insert_Radiology", OracleDbType.Varchar2, ParameterDirection.Input);
                    // The batch text is declared with Size 8000 and bound from InsertRadiology.
                    dbParam_Insert_Radiology.Size = 8000;
                    dbParam_Insert_Radiology.Value = sInsertRadiology;
                    dbCommand.Parameters.Add(dbParam_Insert_Radiology);

                    OracleParameter dbParam_iRadiologyFlag = new OracleParameter("pc_flag", OracleDbType.Int32, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_iRadiologyFlag);
                    dbCommand.ExecuteNonQuery();
                    try
                    {
                        // Converted like the other flags, with -1 when the conversion throws.
                        iRadiologyFlag = Convert.ToInt32(dbParam_iRadiologyFlag.Value.ToString());
                    }
                    catch
                    {
                        iRadiologyFlag = -1;
                    }

                    #endregion
                }
                else
                    iRadiologyFlag = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            #endregion

            return iRadiologyFlag;
        }

        /// <summary>
        /// Function InsertVisitLabTest
        /// Insert into CHV_LAB_TESTS table and 
        /// returns iLabTestFlag to know if there is
        /// one duplicated
        /// </summary>
        public int InsertVisitLabTest()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();

            #region Insert
            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {
                    // The procedure takes three user values, then the lab-test batch, then the
                    // pc_flag output, in that positional order.
                    OracleCommand dbCommand = new OracleCommand("HC_insert_CHV_LAB_TESTS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_termid", sTermId));

                    #region Add chv_lab_test

                    //Insert LabTest
                    OracleParameter dbParam_Insert_LabTest = new OracleParameter("Pc_Insert_LabTest", OracleDbType.Varchar2, ParameterDirection.Input);
                    // The batch text is declared with Size 8000 and bound from InsertLabTest.
                    dbParam_Insert_LabTest.Size = 8000;
                    dbParam_Insert_LabTest.Value = sInsertLabTest;
                    dbCommand.Parameters.Add(dbParam_Insert_LabTest);

                    OracleParameter dbParam_iLabTestFlag = new OracleParameter("pc_flag", OracleDbType.Int32, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_iLabTestFlag);
                    dbCommand.ExecuteNonQuery();
                    try
                    {
                        // The procedure's flag is stored in LabTestFlag, or -1 if it cannot be
                        // read as an int.
                        iLabTestFlag = Convert.ToInt32(dbParam_iLabTestFlag.Value.ToString());
                    }
                    catch
                    {
                        iLabTestFlag = -1;
                    }

                    #endregion
                }
                else
                    iLabTestFlag = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            #endregion

            return iLabTestFlag;
        }

        /// <summary>
        /// Function InsertVisitOperation
        /// Insert into CHV_OPERATIONS table and 
        /// returns iOperationVisitCode to know current operation code
        /// </summary>
        public int InsertVisitOperation()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();

            #region Insert
            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // The procedure takes 16 parameters in this order. Here the form code is
                    // second, not first as in the diagnosis and room inserts, so copying a
                    // parameter block between methods would misbind values.
                    OracleCommand dbCommand = new OracleCommand("HC_insert_CHV_OPERATIONS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("pc_OPERATION_CODE", iOperationCode));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_FORM_VISIT_CODE", sFormNo));
                    // Operations use their own room value, not the one the room calls send.
                    dbCommand.Parameters.Add(new OracleParameter("pc_ROOM_CODE", iOperationVisitRoomCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_OPERATION_DATE", sOperationVisitDate));
                    dbCommand.Parameters.Add(new OracleParameter("pc_STATUS", sOperationVisitStatus));
                    dbCommand.Parameters.Add(new OracleParameter("pc_Paid_Falg", iPaidFlag));
                    // The confirm value shared with InsertVisitRoom.
                    dbCommand.Parameters.Add(new OracleParameter("pc_CONFIRME", iConfirme));
                    dbCommand.Parameters.Add(new OracleParameter("PC_RESULTS", sOperationVisitResults));
                    dbCommand.Parameters.Add(new OracleParameter("pc_REMARKS", sOperationVisitRemark));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TOTAL_COST", dOperationVisitTotalCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_INS_PAID", dOperationVisitInsurancePaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_CUST_PAID", dOperationVisitCustomerPaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    OracleParameter dbParam_OperationVisitCode = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_OperationVisitCode);
                    dbCommand.ExecuteNonQuery();

                    try
                    {
                        // The new operation key stays in the field so that UpdateVisitOperation on
                        // this instance updates the same row. After a failed insert, the field
                        // holds -1.
                        iOperationVisitCode = Convert.ToInt32(dbParam_OperationVisitCode.Value.ToString());
                    }
                    catch
                    {
                        iOperationVisitCode = -1;
                    }
                }
                else
                    iOperationVisitCode = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return iOperationVisitCode;
        }

        /// <summary>
        /// Function InsertVisitDelivery
        /// Insert into CHV_DELIVERY table and 
        /// returns iDeliveryFlag to know if there 
        /// is a duplicated
        /// </summary>
        public int InsertVisitDelivery()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Insert
            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {
                    // The procedure takes three user values, with the terminal parameter spelled
                    // Pc_Term_Id, then the delivery batch, then pc_flag. This is the only delivery
                    // write in this class.
                    OracleCommand dbCommand = new OracleCommand("HC_INSERT_DELIVERY", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_Term_Id", sTermId));

                    #region Add Delivery

                    OracleParameter dbParam_Insert_Delivery = new OracleParameter("Pc_Insert_Delivery", OracleDbType.Varchar2, ParameterDirection.Input);
                    // The batch text is declared with Size 8000 and bound from InsertDelivery.
                    dbParam_Insert_Delivery.Size = 8000;
                    dbParam_Insert_Delivery.Value = sInsertDelivery;
                    dbCommand.Parameters.Add(dbParam_Insert_Delivery);


                    OracleParameter dbParam_iDeliveryFlag = new OracleParameter("pc_flag", OracleDbType.Int32, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_iDeliveryFlag);
                    dbCommand.ExecuteNonQuery();
                    try
                    {
                        // The returned flag is stored in DeliveryFlag, or -1 when it cannot be
                        // parsed.
                        iDeliveryFlag = Convert.ToInt32(dbParam_iDeliveryFlag.Value.ToString());
                    }
                    catch
                    {
                        iDeliveryFlag = -1;
                    }

                    #endregion
                }
                else
                    iDeliveryFlag = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            #endregion

            return iDeliveryFlag;
        }

        /// <summary>
        /// Function InsertVisitRoom
        /// Insert into CHV_ROOMS table and 
        /// returns iVisitRoomCode
        /// </summary>
        public int InsertVisitRoom()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Insert
            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // The procedure takes 16 parameters in this order, ending with the prm_id
                    // output that returns the new room row key.
                    OracleCommand dbCommand = new OracleCommand("HC_insert_CHV_ROOMS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("pc_FORM_VISIT_CODE", sFormNo));
                    dbCommand.Parameters.Add(new OracleParameter("pc_ROOM_CODE", iRoomCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_ENTRY_DATE", sVisitRoomEntrDate));
                    dbCommand.Parameters.Add(new OracleParameter("pc_EXIT_DATE", sVisitRoomExitDate));
                    dbCommand.Parameters.Add(new OracleParameter("pc_REMARKS", sVisitRoomRemark));
                    // Both the room status and the visit status are sent. They are distinct fields
                    // and can hold different values.
                    dbCommand.Parameters.Add(new OracleParameter("pc_Room_STATUS", sVisitRoomStatus));
                    dbCommand.Parameters.Add(new OracleParameter("pc_STATUS", sVisitStatus));
                    // The paid flag and the confirm value are shared with the diagnosis and
                    // operation inserts. Only the insert sends them, and UpdateVisitRoom leaves
                    // them out.
                    dbCommand.Parameters.Add(new OracleParameter("pc_Paid_Falg", iPaidFlag));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TOTAL_COST", dVisitRoomTotalCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_INS_PAID", dVisitRoomInsurancePaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_CUST_PAID", dVisitRoomCustomerPaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_Confirme", iConfirme));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    OracleParameter dbParam_iVisitRoomCode = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_iVisitRoomCode);
                    dbCommand.ExecuteNonQuery();
                    try
                    {
                        // The new key is kept for UpdateVisitRoom. An unreadable output, or no
                        // connection at all, leaves -1 instead.
                        iVisitRoomCode = Convert.ToInt32(dbParam_iVisitRoomCode.Value.ToString());
                    }
                    catch
                    {
                        iVisitRoomCode = -1;
                    }

                }
                else
                    iVisitRoomCode = -1;
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return iVisitRoomCode;
        }
        #endregion


        #region Get Data


        /// <summary>
        /// Function GetVisitRoom
        /// Select all records from CHV_ROOMS table that match 
        /// to whereststment
        /// </summary>
        public DataTable GetVisitRoom(int intDataType)
        {
            // The adapter is created outside the try, and the connection is disconnected in the
            // finally block even when Fill throws.
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            // The table is created before the try, so when ConnectToDB returns false the caller
            // gets an empty table with no columns and no rows rather than null.
            DataTable dtblVisitRoom = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    OracleCommand dbCommand = new OracleCommand("HC_GET_CHV_ROOMS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // The ref cursor output is bound first and starts as DBNull. The procedure
                    // opens the cursor, and the adapter reads its rows.
                    OracleParameter dbParam_Get_Chv_Rooms = new OracleParameter("refcur_Get_Chv_Rooms", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_Chv_Rooms);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    // Which rows or columns a given intDataType selects is decided inside the
                    // procedure. This method only passes the number through.
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblVisitRoom");
                    // In ADO.NET, Fill leaves an already open connection open. The connection
                    // opened above therefore stays open until DisconnectDB runs in finally.
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisitRoom.Clear();
                    // Fill reads the cursor returned by the procedure into the table and creates
                    // its columns from the cursor's shape.
                    dbAdapAccess.Fill(dtblVisitRoom);
                    // The rows are already copied into the DataTable by this point, so emptying
                    // the command's parameter list does not affect the result.
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                // Only OracleException is caught and rethrown here. Any other exception skips this
                // catch, but the finally block still disconnects.
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisitRoom;

        }

        #endregion




        #region Update

        /// <summary>
        /// Function UpdateVisitRoom
        /// update CHV_ROOMS table
        /// </summary>
        public bool UpdateVisitRoom(int inDataType)
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Updating 

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // The procedure takes 15 parameters in this order: the room data, the user
                    // values, then the row key, the form code and the data type. The paid flag and
                    // confirm value are not part of the update.
                    OracleCommand dbCommand = new OracleCommand("HC_UPDATE_CHV_ROOMS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("pc_ROOM_CODE", iRoomCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_ENTRY_DATE", sVisitRoomEntrDate));
                    dbCommand.Parameters.Add(new OracleParameter("pc_EXIT_DATE", sVisitRoomExitDate));
                    dbCommand.Parameters.Add(new OracleParameter("pc_REMARKS", sVisitRoomRemark));
                    dbCommand.Parameters.Add(new OracleParameter("pc_Room_STATUS", sVisitRoomStatus));
                    dbCommand.Parameters.Add(new OracleParameter("pc_STATUS", sVisitStatus));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TOTAL_COST", dVisitRoomTotalCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_INS_PAID", dVisitRoomInsurancePaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_CUST_PAID", dVisitRoomCustomerPaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    // Selects the room row to update. Right after InsertVisitRoom on the same
                    // instance, this holds the new key, or -1 if that insert failed.
                    dbCommand.Parameters.Add(new OracleParameter("Prm_Id", iVisitRoomCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_FORM_VISIT_CODE", sFormNo));
                    // The data-type number is passed through unchanged. Its effect is decided by
                    // the procedure.
                    dbCommand.Parameters.Add(new OracleParameter("Prm_Datatype", inDataType));
                    dbCommand.ExecuteNonQuery();
                    // A true result means only that the procedure ran without an exception, not
                    // that any row changed. The finally block still disconnects before the value
                    // reaches the caller.
                    return true;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            // Reached only when ConnectToDB returns false. Database errors propagate as exceptions
            // instead of producing false.
            return false;
            #endregion
        }
        #endregion

        /// <summary>
        /// Function GetVisitMedicien
        /// Select all records from CHV_MEDICINES table that match 
        /// to whereststment
        /// </summary>
        public DataTable GetVisitMedicien(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblVisitMedicen = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads medicine rows through a ref cursor, using the same language, where and
                    // data-type inputs as the other read methods.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_CHV_MEDICINES", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_CHV_MEDICINES = new OracleParameter("refcur_CHV_MEDICINES", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_CHV_MEDICINES);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    // The returned table always has the same shape as the cursor, whatever name is
                    // mapped here.
                    dbAdapAccess.TableMappings.Add("Table", "tblVisitMedicen");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisitMedicen.Clear();
                    // An empty cursor leaves a table with the cursor's columns and no rows.
                    dbAdapAccess.Fill(dtblVisitMedicen);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisitMedicen;

        }

       

        /// <summary>
        /// Function GetVisit
        /// Select all visit records that match 
        /// to whereststment
        /// </summary>
        public DataTable GetVisit(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblVisit = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // A single procedure returns the visit rows, using the same positional order
                    // as the other readers: cursor first, then language, where text and data type.
                    OracleCommand dbCommand = new OracleCommand("HC_GET_VISIT", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_Documents = new OracleParameter("refcur_VISIT", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_Documents);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblVisit");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisit.Clear();
                    // The rows depend entirely on WhereStatment and the data type, both of which
                    // the caller must set beforehand.
                    dbAdapAccess.Fill(dtblVisit);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisit;

        }

        /// <summary>
        /// Function UpdateVisitMedicien
        /// update CHV_MEDICINES table
        /// </summary>
        public bool UpdateVisitMedicien()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Updating 

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {
                   
                    // Five positional parameters: the medicine row key, three costs and the
                    // pharmacy code. No user values are sent with this update.
                    OracleCommand dbCommand = new OracleCommand("HC_update_CHV_MEDICINES", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // The key comes from MediciensVisitCode, which only the caller sets.
                    dbCommand.Parameters.Add(new OracleParameter("pc_MEDI_SEQ_NO", iMediciensVisitCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_total_cost", dMedicinesTotalCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_cost_ins_paid", dMedicinesInsurancePaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_cost_cust_paid", dMedicinesCustomerPaidCost));
                    // Reuses the medical-center field as the pharmacy code, so MedicalCenterCode
                    // must hold the pharmacy's code at the time of this call.
                    dbCommand.Parameters.Add(new OracleParameter("pc_pharmace_code", iMedicalCenterCode));
                    dbCommand.ExecuteNonQuery();
                    // True reports that the procedure completed, not how many rows it touched.
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            // False only on a failed connection. Errors from the procedure surface as exceptions.
            return false;
            #endregion
        }


     
        /// <summary>
        /// Function GetDoctorDiagnosies
        /// Select all records from CHV_DOC_DIAGNOSIES table that match 
        /// to whereststment
        /// </summary>
        public DataTable GetDoctorDiagnosies(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblDoctorDiagnosies = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads diagnosis rows through a ref cursor, with the usual cursor, language,
                    // where and data-type order.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_DOC_DIAGNOSIES", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_DOC_DIAGNOSIES = new OracleParameter("refcur_DOC_DIAGNOSIES", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_DOC_DIAGNOSIES);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblDoctorDiagnosies");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblDoctorDiagnosies.Clear();
                    // The table's columns come from the cursor that the procedure opens.
                    dbAdapAccess.Fill(dtblDoctorDiagnosies);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblDoctorDiagnosies;

        }

        /// <summary>
        /// Function GetVisitDiseases
        /// Select all records from CHV_DISEASES table that match 
        /// to whereststment
        /// </summary>
        public DataTable GetVisitDiseases(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblVisitDiseases = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads the disease rows linked to visits, filtered by the where text the
                    // caller set.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_CHV_DISEASES", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_CHV_DISEASES = new OracleParameter("refcur_CHV_DISEASES", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_CHV_DISEASES);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblVisitDiseases");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisitDiseases.Clear();
                    // When no connection opens, the caller receives a table with no columns rather
                    // than an exception.
                    dbAdapAccess.Fill(dtblVisitDiseases);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisitDiseases;

        }



        /// <summary>
        /// Function GetVisitDelivery
        /// Select all records from CHV_DELIVERY table that match 
        /// to whereststment
        /// </summary>
        public DataTable GetVisitDelivery(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblVisitDelivery = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads delivery rows through the same pattern as the other readers.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_CHV_DELIVERY", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_CHV_DELIVERY = new OracleParameter("refcur_CHV_DELIVERY", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_CHV_DELIVERY);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblVisitDelivery");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisitDelivery.Clear();
                    // Fill copies the cursor rows into the table before the finally block closes
                    // the connection.
                    dbAdapAccess.Fill(dtblVisitDelivery);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisitDelivery;

        }

        

        #region Update

        /// <summary>
        /// Function UpdateDoctorDiagnosies
        /// update CHV_DOC_DIAGNOSIES table
        /// </summary>
        public bool UpdateDoctorDiagnosies()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Updating 

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {
                    // The procedure takes 13 positional parameters: the diagnosis fields, the user
                    // values, the diagnosis key, the form code and the disease update text. The
                    // paid flag is not sent on update.
                    OracleCommand dbCommand = new OracleCommand("HC_update_CHV_DOC_DIAGNOSIES", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("pc_DOCTOR_CODE", iDoctorCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_RESULTS", sDoctorDiagnosiesResult));
                    dbCommand.Parameters.Add(new OracleParameter("pc_REMARKS", sDoctorDiagnosiesRemark));
                    dbCommand.Parameters.Add(new OracleParameter("pc_STATUS", sDoctorDiagnosiesStatus));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TOTAL_COST", dDoctorDiagnosiesTotalCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_INS_PAID", dDoctorDiagnosiesInsurancePaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_CUST_PAID", dDoctorDiagnosiesCutomerPaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    // Selects the diagnosis to update. After InsertDoctorDiagnosies on this
                    // instance, it holds that call's result, possibly -1.
                    dbCommand.Parameters.Add(new OracleParameter("pc_DIAG_SEQ_NO", iDoctorDiagnosiesCode));
                    // The form code goes with the key, so a FormNo changed since the insert is
                    // sent as it now stands.
                    dbCommand.Parameters.Add(new OracleParameter("pc_FORM_VISIT_CODE", sFormNo));



                    // Although the local is named like the insert parameter, it carries the
                    // disease update text from UpdateDiseasesStatment, declared with Size 8000.
                    OracleParameter dbParam_insert_Diseases = new OracleParameter("Pc_Update_Diseases", OracleDbType.Varchar2, ParameterDirection.Input);
                    dbParam_insert_Diseases.Size = 8000;
                    dbParam_insert_Diseases.Value = sUpdateDiseasesStatment;
                    dbCommand.Parameters.Add(dbParam_insert_Diseases);

                    dbCommand.ExecuteNonQuery();
                    // Success only means no exception was raised while the procedure ran.
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            // False is returned only when ConnectToDB reports failure.
            return false;
            #endregion
        }


        

        #endregion

        /// <summary>
        /// function GetVisitRadiology
        /// selection on CHV_RADIOLOGY table
        /// </summary>
        public DataTable GetVisitRadiology(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblVisitRadiology = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads radiology rows. Only the parameter's position counts in binding, so
                    // the local variable's name has no effect.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_CHV_RADIOLOGY", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_CHV_DISEASES = new OracleParameter("refcur_CHV_RADIOLOGY", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_CHV_DISEASES);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblVisitRadiology");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisitRadiology.Clear();
                    // Rows for the current where text and data type are copied into the returned
                    // table.
                    dbAdapAccess.Fill(dtblVisitRadiology);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisitRadiology;

        }

        /// <summary>
        /// function GetVisitLabTest
        /// selection on CHV_LAB_TESTS table
        /// </summary>
        public DataTable GetVisitLabTest(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblVisitLabTest = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads lab-test rows through the standard cursor, language, where and
                    // data-type order.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_CHV_LAB_TESTS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_CHV_LAB_TESTS = new OracleParameter("refcur_CHV_LAB_TESTS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_CHV_LAB_TESTS);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblVisitLabTest");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisitLabTest.Clear();
                    // Any rows the cursor yields end up in the returned table, and an empty result
                    // leaves columns but no rows.
                    dbAdapAccess.Fill(dtblVisitLabTest);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisitLabTest;

        }

        /// <summary>
        /// function GetVisitOperation
        /// selection on CHV_OPERATIONS table
        /// </summary>
        public DataTable GetVisitOperation(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblVisitOperation = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads operation rows. As with the radiology reader, the local variable's
                    // name plays no part in binding.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_CHV_OPERATIONS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_CHV_RADIOLOGY = new OracleParameter("refcur_CHV_OPERATIONS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_CHV_RADIOLOGY);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblVisitOperation");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisitOperation.Clear();
                    // Fill builds the table from the cursor while the connection opened above is
                    // still open.
                    dbAdapAccess.Fill(dtblVisitOperation);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisitOperation;

        }


        /// <summary>
        /// Function UpdateVisitOperation
        /// update CHV_OPERATIONS table
        /// </summary>
        public bool UpdateVisitOperation(int inDataType)
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Updating 

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // The procedure takes 12 positional parameters: the operation fields, then the
                    // row key, the form code and the data type. No user values, paid flag or
                    // confirm value are sent.
                    OracleCommand dbCommand = new OracleCommand("HC_Update_CHV_OPERATIONS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("pc_OPERATION_CODE", iOperationCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_ROOM_CODE", iOperationVisitRoomCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_OPERATION_DATE", sOperationVisitDate));
                    dbCommand.Parameters.Add(new OracleParameter("pc_STATUS", sOperationVisitStatus));
                    dbCommand.Parameters.Add(new OracleParameter("PC_RESULTS", sOperationVisitResults));
                    dbCommand.Parameters.Add(new OracleParameter("pc_REMARKS", sOperationVisitRemark));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TOTAL_COST", dOperationVisitTotalCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_INS_PAID", dOperationVisitInsurancePaidCost));
                    dbCommand.Parameters.Add(new OracleParameter("pc_COST_CUST_PAID", dOperationVisitCustomerPaidCost));
                    // Row key from OperationVisitCode, which InsertVisitOperation fills on the
                    // same instance.
                    dbCommand.Parameters.Add(new OracleParameter("prm_id", iOperationVisitCode));
                    dbCommand.Parameters.Add(new OracleParameter("Pc_FORM_VISIT_CODE", sFormNo));
                    // The data-type number is passed straight through to the procedure.
                    dbCommand.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
                    dbCommand.ExecuteNonQuery();
                    // True means only that the procedure ran. The finally block still releases the
                    // connection.
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            // Reached only when no connection could be opened.
            return false;
            #endregion
        }



        /// <summary>
        /// Function GetVisitMedicienWithOutDoc
        /// Select all records from CHV_MEDICINES table that match 
        /// to whereststment
        /// </summary>
        public DataTable GetVisitMedicienWithOutDoc(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblVisitMedicienWithOutDoc = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads medicine rows through a separate procedure from GetVisitMedicien,
                    // using the same four-parameter positional order.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_CHV_MEDIC_out_doc", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_CHV_MEDICINES_out_doc = new OracleParameter("refcur_CHV_MEDICINES_out_doc", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_CHV_MEDICINES_out_doc);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblVisitMedicienWithOutDoc");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblVisitMedicienWithOutDoc.Clear();
                    // When the connection fails, the table returned is empty with no columns.
                    dbAdapAccess.Fill(dtblVisitMedicienWithOutDoc);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblVisitMedicienWithOutDoc;

        }


        /// <summary>
        /// Function GetCountractDetails
        /// Select all records from IC_CONT_DETAILS table
        /// </summary>
        public DataTable GetCountractDetails(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblCountractDetails = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads contract detail rows through the same cursor pattern, filtered by the
                    // stored where text and data type.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_IC_CONT_DETAILS", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_IC_CONT_DETAILS = new OracleParameter("refcur_Countract_Details", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_IC_CONT_DETAILS);
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblCountractDetails");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblCountractDetails.Clear();
                    // The columns and rows come from whatever the procedure's cursor returns.
                    dbAdapAccess.Fill(dtblCountractDetails);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblCountractDetails;

        }


        /// <summary>
        /// Function InsertVisitMedicienWithoutDoctor
        /// Insert into CHV_MEDICINES table 
        /// without any doctor declaration
        /// returns case of inserted visit
        /// </summary>
        public string InsertVisitMedicienWithoutDoctor()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Insert
            try
            {

                if (objConnection.ConnectToDB(ref dbConAccess))
                {
                    // The inputs repeat those of InsertVisitMedicalCenter, but the order differs:
                    // here the form-number output sits after the ten inputs and before the SQL
                    // text input. Positional binding means this order must match this procedure,
                    // not the other one.
                    OracleCommand dbCommand = new OracleCommand("HC_insert_VISIT_Medicn_out_doc", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add(new OracleParameter("pc_CUSTOMER_NO", iCustomerNumber));
                    dbCommand.Parameters.Add(new OracleParameter("pc_MD_CODE", iMedicalCenterCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_MD_TYPE", sMedicalVisitType));
                    dbCommand.Parameters.Add(new OracleParameter("pc_DOCTOR_CODE", iDoctorCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_Doctor_type", sDoctorType));
                    dbCommand.Parameters.Add(new OracleParameter("pc_patient_status", sPatientStatus));
                    dbCommand.Parameters.Add(new OracleParameter("pc_Card_No", sCardNo));
                    dbCommand.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("pc_user", UserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_term_id", TermId));
                    // Unlike the other visit insert, this output is an Int32. Its ToString gives
                    // the decimal digits, for example 1234 becomes "1234", and that text then
                    // becomes the form number the child calls send.
                    OracleParameter dbParamHospitalFormNo = new OracleParameter("pc_form_generated", OracleDbType.Int32, ParameterDirection.Output);
                    dbParamHospitalFormNo.Size = 2000;
                    dbCommand.Parameters.Add(dbParamHospitalFormNo);
                    // The caller's text from SqlStatment goes in as a Varchar2 input declared at
                    // Size 8000.
                    OracleParameter dbParam_Sql_Statment = new OracleParameter("Pc_Sql_Statment", OracleDbType.Varchar2, ParameterDirection.Input);
                    dbParam_Sql_Statment.Size = 8000;
                    dbParam_Sql_Statment.Value = sSqlStatment;
                    dbCommand.Parameters.Add(dbParam_Sql_Statment);
                    dbCommand.ExecuteNonQuery();
                    try
                    {
                        // The result is stored without parsing. Only an exception here replaces it
                        // with "0".
                        sFormNo = dbParamHospitalFormNo.Value.ToString();
                    }
                    catch
                    {
                        sFormNo = "0";


                    }
                }
                else
                    sFormNo = "0";
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            // The form number is left in the field for any later child inserts or updates on this
            // instance.
            return sFormNo;
        }


        /// <summary>
        /// Function GetCustomerPaid
        /// Select all records from IC_HOSPITAL_RECIEPTS table
        /// </summary>
        public DataTable GetCustomerPaid(int intDataType)
        {
            OracleDataAdapter dbAdapAccess = new OracleDataAdapter();
            OracleConnection dbConAccess;

            DataTable dtblCustomerPaid = new DataTable();
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Selecting

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Reads payment rows with the standard cursor, language, where and data-type
                    // order.
                    OracleCommand dbCommand = new OracleCommand("HC_Get_Paid", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter dbParam_Get_Paid  = new OracleParameter("refcur_Paid", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    dbCommand.Parameters.Add(dbParam_Get_Paid );
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    dbCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    dbAdapAccess.TableMappings.Add("Table", "tblCustomerPaid");
                    dbAdapAccess.SelectCommand = dbCommand;


                    dtblCustomerPaid.Clear();
                    // The returned table reflects the where text set before the call, and is empty
                    // when nothing matches.
                    dbAdapAccess.Fill(dtblCustomerPaid);
                    dbCommand.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }
            #endregion

            return dtblCustomerPaid;

        }

        /// <summary>
        /// Function UpdateCustomerPaid
        /// update case of IC_HOSPITAL_RECIEPTS table
        /// </summary>
        public bool UpdateCustomerPaid()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region Updating 

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // Six positional parameters: the visit key, three user values, the case text
                    // and the language. This is the only write call in this class that sends the
                    // language.
                    OracleCommand dbCommand = new OracleCommand("HC_Update_Paid", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // The key comes from VisitCode, which no method here writes.
                    dbCommand.Parameters.Add(new OracleParameter("pc_Id", iVisitCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("pc_USER", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    // The case value is passed as set through Cases. The procedure interprets it.
                    dbCommand.Parameters.Add(new OracleParameter("pc_Case", sCases));
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.ExecuteNonQuery();
                    // True reports only that the procedure returned normally.
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            // False only when ConnectToDB fails. Procedure errors are rethrown instead.
            return false;
            #endregion
        }


        /// <summary>
        /// Function CancelCustomerPaid
        /// cancel case of IC_HOSPITAL_RECIEPTS table
        /// </summary>
        public bool CancelCustomerPaid()
        {
            OracleConnection dbConAccess;
            ConnectionOracle objConnection = new ConnectionOracle();
            dbConAccess = new OracleConnection();


            #region cancel 

            try
            {
                if (objConnection.ConnectToDB(ref dbConAccess))
                {

                    // The same six parameters in the same order as UpdateCustomerPaid, only sent
                    // to a different procedure. Keep the two lists aligned if either procedure's
                    // signature changes.
                    OracleCommand dbCommand = new OracleCommand("HC_Cancel_Paid", dbConAccess);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // Uses the same VisitCode key as the update call, so the caller sets it before
                    // cancelling.
                    dbCommand.Parameters.Add(new OracleParameter("pc_Id", iVisitCode));
                    dbCommand.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGroup));
                    dbCommand.Parameters.Add(new OracleParameter("pc_USER", sUserName));
                    dbCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    dbCommand.Parameters.Add(new OracleParameter("pc_Case", sCases));
                    dbCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    dbCommand.ExecuteNonQuery();
                    // A true result means the cancel procedure ran without an exception.
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConnection.DisconnectDB(ref dbConAccess);
            }

            // Reached only when no connection opens. Exceptions from the procedure propagate to
            // the caller after the disconnect.
            return false;
            #endregion
        }
    }
}

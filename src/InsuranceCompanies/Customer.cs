/*
 * Holds one customer's record (English and Arabic names, personal details, contact data, two ID
 * documents, an address, and text blocks for Vixen, disease and operation entries) in private
 * fields behind get/set properties, and moves it to and from an Oracle database through stored
 * procedures. Each database method creates its own ConnectionOracle, opens a connection with
 * ConnectToDB, builds a command whose parameters are read from the current field values, runs it,
 * and calls DisconnectDB in a finally block. Callers therefore set the properties first and then
 * call a method; nothing is sent until that call. InsertCustomerDetails writes the new id into
 * CustomerNumber, which UpdateCustomerDetails and DeleteCustomer later send, and the Get methods
 * filter by Language and WhereStatment and return a DataTable. A failed connection is reported as
 * -1, false or an empty table, while exceptions raised during execution are rethrown to the
 * caller.
 */
using System;
using System.Data;
using System.Data.Common;

using Oracle.DataAccess.Client;

using FinancialLibrary.General;


namespace FinancialLibrary.InsuranceCompanies
    {
    /// <summary>
    /// Each instance carries one customer's data plus the user context (group, name, terminal) that
    /// the write procedures receive with every call.
    /// </summary>
    public class Customer
        {
        /// <summary>
        /// Sent as prmlang to all four Get procedures; it defaults to 'E' until a caller sets
        /// Language.
        /// </summary>
        private char cLanguage = 'E';
        /// <summary>
        /// Text passed unchanged as prmWHERE to the Get procedures; this class does not build or
        /// check it.
        /// </summary>
        private string sWhereStatment = "";
        /// <summary>
        /// The user group, user name and terminal id are sent by InsertExecutedStatment,
        /// InsertCustomerDetails, UpdateCustomerDetails and DeleteCustomer, so they should be set
        /// before any of those calls.
        /// </summary>
        private string sUserGroup = "";
        private string sUserName = "";
        private string sTermId = "";

        /// <summary>
        /// These three text blocks are passed whole to the insert and update procedures as
        /// Pc_insert_Vixens, Pc_insert_Diseases and Pc_Insert_Operations; this class does not parse
        /// them.
        /// </summary>
        private string sCustomerVixen = "";
        private string sCustomerDisease = "";
        private string sCustomerOperation = "";
        /// <summary>
        /// Statement text that InsertExecutedStatment sends as a CLOB.
        /// </summary>
        private string sInsertExecutedStatmentsql = "";

        private string sCustomerEnglishFirstName = "";
        private string sCustomerEnglishFatherName = "";
        private string sCustomerEnglishGrandFatherName = "";
        private string sCustomerEnglishFamilyName = "";
        private string sCustomerArabicFirstName = "";
        private string sCustomerArabicFatherName = "";
        private string sCustomerArabicGrandFatherName = "";
        private string sCustomerArabicFamilyName = "";
        private string sCustomerBirthdate = "";
        private string sCustomerTitle = "";
        private string sCustomerGender = "";
        private string sCustomerBloodGroup = "";
        private string sCustomerClientType = "";
        private string sImage = "";
        private string sPhone1 = "";
        private string sPhone2 = "";
        private string sEmail1 = "";
        private string sEmail2 = "";
        private string sMobile1 = "";
        private string sMobile2 = "";
        private string sFax = "";
        private string sID1Value = "";
        private string sID1No = "";
        private string sID2Value = "";
        private string sID2No = "";
        private string sAddress1 = "";
        private string sAddress2 = "";
        private string sPostalCode = "";
        private string sPOBox = "";
        private string sCoordinateXY = "";
        private string sVixenDose = "";
        private string sVixenStatus = "";
        private string sDiseasesInfected = "";
        private string sDiseasesFamilyInfectedPerson = "";
        private string sDiseasesStatus = "";

        private int iflag;
        private int iFlag;
        /// <summary>
        /// Filled by InsertCustomerDetails from the procedure's output. UpdateCustomerDetails and
        /// DeleteCustomer read it to identify the row, so it must be set before they are called.
        /// </summary>
        private int iCustomerNumber;
        private int iCustomerRepresentativeId;
        private int iContactCode;
        private int iCountryId;
        private int iStateId;
        private int iCityId;
        private int iRegionId;
        private int iVixenCode;
        private int iDiseaseCode;

        /// <summary>
        /// Sent as Pc_Insert_Operations in a Varchar2 parameter sized 8000 by both
        /// InsertCustomerDetails and UpdateCustomerDetails.
        /// </summary>
        public string CustomerOperation
            {
            get { return sCustomerOperation; }
            set { sCustomerOperation = value; }
            }

        /// <summary>
        /// Inserts the given bytes as a new row of the IMAGE table through a bind variable. It
        /// returns nothing, and when ConnectToDB returns false it does nothing and raises no error.
        /// This path is separate from the Image property, which is a string sent as pc_image.
        /// </summary>
        public void insertimg(byte[] insertimage)
            {
            // Every method makes its own ConnectionOracle and OracleConnection, so instances share
            // no open connection and each call opens and closes its own.
            ConnectionOracle cls = new ConnectionOracle();
            OracleConnection oracleCon;
            oracleCon = new OracleConnection();

            try
                {
                // The bool result gates all database work. On false the try block is skipped, and
                // only the finally block runs.
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    // The value list has no column names, so it binds by position to the table's
                    // column order. The bytes travel as a parameter, not as SQL text.
                    string selectCmd = "insert into IMAGE values(:insertimage)";
                    OracleCommand oracleCmd = new OracleCommand(selectCmd, oracleCon);
                    oracleCmd.Parameters.Add(new OracleParameter("insertimage", insertimage));
                    oracleCmd.ExecuteNonQuery();
                    }
                }

            catch (Exception ex)
                {
                // Any exception from the insert is passed on to the caller after the finally block
                // disconnects.
                throw ex;
                }
            finally
                {
                // Runs on success, on a refused connection and on an exception, so every path that
                // called ConnectToDB also calls DisconnectDB.
                cls.DisconnectDB(ref oracleCon);
                }
            }

        /// <summary>
        /// Text for InsertExecutedStatment; it must be set before that call, since the field starts
        /// empty.
        /// </summary>
        public string InsertExecutedStatmentsql
            {
            get { return sInsertExecutedStatmentsql; }
            set { sInsertExecutedStatmentsql = value; }
            }

        /// <summary>
        /// Holds the result of the last InsertExecutedStatment call: the procedure's pc_flag value,
        /// or -1.
        /// </summary>
        public int Flag
            {
            get { return iFlag; }
            set { iFlag = value; }
            }

        /// <summary>
        /// Text block sent whole by the insert and update methods. The insert sends it as a CLOB;
        /// the update sends it as a Varchar2 sized 8000.
        /// </summary>
        public string CustomerVixen
            {
            get { return sCustomerVixen; }
            set { sCustomerVixen = value; }
            }

        /// <summary>
        /// Text block sent as the disease parameter in a Varchar2 sized 8000 by the insert and
        /// update methods.
        /// </summary>
        public string CustomerDisease
            {
            get { return sCustomerDisease; }
            set { sCustomerDisease = value; }
            }

        /// <summary>
        /// Read by the Get methods only; the insert, update and delete methods ignore it.
        /// </summary>
        public char Language
            {
            get { return cLanguage; }
            set { cLanguage = value; }
            }

        /// <summary>
        /// Filter text handed to the Get procedures as prmWHERE; it stays set between calls, so a
        /// later Get reuses it unless it is changed.
        /// </summary>
        public string WhereStatment
            {
            get { return sWhereStatment; }
            set { sWhereStatment = value; }
            }

        public int flag
            {
            get { return iflag; }
            set { iflag = value; }
            }

        /// <summary>
        /// Sent as Pc_User_Grp, pc_user_grp or pc_UserGroup, depending on the procedure.
        /// </summary>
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

        /// <summary>
        /// Terminal id sent with each write and delete call.
        /// </summary>
        public string TermId
            {
            get { return sTermId; }
            set { sTermId = value; }
            }

        ///////////////////////////////// Customer Details /////////////////////////////////////////////////////

        public int CustomerNumber
            {
            // Set by InsertCustomerDetails to the new id, or to -1 when that call could not read
            // one. A caller can also set it directly before UpdateCustomerDetails or
            // DeleteCustomer.
            get { return iCustomerNumber; }
            set { iCustomerNumber = value; }
            }
        public string CustomerEnglishFirstName
            {
            get { return sCustomerEnglishFirstName; }
            set { sCustomerEnglishFirstName = value; }
            }
        public string CustomerEnglishFatherName
            {
            get { return sCustomerEnglishFatherName; }
            set { sCustomerEnglishFatherName = value; }
            }
        public string CustomerEnglishGrandFatherName
            {
            get { return sCustomerEnglishGrandFatherName; }
            set { sCustomerEnglishGrandFatherName = value; }
            }
        public string CustomerEnglishFamilyName
            {
            get { return sCustomerEnglishFamilyName; }
            set { sCustomerEnglishFamilyName = value; }
            }
        public string CustomerArabicFirstName
            {
            get { return sCustomerArabicFirstName; }
            set { sCustomerArabicFirstName = value; }
            }
        public string CustomerArabicFatherName
            {
            get { return sCustomerArabicFatherName; }
            set { sCustomerArabicFatherName = value; }
            }
        public string CustomerArabicGrandFatherName
            {
            get { return sCustomerArabicGrandFatherName; }
            set { sCustomerArabicGrandFatherName = value; }
            }
        public string CustomerArabicFamilyName
            {
            get { return sCustomerArabicFamilyName; }
            set { sCustomerArabicFamilyName = value; }
            }
        /// <summary>
        /// Passed to the procedures as plain text; no date parsing or format check happens here.
        /// </summary>
        public string CustomerBirthdate
            {
            get { return sCustomerBirthdate; }
            set { sCustomerBirthdate = value; }
            }
        public string CustomerTitle
            {
            get { return sCustomerTitle; }
            set { sCustomerTitle = value; }
            }
        public string CustomerGender
            {
            get { return sCustomerGender; }
            set { sCustomerGender = value; }
            }
        public string CustomerBloodGroup
            {
            get { return sCustomerBloodGroup; }
            set { sCustomerBloodGroup = value; }
            }
        /// <summary>
        /// Sent as an int parameter; the default 0 is sent when the property is never set.
        /// </summary>
        public int CustomerRepresentativeId
            {
            get { return iCustomerRepresentativeId; }
            set { iCustomerRepresentativeId = value; }
            }
        public string CustomerClientType
            {
            get { return sCustomerClientType; }
            set { sCustomerClientType = value; }
            }
        /// <summary>
        /// A string sent as pc_image by the insert and update methods; binary image data goes
        /// through insertimg instead.
        /// </summary>
        public string Image
            {
            get { return sImage; }
            set { sImage = value; }
            }

        /////////////////////// Contact

        public int ContactCode
            {
            // Sent only by UpdateCustomerDetails, as pc_Contact_id; InsertCustomerDetails has no
            // contact id parameter.
            get { return iContactCode; }
            set { iContactCode = value; }
            }
        public string Phone1
            {
            get { return sPhone1; }
            set { sPhone1 = value; }
            }
        public string Phone2
            {
            get { return sPhone2; }
            set { sPhone2 = value; }
            }
        public string Email1
            {
            get { return sEmail1; }
            set { sEmail1 = value; }
            }
        public string Email2
            {
            get { return sEmail2; }
            set { sEmail2 = value; }
            }
        public string Mobile1
            {
            get { return sMobile1; }
            set { sMobile1 = value; }
            }
        public string Mobile2
            {
            get { return sMobile2; }
            set { sMobile2 = value; }
            }
        public string Fax
            {
            get { return sFax; }
            set { sFax = value; }
            }
        /// <summary>
        /// Sent as pc_id1_type, with ID1No as pc_id1; ID2Value and ID2No follow the same pairing.
        /// </summary>
        public string ID1Value
            {
            get { return sID1Value; }
            set { sID1Value = value; }
            }
        public string ID1No
            {
            get { return sID1No; }
            set { sID1No = value; }
            }
        public string ID2Value
            {
            get { return sID2Value; }
            set { sID2Value = value; }
            }
        public string ID2No
            {
            get { return sID2No; }
            set { sID2No = value; }
            }
        public string Address1
            {
            get { return sAddress1; }
            set { sAddress1 = value; }
            }
        public string Address2
            {
            get { return sAddress2; }
            set { sAddress2 = value; }
            }
        /// <summary>
        /// CountryId, StateId, CityId and RegionId are sent as ints and default to 0 when never
        /// set.
        /// </summary>
        public int CountryId
            {
            get { return iCountryId; }
            set { iCountryId = value; }
            }
        public int StateId
            {
            get { return iStateId; }
            set { iStateId = value; }
            }
        public int CityId
            {
            get { return iCityId; }
            set { iCityId = value; }
            }
        public int RegionId
            {
            get { return iRegionId; }
            set { iRegionId = value; }
            }
        public string PostalCode
            {
            get { return sPostalCode; }
            set { sPostalCode = value; }
            }
        public string POBox
            {
            get { return sPOBox; }
            set { sPOBox = value; }
            }
        /// <summary>
        /// Sent as pc_xy in both the insert and the update.
        /// </summary>
        public string CoordinateXY
            {
            get { return sCoordinateXY; }
            set { sCoordinateXY = value; }
            }

        //////////////////// Customer Disease
        public int DiseaseCode
            {
            get { return iDiseaseCode; }
            set { iDiseaseCode = value; }
            }
        public string DiseasesInfected
            {
            get { return sDiseasesInfected; }
            set { sDiseasesInfected = value; }
            }
        public string DiseasesFamilyInfectedPerson
            {
            get { return sDiseasesFamilyInfectedPerson; }
            set { sDiseasesFamilyInfectedPerson = value; }
            }
        public string DiseasesStatus
            {
            get { return sDiseasesStatus; }
            set { sDiseasesStatus = value; }
            }

        //////////////////// Customer Vixen
        public int VixenCode
            {
            get { return iVixenCode; }
            set { iVixenCode = value; }
            }
        public string VixenDose
            {
            get { return sVixenDose; }
            set { sVixenDose = value; }
            }
        public string VixenStatus
            {
            get { return sVixenStatus; }
            set { sVixenStatus = value; }
            }

        /// <summary>
        /// Passes the user context and the InsertExecutedStatmentsql text to
        /// HC_insert_to_Execute_Immediate and returns the procedure's pc_flag output. It returns -1
        /// when the connection fails or when the output cannot be read as an integer. The result is
        /// also kept in Flag.
        /// </summary>
        public int InsertExecutedStatment()
            {
            ConnectionOracle cls = new ConnectionOracle();
            OracleConnection oracleCon;
            oracleCon = new OracleConnection();
            try
                {
                // When ConnectToDB returns false, the else branch sets iFlag to -1 without calling
                // the procedure.
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    // ODP.NET binds OracleCommand parameters by position unless BindByName is set,
                    // so the order of the Add calls below must match the procedure's parameter
                    // order; the names given here are not used for matching.
                    OracleCommand cmd = new OracleCommand("HC_insert_to_Execute_Immediate", oracleCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    // A CLOB input lets the statement text exceed the Varchar2 limit; Size is set
                    // to 800000000.
                    OracleParameter insert_execute = new OracleParameter("Pc_Insert_execute", OracleDbType.Clob, ParameterDirection.Input);
                    insert_execute.Size = 800000000;
                    insert_execute.Value = sInsertExecutedStatmentsql;
                    cmd.Parameters.Add(insert_execute);
                    // Output slot for the status the procedure returns; its Value is only filled
                    // after ExecuteNonQuery.
                    OracleParameter flag = new OracleParameter("pc_flag", OracleDbType.Int32, ParameterDirection.Output);
                    cmd.Parameters.Add(flag);
                    cmd.ExecuteNonQuery();
                    // The output is turned into text and parsed. If the value is missing or its
                    // text is not an integer, the catch sets -1, so a caller cannot tell that case
                    // apart from a procedure that itself returned -1.
                    try
                        {
                        iFlag = Convert.ToInt32 (flag.Value.ToString());
                        }
                    catch
                        {
                        iFlag = -1;
                        }
                    }
                else
                    iFlag = -1;
                }
            catch (Exception ex)
                {
                throw ex;
                }
            finally
                {
                cls.DisconnectDB(ref oracleCon);
                }
            // The same value stays in iFlag and can be read later through Flag.
            return iFlag;
            }

        /// <summary>
        /// Creates a customer in one call to hc_insert_customer_details, which receives the names,
        /// personal details, contact data, ID documents, address and the three text blocks. It
        /// returns the new id from the output parameter. That id is also stored in CustomerNumber
        /// for later update or delete calls. It returns -1 when the connection fails or the output
        /// cannot be parsed.
        /// </summary>
        public int InsertCustomerDetails()
            {
            ConnectionOracle cls = new ConnectionOracle();
            OracleConnection oracleCon;
            oracleCon = new OracleConnection();
            try
                {
                // On a refused connection the else branch stores -1 in iCustomerNumber,
                // overwriting any earlier id.
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    // Binding is by position, so a new parameter must be added at the same place
                    // it has in the procedure's signature, and the output parameter must stay in
                    // its position (currently last).
                    OracleCommand cmd = new OracleCommand("hc_insert_customer_details", oracleCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new OracleParameter("pc_e_first_name", sCustomerEnglishFirstName));
                    cmd.Parameters.Add(new OracleParameter("pc_e_father_name", sCustomerEnglishFatherName));
                    cmd.Parameters.Add(new OracleParameter("pc_e_gfather_name", sCustomerEnglishGrandFatherName));
                    cmd.Parameters.Add(new OracleParameter("pc_e_family_name", sCustomerEnglishFamilyName));
                    cmd.Parameters.Add(new OracleParameter("pc_a_first_name", sCustomerArabicFirstName));
                    cmd.Parameters.Add(new OracleParameter("pc_a_father_name", sCustomerArabicFatherName));
                    cmd.Parameters.Add(new OracleParameter("pc_a_gfather_name", sCustomerArabicGrandFatherName));
                    cmd.Parameters.Add(new OracleParameter("pc_a_family_name", sCustomerArabicFamilyName));
                    cmd.Parameters.Add(new OracleParameter("pc_BIRTHDATE", sCustomerBirthdate));
                    cmd.Parameters.Add(new OracleParameter("pc_title", sCustomerTitle));
                    cmd.Parameters.Add(new OracleParameter("pc_gender", sCustomerGender));
                    cmd.Parameters.Add(new OracleParameter("pc_blood_group", sCustomerBloodGroup));
                    // Int fields are sent as numbers; all other fields are sent as strings, and an
                    // unset field is sent as an empty string.
                    cmd.Parameters.Add(new OracleParameter("pc_representative_id", iCustomerRepresentativeId));
                    cmd.Parameters.Add(new OracleParameter("pc_client_type", sCustomerClientType));
                    cmd.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("pc_user", sUserName));
                    cmd.Parameters.Add(new OracleParameter("pc_term_id", sTermId));
                    cmd.Parameters.Add(new OracleParameter("pc_image", sImage));
                    cmd.Parameters.Add(new OracleParameter("pc_email_1", sEmail1));
                    cmd.Parameters.Add(new OracleParameter("pc_email_2", sEmail2));
                    cmd.Parameters.Add(new OracleParameter("pc_tel_no_1", sPhone1));
                    cmd.Parameters.Add(new OracleParameter("pc_tel_no_2", sPhone2));
                    cmd.Parameters.Add(new OracleParameter("pc_mobile_no_1", sMobile1));
                    cmd.Parameters.Add(new OracleParameter("pc_mobile_no_2", sMobile2));
                    cmd.Parameters.Add(new OracleParameter("pc_fax_no", sFax));
                    cmd.Parameters.Add(new OracleParameter("pc_id1_type", sID1Value));
                    cmd.Parameters.Add(new OracleParameter("pc_id1", sID1No));
                    cmd.Parameters.Add(new OracleParameter("pc_id2_type", sID2Value));
                    cmd.Parameters.Add(new OracleParameter("pc_id2", sID2No));
                    cmd.Parameters.Add(new OracleParameter("pc_address_1", sAddress1));
                    cmd.Parameters.Add(new OracleParameter("pc_address_2", sAddress2));
                    cmd.Parameters.Add(new OracleParameter("pc_country_id", iCountryId));
                    cmd.Parameters.Add(new OracleParameter("pc_state_id", iStateId));
                    cmd.Parameters.Add(new OracleParameter("pc_city_id", iCityId));
                    cmd.Parameters.Add(new OracleParameter("pc_region_id", iRegionId));
                    cmd.Parameters.Add(new OracleParameter("pc_postal_code", sPostalCode));
                    cmd.Parameters.Add(new OracleParameter("pc_pobox", sPOBox));
                    cmd.Parameters.Add(new OracleParameter("pc_xy", sCoordinateXY));
                    // The Vixen block goes as a CLOB of Size 800000000, while the disease and
                    // operation blocks below are Varchar2 parameters of Size 8000.
                    OracleParameter insert_Vixens = new OracleParameter("Pc_insert_Vixens", OracleDbType.Clob, ParameterDirection.Input);
                    insert_Vixens.Size = 800000000;
                    insert_Vixens.Value = sCustomerVixen;
                    cmd.Parameters.Add(insert_Vixens);
                    OracleParameter insert_Diseases = new OracleParameter("Pc_insert_Diseases", OracleDbType.Varchar2, ParameterDirection.Input);
                    insert_Diseases.Size = 8000;
                    insert_Diseases.Value = sCustomerDisease;
                    cmd.Parameters.Add(insert_Diseases);
                    OracleParameter insert_Operations = new OracleParameter("Pc_Insert_Operations", OracleDbType.Varchar2, ParameterDirection.Input);
                    insert_Operations.Size = 8000;
                    insert_Operations.Value = sCustomerOperation;
                    cmd.Parameters.Add(insert_Operations);
                    // Output parameter that receives the id the procedure assigns, under the name
                    // pc_cutomer_Id.
                    OracleParameter customerNumber = new OracleParameter("pc_cutomer_Id", OracleDbType.Int32, ParameterDirection.Output);
                    cmd.Parameters.Add(customerNumber);
                    cmd.ExecuteNonQuery();
                    try
                        {
                        // For example, an output whose text is "57" makes iCustomerNumber 57, and
                        // that 57 is then sent by UpdateCustomerDetails and DeleteCustomer. Any
                        // output that does not parse leaves -1.
                        iCustomerNumber = Convert.ToInt32(customerNumber.Value.ToString());
                        }
                    catch
                        {
                        iCustomerNumber = -1;
                        }
                    }
                else
                    iCustomerNumber = -1;
                }
            catch (Exception ex)
                {
                // Exceptions from ExecuteNonQuery are rethrown after the finally block runs, and
                // iCustomerNumber then keeps its earlier value.
                throw ex;
                }
            finally
                {
                cls.DisconnectDB(ref oracleCon);
                }
            // The same value is readable afterwards through CustomerNumber.
            return iCustomerNumber;
            }

        /// <summary>
        /// Sends every customer field, plus CustomerNumber, ContactCode and inDataType, to
        /// hc_Update_Customer_Details. It returns true once the procedure has run and false only
        /// when ConnectToDB refuses. Errors from the procedure surface as exceptions, not as false.
        /// </summary>
        public bool UpdateCustomerDetails(int inDataType)
            {
            ConnectionOracle cls = new ConnectionOracle();
            OracleConnection oracleCon;
            oracleCon = new OracleConnection();
            try
                {
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    // Positional binding again applies, and this procedure's order differs from
                    // the insert's: pc_Customer_id follows pc_image, pc_Contact_id comes after
                    // pc_xy, and prm_datatype is last.
                    OracleCommand cmd = new OracleCommand("hc_Update_Customer_Details", oracleCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new OracleParameter("pc_E_FIRST_NAME", sCustomerEnglishFirstName));
                    cmd.Parameters.Add(new OracleParameter("pc_E_FATHER_NAME", sCustomerEnglishFatherName));
                    cmd.Parameters.Add(new OracleParameter("pc_E_GFATHER_NAME", sCustomerEnglishGrandFatherName));
                    cmd.Parameters.Add(new OracleParameter("pc_E_FAMILY_NAME", sCustomerEnglishFamilyName));
                    cmd.Parameters.Add(new OracleParameter("pc_A_FIRST_NAME", sCustomerArabicFirstName));
                    cmd.Parameters.Add(new OracleParameter("pc_A_FATHER_NAME", sCustomerArabicFatherName));
                    cmd.Parameters.Add(new OracleParameter("pc_A_GFATHER_NAME", sCustomerArabicGrandFatherName));
                    cmd.Parameters.Add(new OracleParameter("Pc_A_Family_Name", sCustomerArabicFamilyName));
                    cmd.Parameters.Add(new OracleParameter("pc_BIRTHDATE", sCustomerBirthdate));
                    cmd.Parameters.Add(new OracleParameter("pc_TITLE", sCustomerTitle));
                    cmd.Parameters.Add(new OracleParameter("pc_GENDER", sCustomerGender));
                    cmd.Parameters.Add(new OracleParameter("pc_BLOOD_GROUP", sCustomerBloodGroup));
                    cmd.Parameters.Add(new OracleParameter("pc_REPRESENTATIVE_ID", iCustomerRepresentativeId));
                    cmd.Parameters.Add(new OracleParameter("Pc_Client_Type", sCustomerClientType));
                    cmd.Parameters.Add(new OracleParameter("pc_UserGroup", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    cmd.Parameters.Add(new OracleParameter("pc_image", sImage));
                    // The row to update comes from iCustomerNumber, so CustomerNumber must hold a
                    // real id. A value of -1 or 0 from a failed or skipped insert is sent as it
                    // stands.
                    cmd.Parameters.Add(new OracleParameter("pc_Customer_id", iCustomerNumber));
                    cmd.Parameters.Add(new OracleParameter("pc_email_1", sEmail1));
                    cmd.Parameters.Add(new OracleParameter("pc_email_2", sEmail2));
                    cmd.Parameters.Add(new OracleParameter("pc_tel_no_1", sPhone1));
                    cmd.Parameters.Add(new OracleParameter("pc_tel_no_2", sPhone2));
                    cmd.Parameters.Add(new OracleParameter("pc_mobile_no_1", sMobile1));
                    cmd.Parameters.Add(new OracleParameter("pc_mobile_no_2", sMobile2));
                    cmd.Parameters.Add(new OracleParameter("pc_fax_no", sFax));
                    cmd.Parameters.Add(new OracleParameter("pc_id1_type", sID1Value));
                    cmd.Parameters.Add(new OracleParameter("pc_id1", sID1No));
                    cmd.Parameters.Add(new OracleParameter("pc_id2_type", sID2Value));
                    cmd.Parameters.Add(new OracleParameter("pc_id2", sID2No));
                    cmd.Parameters.Add(new OracleParameter("pc_address_1", sAddress1));
                    cmd.Parameters.Add(new OracleParameter("pc_address_2", sAddress2));
                    cmd.Parameters.Add(new OracleParameter("pc_country_id", iCountryId));
                    cmd.Parameters.Add(new OracleParameter("pc_state_id", iStateId));
                    cmd.Parameters.Add(new OracleParameter("pc_city_id", iCityId));
                    cmd.Parameters.Add(new OracleParameter("pc_region_id", iRegionId));
                    cmd.Parameters.Add(new OracleParameter("pc_postal_code", sPostalCode));
                    cmd.Parameters.Add(new OracleParameter("pc_pobox", sPOBox));
                    cmd.Parameters.Add(new OracleParameter("pc_xy", sCoordinateXY));
                    // Present only in the update; ContactCode has to be set, or its default 0 is
                    // sent.
                    cmd.Parameters.Add(new OracleParameter("pc_Contact_id", iContactCode));
                    // Here the Vixen block goes as a Varchar2 of Size 8000, unlike the CLOB used
                    // by InsertCustomerDetails.
                    OracleParameter insert_Vixens = new OracleParameter("Pc_Insert_Vixens", OracleDbType.Varchar2, ParameterDirection.Input);
                    insert_Vixens.Size = 8000;
                    insert_Vixens.Value = sCustomerVixen;
                    cmd.Parameters.Add(insert_Vixens);
                    OracleParameter insert_Diseases = new OracleParameter("Pc_Insert_Disease", OracleDbType.Varchar2, ParameterDirection.Input);
                    insert_Diseases.Size = 8000;
                    insert_Diseases.Value = sCustomerDisease;
                    cmd.Parameters.Add(insert_Diseases);
                    OracleParameter insert_Operations = new OracleParameter("Pc_Insert_Operations", OracleDbType.Varchar2, ParameterDirection.Input);
                    insert_Operations.Size = 8000;
                    insert_Operations.Value = sCustomerOperation;
                    cmd.Parameters.Add(insert_Operations);
                    // The caller's inDataType is passed through unchanged as the final positional
                    // parameter; this class gives it no meaning.
                    cmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
                    cmd.ExecuteNonQuery();
                    // Returning inside the try still runs the finally block, so the connection is
                    // released before the caller gets true.
                    return true;
                    }
                }
            catch (Exception ex)
                {
                throw ex;
                }
            finally
                {
                cls.DisconnectDB(ref oracleCon);
                }
            // Reached only when ConnectToDB returns false.
            return false;
            }

        /// <summary>
        /// Calls HC_Get_CUST_VIXENS with the current Language and WhereStatment plus intDataType,
        /// and returns the rows from its ref cursor as a DataTable. It returns an empty table with
        /// no columns when the connection fails.
        /// </summary>
        public DataTable GetCustomerVixen(int intDataType)
            {
            OracleDataAdapter oracleAdpt = new OracleDataAdapter();
            OracleConnection oracleCon;
            DataTable myTable = new DataTable();
            ConnectionOracle cls = new ConnectionOracle();
            oracleCon = new OracleConnection();
            try
                {
                // A refused connection skips the query, so the new, empty myTable is returned.
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    OracleCommand cmd = new OracleCommand("HC_Get_CUST_VIXENS", oracleCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The ref cursor output is added first, because with positional binding it
                    // must sit where the procedure declares it. Its starting value is DBNull
                    // because the procedure supplies the cursor.
                    OracleParameter parout = new OracleParameter("refcur_CUST_VIXENS", OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    cmd.Parameters.Add(parout);
                    // Language is a char, so it is sent as one character.
                    cmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    // The where text set on the instance is passed as given; this method does not
                    // change it.
                    cmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmd.Parameters.Add(new OracleParameter("datatype", intDataType));
                    // Maps the default source table name "Table" to the name given here, including
                    // its trailing space.
                    oracleAdpt.TableMappings.Add("Table", "tblICustomerVixen ");
                    oracleAdpt.SelectCommand = cmd;
                    myTable.Clear();
                    // The adapter executes the command and reads the returned cursor into myTable,
                    // creating its columns from the result.
                    oracleAdpt.Fill(myTable);
                    // Removes the parameters once the rows are read; the command is not reused
                    // after this.
                    cmd.Parameters.Clear();
                    }
                }
            catch (OracleException ex)
                {
                // Oracle errors and all other exceptions are both rethrown to the caller; the
                // finally block still disconnects first.
                throw ex;
                }
            catch (Exception ex)
                {
                throw ex;
                }
            finally
                {
                cls.DisconnectDB(ref oracleCon);
                }
            // The table holds the fetched rows, or no rows when the connection was refused.
            return myTable;
            }

        /// <summary>
        /// Same pattern as GetCustomerVixen, but calls HC_Get_CUST_DISEASES with its
        /// refcur_CUST_DISEASES cursor. It uses the same Language and WhereStatment values and
        /// returns an empty table when the connection fails.
        /// </summary>
        public DataTable GetCustomerDiseases(int intDataType)
            {
            OracleDataAdapter oracleAdpt = new OracleDataAdapter();
            OracleConnection oracleCon;
            DataTable myTable = new DataTable();
            ConnectionOracle cls = new ConnectionOracle();
            oracleCon = new OracleConnection();
            try
                {
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    OracleCommand cmd = new OracleCommand("HC_Get_CUST_DISEASES", oracleCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The cursor goes first, and the language, where text and data type parameters
                    // follow in that order.
                    OracleParameter parout = new OracleParameter("refcur_CUST_DISEASES", OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    cmd.Parameters.Add(parout);
                    cmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmd.Parameters.Add(new OracleParameter("datatype", intDataType));
                    oracleAdpt.TableMappings.Add("Table", "tblICustomerDiseases ");
                    oracleAdpt.SelectCommand = cmd;
                    myTable.Clear();
                    // Fills the table from the cursor; without a connection this line is never
                    // reached.
                    oracleAdpt.Fill(myTable);
                    cmd.Parameters.Clear();
                    }
                }
            catch (OracleException ex)
                {
                throw ex;
                }
            catch (Exception ex)
                {
                throw ex;
                }
            finally
                {
                // Releases the connection on every path, including a rethrown exception.
                cls.DisconnectDB(ref oracleCon);
                }
            return myTable;
            }

        /// <summary>
        /// Reads customers through HC_Get_CUSTOMERS using the same three filters as the other Get
        /// methods. The result does not change this instance's fields; a caller copies values such
        /// as the customer id back into the properties itself before update or delete.
        /// </summary>
        public DataTable GetCustomer(int intDataType)
            {
            OracleDataAdapter oracleAdpt = new OracleDataAdapter();
            OracleConnection oracleCon;
            DataTable myTable = new DataTable();
            ConnectionOracle cls = new ConnectionOracle();
            oracleCon = new OracleConnection();
            try
                {
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    OracleCommand cmd = new OracleCommand("HC_Get_CUSTOMERS", oracleCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The ref cursor stays in the first position to match the procedure's
                    // parameter order.
                    OracleParameter parout = new OracleParameter("refcur_CUSTOMERS", OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    cmd.Parameters.Add(parout);
                    cmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmd.Parameters.Add(new OracleParameter("datatype", intDataType));
                    // Unlike the other Get methods, this mapping name has no trailing space.
                    oracleAdpt.TableMappings.Add("Table", "tblCustomer");
                    oracleAdpt.SelectCommand = cmd;
                    myTable.Clear();
                    // Rows returned by the cursor become the table's rows and columns.
                    oracleAdpt.Fill(myTable);
                    cmd.Parameters.Clear();
                    }
                }
            catch (OracleException ex)
                {
                throw ex;
                }
            catch (Exception ex)
                {
                throw ex;
                }
            finally
                {
                cls.DisconnectDB(ref oracleCon);
                }
            return myTable;
            }

        /// <summary>
        /// Calls HC_Delete_CUSTOMERS with CustomerNumber and the user context. It returns true
        /// after the call runs and false when the connection is refused; procedure errors come back
        /// as exceptions.
        /// </summary>
        public bool DeleteCustomer()
            {
            ConnectionOracle cls = new ConnectionOracle();
            OracleConnection oracleCon;
            oracleCon = new OracleConnection();
            try
                {
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    OracleCommand cmd = new OracleCommand("HC_Delete_CUSTOMERS", oracleCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The customer to remove comes from iCustomerNumber, so CustomerNumber must be
                    // set first, for example from InsertCustomerDetails or a GetCustomer row.
                    cmd.Parameters.Add(new OracleParameter("Pc_CUSTOMER_NO", iCustomerNumber));
                    cmd.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    cmd.Parameters.Add(new OracleParameter("Pc_Term_Id", sTermId));
                    cmd.ExecuteNonQuery();
                    // The finally block disconnects before this true reaches the caller.
                    return true;
                    }
                }
            catch (Exception ex)
                {
                throw ex;
                }
            finally
                {
                cls.DisconnectDB(ref oracleCon);
                }
            // Reached only when ConnectToDB returns false.
            return false;
            }

        /// <summary>
        /// Same pattern as the other Get methods, calling HC_Get_CUST_operations with Language,
        /// WhereStatment and intDataType, and returning the cursor rows, or an empty table when no
        /// connection opens.
        /// </summary>
        public DataTable GetCustomerOperations(int intDataType)
            {
            OracleDataAdapter oracleAdpt = new OracleDataAdapter();
            OracleConnection oracleCon;
            DataTable myTable = new DataTable();
            ConnectionOracle cls = new ConnectionOracle();
            oracleCon = new OracleConnection();
            try
                {
                if (cls.ConnectToDB(ref oracleCon))
                    {
                    OracleCommand cmd = new OracleCommand("HC_Get_CUST_operations", oracleCon);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The cursor output is added first so its position matches the procedure's
                    // signature.
                    OracleParameter parout = new OracleParameter("refcur_CUST_operations", OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    cmd.Parameters.Add(parout);
                    cmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmd.Parameters.Add(new OracleParameter("datatype", intDataType));
                    oracleAdpt.TableMappings.Add("Table", "tblICustomerOperations ");
                    oracleAdpt.SelectCommand = cmd;
                    myTable.Clear();
                    // Fills myTable from the returned cursor.
                    oracleAdpt.Fill(myTable);
                    cmd.Parameters.Clear();
                    }
                }
            catch (OracleException ex)
                {
                throw ex;
                }
            catch (Exception ex)
                {
                throw ex;
                }
            finally
                {
                cls.DisconnectDB(ref oracleCon);
                }
            // Returned whether or not the query ran; on a refused connection it has no rows and no
            // columns.
            return myTable;
            }

        }
    }

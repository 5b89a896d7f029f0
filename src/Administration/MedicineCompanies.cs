/*
 * Keeps one medicine company record, made of names, type, status, contact numbers, two identity
 * documents and an address with country, state, city and region ids, and passes it to Oracle
 * stored procedures for insert, update, delete and query. Each method opens its own connection
 * through ConnectionOracle, binds the current field values by position in the order its procedure
 * expects, runs the command, and disconnects in a finally block. InsertMedicineCompany writes the
 * new id back into MedicineCompanyId, and that field then sets which row update and delete act on.
 * A failed connection gives -1, false or an empty table. Database exceptions reach the caller.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;
using FinancialLibrary.General;


namespace FinancialLibrary.Administration
{
    /// <summary>
    /// An instance reused across calls keeps the values the last call wrote, above all
    /// MedicineCompanyId after an insert.
    /// </summary>
    public class MedicineCompanies
    {
        char cLanguage = 'E';
        string sWhereStatment = "";
        string sUserGroup = "";
        string sUserName = "";
        string sTermId = "";
        /// <summary>
        /// Key used by update and delete, and replaced by InsertMedicineCompany with the new id or
        /// -1.
        /// </summary>
        int iMedicineCompanyId;
        string sEnglishName = "";
        string sArabicName = "";
        string sCompanyType = "";
        string sStatus = "";
        /// <summary>
        /// Sent only by UpdateMedicineCompany as pc_Contact_id. InsertMedicineCompany does not pass
        /// it.
        /// </summary>
        int iContactCode;
        string sPhone1 = "";
        string sPhone2 = "";
        string sEmail1 = "";
        string sEmail2 = "";
        string sMobile1 = "";
        string sMobile2 = "";
        string sFax = "";
        string sID1Value = "";
        string sID1No = "";
        string sID2Value = "";
        /// <summary>
        /// Unlike the other string fields this one has no initializer. It starts as null, so pc_id2
        /// is bound with a null value until ID2No is set.
        /// </summary>
        string sID2No;
        string sAddress1 = "";
        string sAddress2 = "";
        /// <summary>
        /// Like the other int ids below, it is 0 when never set, and that 0 is sent to the
        /// procedure.
        /// </summary>
        int iCountryId;
        int iStateId;
        int iCityId;
        int iRegionId;
        string sPostalCode = "";
        string sPOBox = "";
        string sCoordinateXY = "";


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

        public int MedicineCompanyId
        {
            get { return iMedicineCompanyId; }
            set { iMedicineCompanyId = value; }
        }

        public string EnglishName
        {
            get { return sEnglishName; }
            set { sEnglishName = value; }
        }

        public string ArabicName
        {
            get { return sArabicName; }
            set { sArabicName = value; }
        }

        public string CompanyType
        {
            get { return sCompanyType; }
            set { sCompanyType = value; }
        }

        public string Status
        {
            get { return sStatus; }
            set { sStatus = value; }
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

        public int ContactCode
        {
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

        public string CoordinateXY
        {
            get { return sCoordinateXY; }
            set { sCoordinateXY = value; }
        }

        /// <summary>
        /// Inserts a new company with its contact and address details and returns the id that the
        /// procedure writes to prm_id, storing it in MedicineCompanyId as well.
        /// </summary>
        public int InsertMedicineCompany()
        {
            OracleConnection conn_Connection;
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();

            try
            {
                // On a failed connection nothing runs and -1 is both stored and returned.
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {
                    // Binding is by position, so the order of these Add calls is the contract with
                    // hc_insert_new_Medcine_Comp. A reordered line sends values to the wrong
                    // parameters, with no error when the types happen to match.
                    OracleCommand cmd_Command = new OracleCommand("hc_insert_new_Medcine_Comp", conn_Connection);
                    cmd_Command.CommandType = CommandType.StoredProcedure;
                    cmd_Command.Parameters.Add(new OracleParameter("pc_e_company_name", sEnglishName));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_a_company_name", sArabicName));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_company_type", sCompanyType));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_status", sStatus));

                    cmd_Command.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_user", sUserName));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_term_id", sTermId));
                    //return ID
                    OracleParameter prm_ID = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    // The output sits eighth, between the user identity and the contact fields,
                    // and not at the end. Keep it in that place when adding or moving parameters.
                    cmd_Command.Parameters.Add(prm_ID);

                    // Each string is bound as it stands, so empty strings from the field
                    // initializers go to the procedure unchanged.
                    cmd_Command.Parameters.Add(new OracleParameter("pc_email_1", sEmail1));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_email_2", sEmail2));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_tel_no_1", sPhone1));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_tel_no_2", sPhone2));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_mobile_no_1", sMobile1));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_mobile_no_2", sMobile2));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_fax_no", sFax));

                    cmd_Command.Parameters.Add(new OracleParameter("pc_id1_type", sID1Value));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_id1", sID1No));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_id2_type", sID2Value));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_id2", sID2No));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_address_1", sAddress1));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_address_2", sAddress2));
                    // Int fields are bound as numbers through the value constructor. One that was
                    // never set sends 0 and not a database null.
                    cmd_Command.Parameters.Add(new OracleParameter("pc_country_id", iCountryId));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_state_id", iStateId));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_city_id", iCityId));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_region_id", iRegionId));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_postal_code", sPostalCode));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_pobox", sPOBox));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_xy", sCoordinateXY));
                    cmd_Command.ExecuteNonQuery();

                    try
                    {
                        // Example: an output of 12 gives "12", so MedicineCompanyId becomes 12. A
                        // null or non-numeric output takes the catch below.
                        iMedicineCompanyId = Convert.ToInt32(prm_ID.Value.ToString());
                    }
                    catch
                    {
                        // The same -1 as for a failed connection, so the caller cannot tell the
                        // two cases apart from the return value.
                        iMedicineCompanyId = -1;
                    }
                }
                else
                    iMedicineCompanyId = -1;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            return iMedicineCompanyId;
        }

        /// <summary>
        /// Calls hc_delete_medicine_companies for the id in MedicineCompanyId along with the user
        /// identity. It returns true once the command runs and false only when ConnectToDB fails.
        /// </summary>
        public bool DeleteMedicineCompany()
        {
            OracleConnection conn_Connection;
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();

            try
            {
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {
                    OracleCommand cmd_Command = new OracleCommand("hc_delete_medicine_companies", conn_Connection);
                    cmd_Command.CommandType = CommandType.StoredProcedure;
                    // The id goes first. The procedure gives no output, so the code never checks
                    // whether a matching row existed.
                    cmd_Command.Parameters.Add(new OracleParameter("PC_MEDICINE_COMPANY_ID", iMedicineCompanyId));
                    cmd_Command.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd_Command.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    cmd_Command.Parameters.Add(new OracleParameter("Pc_Term_Id", sTermId));

                    cmd_Command.ExecuteNonQuery();
                    // Returning inside try still runs the finally block, so the connection is
                    // released before the caller sees true.
                    return true;
                }
            }
            catch (Exception Ex)
            {
                throw Ex ;
            }
            finally
            {
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            return false;
        }

        /// <summary>
        /// Writes every company, contact and address field for the row in MedicineCompanyId.
        /// inDataType goes through as prm_datatype, and the C# code does not inspect it.
        /// </summary>
        public bool UpdateMedicineCompany(int inDataType)
        {
            OracleConnection conn_Connection;
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();

            try
            {
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {
                    OracleCommand cmd_Command = new OracleCommand("hc_Update_Med_Comp_Info", conn_Connection);
                    cmd_Command.CommandType = CommandType.StoredProcedure;


                    cmd_Command.Parameters.Add(new OracleParameter("pc_e_company_name", sEnglishName));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_a_company_name", sArabicName));
                    // Status comes before company type here, the opposite of the insert call. With
                    // positional binding each list must follow its own procedure's signature and
                    // not the other method's.
                    cmd_Command.Parameters.Add(new OracleParameter("pc_status", sStatus));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_company_type", sCompanyType));


                    cmd_Command.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_user", sUserName));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_term_id", sTermId));
                    // The company id follows the user identity here, where the insert has its
                    // output parameter in that place.
                    cmd_Command.Parameters.Add(new OracleParameter("pc_MedicineComp_id", iMedicineCompanyId));

                    cmd_Command.Parameters.Add(new OracleParameter("pc_email_1", sEmail1));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_email_2", sEmail2));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_tel_no_1", sPhone1));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_tel_no_2", sPhone2));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_mobile_no_1", sMobile1));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_mobile_no_2", sMobile2));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_fax_no", sFax));

                    cmd_Command.Parameters.Add(new OracleParameter("pc_id1_type", sID1Value));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_id1", sID1No));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_id2_type", sID2Value));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_id2", sID2No));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_address_1", sAddress1));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_address_2", sAddress2));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_country_id", iCountryId));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_state_id", iStateId));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_city_id", iCityId));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_region_id", iRegionId));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_postal_code", sPostalCode));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_pobox", sPOBox));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_xy", sCoordinateXY));
                    // Only the update sends ContactCode. It comes last but one, just before the
                    // datatype.
                    cmd_Command.Parameters.Add(new OracleParameter("pc_Contact_id", iContactCode));
                    cmd_Command.Parameters.Add(new OracleParameter("prm_datatype", inDataType));

                    cmd_Command.ExecuteNonQuery();
                    // True means only that the command ran. The number of changed rows is not
                    // read.
                    return true;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            // Reached only when ConnectToDB returned false. Errors from the procedure throw
            // instead of returning false.
            return false;
        }

        /// <summary>
        /// Runs HC_Get_MEDICINE_COMPANIES and copies the rows of its output ref cursor into a new
        /// DataTable. Language, WhereStatment and intDataType are the filter inputs.
        /// </summary>
        public DataTable GetMedicineCompany(int intDataType)
        {
            OracleDataAdapter da_dataAdapter = new OracleDataAdapter();
            OracleConnection conn_Connection;
            DataTable tbl_Result = new DataTable();
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();

            try
            {
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {
                    OracleCommand cmd_Command = new OracleCommand("HC_Get_MEDICINE_COMPANIES", conn_Connection);
                    cmd_Command.CommandType = CommandType.StoredProcedure;

                    // Built as a ref cursor, then made an output with a DBNull value. It has to be
                    // added first so that it fills the procedure's first parameter.
                    OracleParameter refcur = new OracleParameter("refcur_MEDICINE_COMPANIES", OracleDbType.RefCursor);
                    refcur.Direction = ParameterDirection.Output;
                    refcur.Value = DBNull.Value;
                    cmd_Command.Parameters.Add(refcur);
                    // Here the type comes from the .NET values, unlike GetCountry, which states
                    // Char, Varchar2 and Int32 itself.
                    cmd_Command.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmd_Command.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmd_Command.Parameters.Add(new OracleParameter("datatype", intDataType));

                    da_dataAdapter.TableMappings.Add("Table", "tblMedicineCompany");

                    da_dataAdapter.SelectCommand = cmd_Command;

                    tbl_Result.Clear();
                    // The adapter reads the cursor on the open connection and builds the columns
                    // and rows of tbl_Result from it.
                    da_dataAdapter.Fill(tbl_Result);

                    // Clears the parameter list, cursor included, once the rows have been copied.
                    cmd_Command.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            // An empty table with no columns means ConnectToDB failed, because database errors
            // throw before this line.
            return tbl_Result;
        }
    }
}

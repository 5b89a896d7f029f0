/*
 * Holds one insurance company record and its contact details in instance fields, and sends them to
 * Oracle stored procedures to insert, update, query or delete that record. Callers set the
 * properties first; each method then opens its own connection through
 * ConnectionOracle.ConnectToDB, builds a stored-procedure command from the current field values,
 * runs it, and disconnects in a finally block. InsertInsuranceCompany writes the new key back into
 * InsuranceCompanyCode, which UpdateInsuranceCompany and DeleteInsuranceCompany then read as the
 * record key. GetInsuranceCompany uses Language, WhereStatment and a data-type selector, and
 * returns rows read from a ref cursor as a DataTable.
 */
using System;
using Oracle.DataAccess.Client;
using System.Data;


namespace FinancialLibrary.InsuranceCompanies
{
    /// <summary>
    /// The public methods read the fields at the moment they are called, so every property that a
    /// procedure needs must be set before the call. A single instance carries one record's values
    /// between calls, for example from Insert to a later Update or Delete.
    /// </summary>
    public class InsuranceCompany
    {
        #region    Global variables
        /// <summary>
        /// Starts as 'E' and is sent as prmlang only by GetInsuranceCompany; insert, update and
        /// delete ignore it.
        /// </summary>
        char cLanguage = 'E';
        /// <summary>
        /// Passed as is in the prmWHERE parameter of the query procedure. It is empty unless the
        /// caller sets it, and none of the write methods use it.
        /// </summary>
        string sWhereStatment = "";
        /// <summary>
        /// The user group, user name and terminal id are sent as the pc_user_grp, pc_user and
        /// pc_term_id parameters by insert, update and delete; the query does not send them.
        /// </summary>
        string sUserGroup = "";
        string sUserName = "";
        string sTermId = "";

        /// <summary>
        /// The record key. InsertInsuranceCompany overwrites it with the returned id, or with -1 on
        /// failure, and Update and Delete send it to identify the row.
        /// </summary>
        int iInsuranceCompanyCode = 0;
        string sInsuranceCompanyLongEnglishName = "";
        string sInsuranceCompanyLongArabicName = "";
        string sInsuranceCompanyShortEnglishName = "";
        string sInsuranceCompanyShortArabicName = "";
        string sInsuranceCompanyStatus = "";
        int iInsuranceCompanyRepresentativeId = 0;
        string sInsuranceCompanyType = "";
        string sInsuranceCompanyLogo = "";

        /// <summary>
        /// Only UpdateInsuranceCompany sends this, as pc_Contact_id. Insert neither sends nor
        /// receives it, so for an update it must come from an earlier query.
        /// </summary>
        int iContactCode = 0;
        string sPhone1 = "";
        string sPhone2 = "";
        string sEmail1 = "";
        string sEmail2 = "";
        string sMobile1 = "";
        string sMobile2 = "";
        string sFax = "";
        /// <summary>
        /// Each ID*Value field is bound to a pc_id*_type parameter and each ID*No field to the
        /// matching pc_id* parameter.
        /// </summary>
        string sID1Value = "";
        string sID1No = "";
        string sID2Value = "";
        /// <summary>
        /// This field has no initializer, so it stays null until set, while the fields around it
        /// start as empty strings.
        /// </summary>
        string sID2No;
        string sAddress1 = "";
        string sAddress2 = "";
        int iCountryId = 0;
        int iStateId = 0;
        int iCityId = 0;
        int iRegionId = 0;
        string sPostalCode = "";
        string sPOBox = "";
        string sCoordinateXY = "";
        #endregion

        #region            Public Properties
        /// <summary>
        /// Only the query sends this value, as prmlang.
        /// </summary>
        public char Language
        {
            set
            {
                cLanguage = value;
            }
            get
            {
                return cLanguage;
            }
        }
        /// <summary>
        /// The text is passed to the procedure as a parameter value, not joined into the command
        /// text here.
        /// </summary>
        public string WhereStatment
        {
            set
            {
                sWhereStatment = value;
            }
            get
            {
                return sWhereStatment;
            }
        }
        public string UserGroup
        {
            set
            {
                sUserGroup = value;
            }
            get
            {
                return sUserGroup;
            }
        }
        public string UserName
        {
            set
            {
                sUserName = value;
            }
            get
            {
                return sUserName;
            }
        }
        public string TermId
        {
            set
            {
                sTermId = value;
            }
            get
            {
                return sTermId;
            }
        }

        /// <summary>
        /// Set this before calling Update or Delete. Insert replaces it with the new id.
        /// </summary>
        public int InsuranceCompanyCode
        {
            set
            {
                iInsuranceCompanyCode = value;
            }
            get
            {
                return iInsuranceCompanyCode;
            }
        }
        public string InsuranceCompanyLongEnglishName
        {
            set
            {
                sInsuranceCompanyLongEnglishName = value;
            }
            get
            {
                return sInsuranceCompanyLongEnglishName;
            }
        }
        public string InsuranceCompanyLongArabicName
        {
            set
            {
                sInsuranceCompanyLongArabicName = value;
            }
            get
            {
                return sInsuranceCompanyLongArabicName;
            }
        }
        public string InsuranceCompanyShortEnglishName
        {
            set
            {
                sInsuranceCompanyShortEnglishName = value;
            }
            get
            {
                return sInsuranceCompanyShortEnglishName;
            }
        }
        public string InsuranceCompanyShortArabicName
        {
            set
            {
                sInsuranceCompanyShortArabicName = value;
            }
            get
            {
                return sInsuranceCompanyShortArabicName;
            }
        }
        public string InsuranceCompanyStatus
        {
            set
            {
                sInsuranceCompanyStatus = value;
            }
            get
            {
                return sInsuranceCompanyStatus;
            }
        }
        public int  InsuranceCompanyRepresentativeId
        {
            set
            {
                iInsuranceCompanyRepresentativeId = value;
            }
            get
            {
                return iInsuranceCompanyRepresentativeId;
            }
        }
        /// <summary>
        /// The property is spelled InsuranceCompanType. It stores sInsuranceCompanyType, which is
        /// bound to pc_comp_type.
        /// </summary>
        public string InsuranceCompanType
        {
            set
            {
                sInsuranceCompanyType = value;
            }
            get
            {
                return sInsuranceCompanyType;
            }
        }
        public string InsuranceCompanyLogo
        {
            set
            {
                sInsuranceCompanyLogo = value;
            }
            get
            {
                return sInsuranceCompanyLogo;
            }
        }

        public int ContactCode
        {
            set
            {
                iContactCode = value;
            }
            get
            {
                return iContactCode;
            }
        }
        public string Phone1
        {
            set
            {
                sPhone1 = value;
            }
            get
            {
                return sPhone1;
            }
        }
        public string Phone2
        {
            set
            {
                sPhone2 = value;
            }
            get
            {
                return sPhone2;
            }
        }
        public string Email1
        {
            set
            {
                sEmail1 = value;
            }
            get
            {
                return sEmail1;
            }
        }
        public string Email2
        {
            set
            {
                sEmail2 = value;
            }
            get
            {
                return sEmail2;
            }
        }
        public string Mobile1
        {
            set
            {
                sMobile1 = value;
            }
            get
            {
                return sMobile1;
            }
        }
        public string Mobile2
        {
            set
            {
                sMobile2 = value;
            }
            get
            {
                return sMobile2;
            }
        }
        public string Fax
        {
            set
            {
                sFax = value;
            }
            get
            {
                return sFax;
            }
        }
        public string ID1Value
        {
            set
            {
                sID1Value = value;
            }
            get
            {
                return sID1Value;
            }
        }
        public string ID1No
        {
            set
            {
                sID1No = value;
            }
            get
            {
                return sID1No;
            }
        }
        public string ID2Value
        {
            set
            {
                sID2Value = value;
            }
            get
            {
                return sID2Value;
            }
        }
        public string ID2No
        {
            set
            {
                sID2No = value;
            }
            get
            {
                return sID2No;
            }
        }
        public string Address1
        {
            set
            {
                sAddress1 = value;
            }
            get
            {
                return sAddress1;
            }
        }
        public string Address2
        {
            set
            {
                sAddress2 = value;
            }
            get
            {
                return sAddress2;
            }
        }
        public int CountryId
        {
            set
            {
                iCountryId = value;
            }
            get
            {
                return iCountryId;
            }
        }
        public int StateId
        {
            set
            {
                iStateId = value;
            }
            get
            {
                return iStateId;
            }
        }
        public int CityId
        {
            set
            {
                iCityId = value;
            }
            get
            {
                return iCityId;
            }
        }
        public int RegionId
        {
            set
            {
                iRegionId = value;
            }
            get
            {
                return iRegionId;
            }
        }
        public string PostalCode
        {
            set
            {
                sPostalCode = value;
            }
            get
            {
                return sPostalCode;
            }
        }
        public string POBox
        {
            set
            {
                sPOBox = value;
            }
            get
            {
                return sPOBox;
            }
        }
        public string CoordinateXY
        {
            set
            {
                sCoordinateXY = value;
            }
            get
            {
                return sCoordinateXY;
            }
        }
        #endregion

        #region        Methods

        /// <summary>
        /// Creates a company and its contact in one procedure call and returns the new code, which
        /// is also stored in InsuranceCompanyCode. The return is -1 when ConnectToDB fails or when
        /// the output value cannot be read as an integer. Any exception from connecting, binding or
        /// executing reaches the caller, and the finally block still disconnects first.
        /// </summary>
        public int InsertInsuranceCompany()
        {
            OracleConnection DBConn;
            FinancialLibrary.General.ConnectionOracle conOracle = new FinancialLibrary.General.ConnectionOracle();
            DBConn = new OracleConnection();
            try
            {
                if (conOracle.ConnectToDB(ref DBConn) == true)
                {
                    // ODP.NET binds parameters by position unless BindByName is set, so the order
                    // of these Add calls must match the order of the procedure's declared
                    // parameters; the names do not reorder them.
                    OracleCommand cmd = new OracleCommand("hc_insert_New_Ins_Company", DBConn);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add(new OracleParameter("pc_e_long_name", sInsuranceCompanyLongEnglishName));
                    cmd.Parameters.Add(new OracleParameter("pc_a_long_name", sInsuranceCompanyLongArabicName));
                    cmd.Parameters.Add(new OracleParameter("pc_e_short_name", sInsuranceCompanyShortEnglishName));
                    cmd.Parameters.Add(new OracleParameter("pc_a_short_name", sInsuranceCompanyShortArabicName));
                    cmd.Parameters.Add(new OracleParameter("pc_status", sInsuranceCompanyStatus));
                    cmd.Parameters.Add(new OracleParameter("pc_representative_id", iInsuranceCompanyRepresentativeId));
                    cmd.Parameters.Add(new OracleParameter("pc_comp_type", sInsuranceCompanyType));
                    cmd.Parameters.Add(new OracleParameter("pc_comp_logo", sInsuranceCompanyLogo));
                    cmd.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("pc_user", UserName));
                    cmd.Parameters.Add(new OracleParameter("pc_term_id", TermId));
                    // The output id sits between the audit parameters and the contact parameters.
                    // Moving it would shift every later positional binding.
                    OracleParameter outPara = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    cmd.Parameters.Add(outPara);
                    //Contact Parameters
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

                    // All writes happen in this single call; the row count it returns is not used.
                    cmd.ExecuteNonQuery();
                    // An inner try keeps a bad output value from reaching the outer catch: a
                    // failed conversion gives -1 rather than an exception.
                    try
                    {
                        // The value goes through ToString before conversion. For example, an
                        // output of 57 gives "57" and then 57, while a null value throws inside
                        // ToString and the catch sets -1.
                        iInsuranceCompanyCode = Convert.ToInt32(outPara.Value.ToString());
                    }
                    catch
                    {
                        iInsuranceCompanyCode = -1;
                    }
                }
                else
                    iInsuranceCompanyCode = -1;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller. Control passes through the finally block below, so the
                // connection is released before the exception leaves the method.
                throw ex;
            }
            finally
            {
                // This runs in every case: after success, after an exception, and when ConnectToDB
                // returned false.
                conOracle.DisconnectDB(ref DBConn);
            }
            // If ConnectToDB returns false, nothing is executed and the code is set to -1.
            return iInsuranceCompanyCode;
        }
        /// <summary>
        /// Sends every company and contact field plus both keys to the update procedure. DataType
        /// goes through unchanged as prm_datatype, and the procedure decides what it selects. The
        /// method returns true once the procedure runs without error and false only when no
        /// connection could be made; errors are rethrown.
        /// </summary>
        public bool UpdateInsuranceCompany(int DataType)
        {
            OracleConnection DBConn;
            FinancialLibrary.General.ConnectionOracle conOracle = new FinancialLibrary.General.ConnectionOracle();
            DBConn = new OracleConnection();
            try
            {
                if (conOracle.ConnectToDB(ref DBConn) == true)
                {
                    OracleCommand cmd = new OracleCommand("hc_Update_Ins_comp_Info", DBConn);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add(new OracleParameter("pc_e_long_name", sInsuranceCompanyLongEnglishName));
                    cmd.Parameters.Add(new OracleParameter("pc_a_long_name", sInsuranceCompanyLongArabicName));
                    cmd.Parameters.Add(new OracleParameter("pc_e_short_name", sInsuranceCompanyShortEnglishName));
                    cmd.Parameters.Add(new OracleParameter("pc_a_short_name", sInsuranceCompanyShortArabicName));
                    cmd.Parameters.Add(new OracleParameter("pc_status", sInsuranceCompanyStatus));
                    cmd.Parameters.Add(new OracleParameter("pc_representative_id", iInsuranceCompanyRepresentativeId));
                    cmd.Parameters.Add(new OracleParameter("pc_comp_type", sInsuranceCompanyType));
                    cmd.Parameters.Add(new OracleParameter("pc_comp_logo", sInsuranceCompanyLogo));
                    cmd.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    // UserName and TermId are read through their properties, which return the same
                    // fields as the other parameters use.
                    cmd.Parameters.Add(new OracleParameter("pc_user", UserName));
                    cmd.Parameters.Add(new OracleParameter("pc_term_id", TermId));
                    // The company key comes after the audit parameters here, unlike in insert.
                    // With positional binding it must match where the update procedure declares
                    // it.
                    cmd.Parameters.Add(new OracleParameter("pc_Ins_Comp_id", iInsuranceCompanyCode));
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
                    // The contact key and the data-type selector are bound last.
                    // InsuranceCompanyCode and ContactCode must both hold the existing keys, or
                    // the procedure receives 0.
                    cmd.Parameters.Add(new OracleParameter("pc_Contact_id", iContactCode));
                    cmd.Parameters.Add(new OracleParameter("prm_datatype", DataType));

                    cmd.ExecuteNonQuery();

                    // Returning inside the try block still runs the finally disconnect before
                    // control leaves the method.
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conOracle.DisconnectDB(ref DBConn);
            }
            // Reached only when ConnectToDB returned false, because the success path returns
            // inside the try block and failures throw.
            return false;
        }

        /// <summary>
        /// Runs the query procedure and returns its ref-cursor rows as a DataTable. When
        /// ConnectToDB fails, the caller gets a new empty table with no columns instead of an
        /// error, so an empty result can mean either no matching rows or no connection.
        /// </summary>
        public DataTable GetInsuranceCompany(int intDataType)
        {
            OracleDataAdapter DA = new OracleDataAdapter();
            OracleConnection DBConn;
            DataTable dt = new DataTable();

            FinancialLibrary.General.ConnectionOracle conOracle = new FinancialLibrary.General.ConnectionOracle();
            DBConn = new OracleConnection();
            try
            {
                if (conOracle.ConnectToDB(ref DBConn) == true)
                {
                    OracleCommand cmd = new OracleCommand("HC_Get_INSURANCE_COMPS", DBConn);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // The ref cursor is declared first as an output with a DBNull starting value.
                    // The adapter reads the result rows from this cursor, and the positional order
                    // puts it ahead of the language, filter and data-type inputs.
                    OracleParameter output = new OracleParameter("refcur_INSURANCE_COMPS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    cmd.Parameters.Add(output);
                    // The char language code is bound directly, as 'E' unless Language was
                    // changed.
                    cmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    // intDataType is passed through unchanged, and its meaning is decided by the
                    // procedure.
                    cmd.Parameters.Add(new OracleParameter("datatype", intDataType));

                    // Maps the adapter's default source table name "Table" to tblInsuranceCompany
                    // before the command is assigned.
                    DA.TableMappings.Add("Table", "tblInsuranceCompany");
                    DA.SelectCommand = cmd;

                    dt.Clear();
                    // Fill runs the command over the already open connection and builds the
                    // columns and rows of dt from the cursor's result set.
                    DA.Fill(dt);

                    // The parameters are cleared after the rows are copied into dt, so this does
                    // not affect the returned data.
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
                conOracle.DisconnectDB(ref DBConn);
            }
            return dt;
        }

        /// <summary>
        /// Calls the delete procedure with the current InsuranceCompanyCode and the audit fields. A
        /// true result only means the procedure ran without raising an error; the affected-row
        /// count is not checked, so an unknown code can still give true. The method returns false
        /// only when ConnectToDB fails.
        /// </summary>
        public bool DeleteInsuranceCompany() 
        {
            OracleConnection DBConn;
            FinancialLibrary.General.ConnectionOracle conOracle = new FinancialLibrary.General.ConnectionOracle();
            DBConn = new OracleConnection();
            try
            {
                if (conOracle.ConnectToDB(ref DBConn) == true)
                {
                    OracleCommand cmd = new OracleCommand("HC_DELETE_INSURANCE_COMPS", DBConn);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // These parameter names use "Pc_" casing, unlike the lower-case names in the
                    // other methods. Under positional binding, the order of the four parameters is
                    // what must match the procedure.
                    cmd.Parameters.Add(new OracleParameter("Pc_insurance_company_code", iInsuranceCompanyCode));
                    cmd.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("Pc_User", UserName));
                    cmd.Parameters.Add(new OracleParameter("Pc_Term_Id", TermId));
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Releases the connection after success, after an exception, and when no
                // connection was made.
                conOracle.DisconnectDB(ref DBConn);
            }
            return false;
        }
        
        #endregion
    }
}
